using TorreVan;

namespace PBS_UIApplication
{
    /// <summary>
    /// 口座を一つ選ぶポップアップの口座一覧画面です（ShowDialog(owner, false) で表示します）。
    /// 列レイアウトを持たず、口座情報の項目名に応じた既定の見出しで表示します。
    /// </summary>
    public class PBSAccountListNormalSingleDataForm : PBSAccountListBaseForm
    {
        #region コンストラクタ

        /// <summary>
        /// 口座一覧画面を生成します。
        /// </summary>
        /// <param name="controlProcessType">一覧の用途</param>
        /// <param name="sqlStatement">一覧に表示する行の SQL 文</param>
        public PBSAccountListNormalSingleDataForm(ControlProcessType controlProcessType, PBSSQLStatement sqlStatement)
            : base(controlProcessType, null, sqlStatement)
        {
            this.Name = "PBSAccountListNormalSingleDataForm";
        }

        #endregion
    }
}
