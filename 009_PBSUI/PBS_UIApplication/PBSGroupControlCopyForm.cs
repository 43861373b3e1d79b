/*
 * Copies a group into a new group. The constructor gets a new group number from GetNewGroupNO,
 * keeps the source number in a field, and offers the source name as the default new name. Execute
 * runs with a database inside a transaction. It first inserts the management row under the new
 * number, then copies the source group's detail rows under that same number. The returned string
 * is the operation log text.
 */
using TorreVan;

namespace PBS_UIApplication
{
    /// <summary>
    /// グループを口座の組（明細）ごと新しいグループに複写する画面です。
    /// </summary>
    public class PBSGroupControlCopyForm : PBSGroupControlBaseForm
    {
        /// <summary>複写元のグループ番号</summary>
        private readonly string sourceGroupNO;

        /// <summary>
        /// グループの複写画面を生成します。
        /// </summary>
        /// <param name="processType">グループの業務</param>
        /// <param name="groupNO">複写元のグループ番号（"" の場合は複写できません）</param>
        /// <param name="groupName">複写元のグループ名（新しいグループ名の初期値）</param>
        public PBSGroupControlCopyForm(ControlProcessType processType, string groupNO, string groupName)
            : base(processType)
        {
            // This is stored separately because GroupNO is overwritten with the new number a few
            // lines below, and Execute still needs the source number to select the detail rows.
            this.sourceGroupNO = groupNO;
            this.Text = "グループ複写";
            this.GuideText = string.Format("グループ {0} {1} を複写します。\n新しいグループの名前を入力してください。", groupNO, groupName);
            this.GroupNO = this.GetNewGroupNO();
            this.GroupName = groupName;
            // An empty source number means there is nothing to copy, so registration is turned off
            // while the form still opens and shows its guide text.
            if (groupNO == "")
            {
                this.DisableRegist();
            }
        }

        /// <summary>
        /// 新しいグループを追加し、複写元の明細をすべて新しいグループに複写します（明細番号は新しく振られます）。
        /// </summary>
        /// <param name="databaseObject">トランザクション中のデータベース</param>
        /// <returns>操作ログの内容</returns>
        protected override string Execute(PBSDatabase databaseObject)
        {
            PBSSQLStatement statement = new PBSSQLStatement();
            statement.Sql = "INSERT INTO " + this.ManageTableName + " (Group_NO, Group_Name, Update_Datetime) VALUES (?, ?, Now())";
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.GroupNO));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.GroupName));
            databaseObject.ExecuteSql(statement);

            // The first placeholder is the new number and the second is the source number,
            // matching the order the parameters are added. ORDER BY Detail_NO inserts the copies
            // in the source's detail order, and per the summary the copied rows get new detail
            // numbers.
            statement = new PBSSQLStatement();
            statement.Sql = "INSERT INTO " + this.DetailTableName + " (Group_NO, " + this.DetailColumns + ") "
                + "SELECT ?, " + this.DetailColumns + " FROM " + this.DetailTableName + " WHERE Group_NO = ? ORDER BY Detail_NO";
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.GroupNO));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.sourceGroupNO));
            databaseObject.ExecuteSql(statement);

            // For source 3 copied to new group 7 named X, the log reads グループ複写(3→7:X).
            return string.Format("グループ複写({0}→{1}:{2})", this.sourceGroupNO, this.GroupNO, this.GroupName);
        }
    }
}
