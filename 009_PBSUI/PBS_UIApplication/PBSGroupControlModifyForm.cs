/*
 * Renames an existing group. The constructor fills the base form's number and name, and Execute,
 * given a database in a transaction, updates only Group_Name and Update_Datetime of the management
 * row whose Group_NO matches. The group number itself is never changed here, and detail rows are
 * not touched.
 */
using TorreVan;

namespace PBS_UIApplication
{
    /// <summary>
    /// グループの名前を変更する画面です。
    /// </summary>
    public class PBSGroupControlModifyForm : PBSGroupControlBaseForm
    {
        /// <summary>
        /// グループの変更画面を生成します。
        /// </summary>
        /// <param name="processType">グループの業務</param>
        /// <param name="groupNO">グループ番号（"" の場合は変更できません）</param>
        /// <param name="groupName">今のグループ名</param>
        public PBSGroupControlModifyForm(ControlProcessType processType, string groupNO, string groupName)
            : base(processType)
        {
            this.Text = "グループ変更";
            this.GuideText = "グループの新しい名前を入力してください。";
            this.GroupNO = groupNO;
            this.GroupName = groupName;
            // With no group number there is no row to update, so registration is disabled.
            if (groupNO == "")
            {
                this.DisableRegist();
            }
        }

        /// <summary>
        /// グループ管理テーブルのグループ名を変更します。
        /// </summary>
        /// <param name="databaseObject">トランザクション中のデータベース</param>
        /// <returns>操作ログの内容</returns>
        protected override string Execute(PBSDatabase databaseObject)
        {
            // Parameters are positional, so the name is added before the number to match SET
            // coming before WHERE in the statement.
            PBSSQLStatement statement = new PBSSQLStatement();
            statement.Sql = "UPDATE " + this.ManageTableName + " SET Group_Name = ?, Update_Datetime = Now() WHERE Group_NO = ?";
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.GroupName));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.GroupNO));
            databaseObject.ExecuteSql(statement);

            return string.Format("グループ変更({0}:{1})", this.GroupNO, this.GroupName);
        }
    }
}
