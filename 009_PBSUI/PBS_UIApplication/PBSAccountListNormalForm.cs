using TorreVan;

namespace PBS_UIApplication
{
    /// <summary>
    /// 口座一覧画面です。一覧の列は呼出し元が指定した列レイアウトに従い、利用者の変更はその名前で保存されます。
    /// </summary>
    public class PBSAccountListNormalForm : PBSAccountListBaseForm
    {
        #region コンストラクタ

        /// <summary>
        /// 口座一覧画面を生成します。
        /// </summary>
        /// <param name="controlProcessType">一覧の用途</param>
        /// <param name="gridStyleName">列レイアウトの名前（例: "EachCOM_TradeAccountSettingForm"）</param>
        /// <param name="sqlStatement">一覧に表示する行の SQL 文</param>
        public PBSAccountListNormalForm(ControlProcessType controlProcessType, string gridStyleName, PBSSQLStatement sqlStatement)
            : base(controlProcessType, gridStyleName, sqlStatement)
        {
            this.Name = "PBSAccountListNormalForm";
        }

        #endregion
    }
}
