/*
 * Registers a new group. The constructor asks GetNewGroupNO for the next number and shows it, the
 * user enters a name, and Execute inserts exactly one management row stamped with the current
 * time. Unlike the copy form, no detail rows are created.
 */
using TorreVan;

namespace PBS_UIApplication
{
    /// <summary>
    /// グループを新規に登録する画面です。
    /// </summary>
    public class PBSGroupControlRegistForm : PBSGroupControlBaseForm
    {
        /// <summary>
        /// グループの新規登録画面を生成します。
        /// </summary>
        /// <param name="processType">グループの業務</param>
        public PBSGroupControlRegistForm(ControlProcessType processType)
            : base(processType)
        {
            this.Text = "グループ新規登録";
            this.GuideText = "登録するグループの名前を入力してください。";
            // The number is taken when the form opens, before the user types a name, so the number
            // shown is the one Execute inserts.
            this.GroupNO = this.GetNewGroupNO();
        }

        /// <summary>
        /// グループ管理テーブルにグループを追加します。
        /// </summary>
        /// <param name="databaseObject">トランザクション中のデータベース</param>
        /// <returns>操作ログの内容</returns>
        protected override string Execute(PBSDatabase databaseObject)
        {
            // Parameter order must follow the column list: number first, then name.
            PBSSQLStatement statement = new PBSSQLStatement();
            statement.Sql = "INSERT INTO " + this.ManageTableName + " (Group_NO, Group_Name, Update_Datetime) VALUES (?, ?, Now())";
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.GroupNO));
            statement.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, this.GroupName));
            databaseObject.ExecuteSql(statement);

            return string.Format("グループ新規({0}:{1})", this.GroupNO, this.GroupName);
        }
    }
}
