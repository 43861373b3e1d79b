/*
 * Builds the list of COMData records for one kind of bank request. GetCOMDataList picks a subclass
 * by execute type and stores the designated date. It then lets the subclass set the process and
 * service codes through SetServiceCode and returns whatever that subclass's LoadComData builds.
 * The subclasses query the database and call CreateCOMData once per matching row. CreateCOMData
 * reads each column through the alias constants, decrypts stored passwords and copies the
 * list-wide codes into each record, so those codes must be set before loading starts.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using TorreVan;
// 2012/05/15 COMインターフェース 引数追加(COM接続先識別) Add STR
// 2012/05/15 COMインターフェース 引数追加(COM接続先識別) Add END
namespace PBS_COMInterface
{
    /// <summary>
    /// COMデータリストのクラス
    /// </summary>
    class COMDataList : List<COMData>
    {
        #region 定数
        /// <summary>
        /// Column aliases shared by the subclasses' SELECT statements and the reads in
        /// CreateCOMData; a query must alias its columns with these exact names for the values to
        /// be picked up.
        /// </summary>
        protected const string DETAIL_NO = "Detail_NO";
        protected const string DETAIL_BRANCH_NO = "Detail_Branch_NO";
        protected const string OUT_ACCOUNT_ID = "Out_Account_ID";
        protected const string OUT_ACCOUNT_CD = "Out_Account_CD";
        protected const string OUT_BANK_CD = "Out_Bank_CD";
        protected const string OUT_BANK_NAME = "Out_Bank_Name";
        protected const string OUT_BRANCH_NO = "Out_Branch_NO";
        protected const string OUT_BRANCH_NAME = "Out_Branch_Name";
        protected const string OUT_YOKIN_KIND_CD = "Out_Yokin_Kind_CD";
        protected const string OUT_YOKIN_KIND = "Out_Yokin_Kind";
        protected const string OUT_YOKIN_KIND_ACCOUNT_NO = "Out_Yokin_Kind_Account_NO";
        protected const string OUT_ACCOUNT_NO = "Out_Account_NO";
        protected const string OUT_METHOD_DIV = "Out_Method_DIV";
        protected const string OUT_CUSTOMER_NO = "Out_Customer_NO";
        protected const string OUT_INQUIRY_PASSWORD = "Out_Inquiry_Password";
        protected const string OUT_TRANSFER_PASSWORD = "Out_Transfer_Password";
        protected const string OUT_CANCEL_PASSWORD_DIV = "Out_Cancel_Password_DIV";
        protected const string OUT_CANCEL_PASSWORD = "Out_Cancel_Password";
        protected const string OUT_APPROVAL_PASSWORD_DIV = "Out_Approval_Password_DIV";
        protected const string OUT_APPROVAL_PASSWORD = "Out_Approval_Password";
        protected const string OUT_COM_TYPE = "Out_Com_Type";
        protected const string OUT_CONNECTION_DIV = "Out_Connection_DIV";
        protected const string OUT_ACCESS_NO = "Out_Access_NO";
        protected const string IN_ACCOUNT_ID = "In_Account_ID";
        protected const string IN_ACCOUNT_CD = "In_Account_CD";
        protected const string IN_BANK_CD = "In_Bank_CD";
        protected const string IN_BANK_NAME = "In_Bank_Name";
        protected const string IN_BRANCH_NO = "In_Branch_NO";
        protected const string IN_BRANCH_NAME = "In_Branch_Name";
        protected const string IN_YOKIN_KIND_CD = "In_Yokin_Kind_CD";
        protected const string IN_YOKIN_KIND = "In_Yokin_Kind";
        protected const string IN_YOKIN_KIND_ACCOUNT_NO = "In_Yokin_Kind_Account_NO";
        protected const string IN_ACCOUNT_NO = "In_Account_NO";
        protected const string IN_ACCOUNT_NAME = "In_Account_Name";
        protected const string RECEIVER_NO = "Receiver_NO";
        protected const string MOVE_MONEY = "Move_Money";
        protected const string UNIT_COUNT = "UnitCount";
        protected const string DEPOSIT_NO = "Deposit_NO";
        protected const string IN_ACCEPT_NO = "In_Accept_NO";
        protected const string TRANSFER_MESSAGE = "Transfer_Message";
        protected const string TRADE_NO = "Trade_NO";
        protected const string TRANSFER_METHOD = "Transfer_Method";
        #endregion 定数
        #region フィールド
        /// <summary>
        /// List-wide settings written by SetServiceCode and GetCOMDataList and copied unchanged
        /// into every COMData made by CreateCOMData; serviceCD2 stays empty for subclasses that
        /// never set it.
        /// </summary>
        protected int processDIV;
        protected string serviceCD1 = "";
        protected string serviceCD2 = "";
        protected string desDate = "";
        #endregion フィールド

        #region メソッド
        /// <summary>
        /// COMDataListを作成する
        /// </summary>
        /// <param name="executeType">実行タイプ</param>
        /// <param name="target">ターゲット</param>
        /// <returns>COMDataList</returns>
        internal static COMDataList GetCOMDataList(
            COMInterfaceExecuteType executeType,
            COMInterfaceTarget target)
        {
            COMInterfaceLog.WriteDebugLog("GetCOMDataList start");
            COMInterfaceLog.WriteDebugLog(string.Format("executeType={0}", executeType));
            COMInterfaceLog.WriteDebugLog(string.Format("target={0}", target.ToString()));

            // Base instance kept when no case matches; its LoadComData returns an empty list and
            // its SetServiceCode does nothing, so an unlisted execute type yields an empty result.
            COMDataList result = new COMDataList();
            switch (executeType)
            {
            case COMInterfaceExecuteType.BalanceInquiry:    // 残高照会
                result = new COMDataLists.BalanceInquiryCOMDataList();
                break;
            case COMInterfaceExecuteType.Transfer:          // 振替
                result = new COMDataLists.TransferCOMDataList();
                break;
            case COMInterfaceExecuteType.NoticeDeposit:     // 振込
                result = new COMDataLists.NoticeDepositCOMDataList();
                break;
            case COMInterfaceExecuteType.NoticePaid:        // 引き落とし
                result = new COMDataLists.NoticePaidCOMDataList();
                break;
            case COMInterfaceExecuteType.CancelTransfer:    // 振替取消
                result = new COMDataLists.CancelTransferCOMDataList();
                break;
            case COMInterfaceExecuteType.CancelNoticeDeposit:// 振込取消
                result = new COMDataLists.CancelNoticeDepositCOMDataList();
                break;
            case COMInterfaceExecuteType.CancelNoticePaid:  // 引き落とし取消
                result = new COMDataLists.CancelNoticePaidCOMDataList();
                break;
            case COMInterfaceExecuteType.IOInquiry:         // 入出金明細照会
                result = new COMDataLists.IOInquiryCOMDataList();
                break;
            default:
                break;
            }
            // Set before loading because CreateCOMData copies desDate into each record it makes.
            result.desDate = target.DesDate;

            // Must run before LoadComData, because CreateCOMData copies processDIV and the service
            // codes at the moment each record is made; swapping the two calls would leave them at
            // 0 and empty.
            result.SetServiceCode(executeType,target);
            // Returns the list built by LoadComData, not result itself; result only supplies its
            // settings and is then dropped.
            return result.LoadComData(target);
        }

        /// <summary>
        /// COMDataを作成する
        /// </summary>
        /// <param name="row">DataRow</param>
        /// <param name="targetAccount">COMインターフェース用ターゲット口座</param>
        /// <returns>COMData</returns>
        protected COMData CreateCOMData(DataRow row, COMInterfaceTargetAccount targetAccount)
        {
            COMData result = new COMData();

            // Keeps the matched target with the record, which COMData.ToString needs to be set.
            result.TargetAccount = targetAccount;

            result.ProcessDIV = this.processDIV;

            result.DesDate = this.desDate;

            // Account IDs are read with a default of 0 before .Value is taken.
            result.OutAccount.AccountID = RowData.GetInt(row, OUT_ACCOUNT_ID, 0).Value;
            result.OutAccount.AccountCD = RowData.GetString(row, OUT_ACCOUNT_CD);
            result.OutAccount.BankCD = RowData.GetString(row, OUT_BANK_CD);
            result.OutAccount.BankName = RowData.GetString(row, OUT_BANK_NAME);
            result.OutAccount.BranchNO = RowData.GetString(row, OUT_BRANCH_NO);
            result.OutAccount.BranchName = RowData.GetString(row, OUT_BRANCH_NAME);
            // The code column Out_Yokin_Kind_CD fills YokinKind, and the name column
            // Out_Yokin_Kind fills YokinKindName.
            result.OutAccount.YokinKind = RowData.GetString(row, OUT_YOKIN_KIND_CD);
            result.OutAccount.YokinKindName = RowData.GetString(row, OUT_YOKIN_KIND);
            result.OutAccount.YokinKindAccountNO = RowData.GetString(row, OUT_YOKIN_KIND_ACCOUNT_NO);
            result.OutAccount.AccountNO = RowData.GetString(row, OUT_ACCOUNT_NO);
            // No default is passed here, so the row must supply Out_Method_DIV; a null result
            // would make .Value throw InvalidOperationException.
            result.OutAccount.MethodDIV = RowData.GetInt(row, OUT_METHOD_DIV).Value;
            result.OutAccount.CustomerNO = RowData.GetString(row, OUT_CUSTOMER_NO);
            // The fallback handed to GetString is the encrypted form of an empty string, so
            // DecryptTextPBS receives input in encrypted form whether or not the column has a
            // value.
            result.OutAccount.InquiryPassword = PBSBusiness.DecryptTextPBS(RowData.GetString(row, OUT_INQUIRY_PASSWORD, PBSBusiness.EncryptTextPBS("")));
            result.OutAccount.TransferPassword = PBSBusiness.DecryptTextPBS(RowData.GetString(row, OUT_TRANSFER_PASSWORD, PBSBusiness.EncryptTextPBS("")));
            result.OutAccount.CancelPasswordDIV = RowData.GetString(row, OUT_CANCEL_PASSWORD_DIV);
            // The cancel password is decrypted only when its flag is "1"; any other flag,
            // including a missing one, stores empty text. The approval password below follows the
            // same rule.
            if (result.OutAccount.CancelPasswordDIV == "1")
            {
                result.OutAccount.CancelPassword = PBSBusiness.DecryptTextPBS(RowData.GetString(row, OUT_CANCEL_PASSWORD, PBSBusiness.EncryptTextPBS("")));
            }
            else
            {
                result.OutAccount.CancelPassword = "";
            }
            result.OutAccount.ApprovalPasswordDIV = RowData.GetString(row, OUT_APPROVAL_PASSWORD_DIV);
            if (result.OutAccount.ApprovalPasswordDIV == "1")
            {
                result.OutAccount.ApprovalPassword = PBSBusiness.DecryptTextPBS(
                    RowData.GetString(row, OUT_APPROVAL_PASSWORD, PBSBusiness.EncryptTextPBS("")));
            }
            else
            {
                result.OutAccount.ApprovalPassword = "";
            }
            result.OutAccount.ComType = RowData.GetString(row, OUT_COM_TYPE);
            // The connection type falls back to 1 when the row gives none.
            result.OutAccount.ConnectionDIV = RowData.GetInt(row, OUT_CONNECTION_DIV, int.Parse("1")).Value;
            result.OutAccount.AccessNO = RowData.GetString(row, OUT_ACCESS_NO);

            result.InAccount.AccountID = RowData.GetInt(row, IN_ACCOUNT_ID, 0).Value;
            result.InAccount.AccountCD = RowData.GetString(row, IN_ACCOUNT_CD);
            result.InAccount.BankCD = RowData.GetString(row, IN_BANK_CD);
            result.InAccount.BankName = RowData.GetString(row, IN_BANK_NAME);
            result.InAccount.BranchNO = RowData.GetString(row, IN_BRANCH_NO);
            result.InAccount.BranchName = RowData.GetString(row, IN_BRANCH_NAME);
            // The receiving account's deposit kind defaults to "1", while the paying side's has no
            // default.
            result.InAccount.YokinKind = RowData.GetString(row, IN_YOKIN_KIND_CD, "1");
            result.InAccount.YokinKindName = RowData.GetString(row, IN_YOKIN_KIND);
            result.InAccount.YokinKindAccountNO = RowData.GetString(row, IN_YOKIN_KIND_ACCOUNT_NO);
            result.InAccount.AccountNO = RowData.GetString(row, IN_ACCOUNT_NO);
            result.InAccount.AccountName = RowData.GetString(row, IN_ACCOUNT_NAME);

            result.ReceiverNO = RowData.GetString(row, RECEIVER_NO);
            // Amount and unit count are kept as text: a value such as 15000 becomes "15000", and a
            // missing one becomes empty text rather than null.
            long? moveMoney;
            moveMoney = null;
            moveMoney = RowData.GetLong(row, MOVE_MONEY);
            if (moveMoney.HasValue) {
                result.MoveMoney = moveMoney.ToString();
            }else {
                result.MoveMoney = "";
            }
            int? unitCount = RowData.GetInt(row, UNIT_COUNT);
            if (unitCount.HasValue) {
                result.NoticeUnitCount = unitCount.ToString();
            }else {
                result.NoticeUnitCount = "";
            }
            result.DepositNO = RowData.GetString(row, DEPOSIT_NO);
            result.TradeNO = RowData.GetString(row, TRADE_NO);
            result.InAcceptNO = RowData.GetString(row, IN_ACCEPT_NO);

            // Service codes come from the list, not the row, so every record in one list shares
            // them.
            result.ServiceCD1 = this.serviceCD1;
            result.ServiceCD2 = this.serviceCD2;

            result.TransferMessage = RowData.GetString(row, TRANSFER_MESSAGE);

            return result;
        }

        /// <summary>
        /// COMデータを作成する
        /// </summary>
        /// <param name="target">ターゲット</param>
        /// <returns>COMDataList</returns>
        protected virtual COMDataList LoadComData(COMInterfaceTarget target)
        {
            // The base version returns a new empty list; subclasses override it to query the
            // database and build records.
            COMDataList result = new COMDataList();
            return result;
        }

        /// <summary>
        /// サービスコードをセットする
        /// </summary>
        /// <param name="executeType">実行タイプ</param>
        /// <param name="target">ターゲット</param>
        protected virtual void SetServiceCode(COMInterfaceExecuteType executeType, COMInterfaceTarget target)
        {
        }
        #endregion メソッド
    }
}
