/*
 * Carries what one bank communication request needs: the paying and receiving account details, the
 * request codes, the date, the amount and the reference numbers. ToComExecuteData copies these
 * values, plus fixed defaults, into a COMIF.ComExecuteData, chooses the password by execute type,
 * and logs both the input and the result. COMDataList.CreateCOMData fills one instance per
 * database row, and the list subclasses then group them. ToString dereferences TargetAccount, so
 * that property must be set before conversion or logging.
 */
using System;
using System.Text;
using TorreVan;
// 2012/05/15 COMインターフェース 引数追加(COM接続先識別) Add STR
// 2012/05/15 COMインターフェース 引数追加(COM接続先識別) Add END

namespace PBS_COMInterface
{
    /// <summary>
    /// COMインターフェースのデータクラス
    /// </summary>
    class COMData
    {
        #region フィールド
        /// <summary>
        /// Both account sub-objects are created at construction, so they are never null unless
        /// replaced through the setters; ToComExecuteData and ToString dereference them without
        /// checks.
        /// </summary>
        private OutAccountInformation outAccountInformation = new OutAccountInformation();
        private InAccountInformation inAccountInformation = new InAccountInformation();
        /// <summary>
        /// Stays 0 until CreateCOMData copies in the value chosen by a list subclass's
        /// SetServiceCode, e.g. 1 for balance inquiry or 6 for deposit cancellation.
        /// </summary>
        private int processDIV;
        private string desDate = "";
        private string receiverNO = "";
        private string moveMoney = "";
        private string unitCount = "";
        private string depositNO = "";
        private string tradeNO = "";
        private string inAcceptNO = "";
        private string serviceCD1 = "";
        private string serviceCD2 = "";
        private string transferMessage = "";
        /// <summary>
        /// Null until assigned; ToString calls its ToString directly, so it must be set before
        /// ToString or ToComExecuteData runs.
        /// </summary>
        private COMInterfaceTargetAccount comTargetAccount;
        #endregion フィールド

        #region プロパティ
        /// <summary>
        /// 出金口座情報
        /// </summary>
        internal OutAccountInformation OutAccount
        {
            get { return this.outAccountInformation; }
            set { this.outAccountInformation = value; }
        }

        /// <summary>
        /// 入金口座情報
        /// </summary>
        internal InAccountInformation InAccount
        {
            get { return this.inAccountInformation; }
            set { this.inAccountInformation = value; }
        }

        /// <summary>
        /// 処理区分
        /// </summary>
        internal int ProcessDIV
        {
            get { return this.processDIV; }
            set { this.processDIV = value; }
        }

        /// <summary>
        /// 引落日・指定日
        /// </summary>
        internal string DesDate
        {
            get { return this.desDate; }
            set { this.desDate = value; }
        }

        /// <summary>
        /// データセンター採番データ
        /// </summary>
        internal string ReceiverNO
        {
            get { return this.receiverNO; }
            set { this.receiverNO = value; }
        }

        /// <summary>
        /// 引落金額／移動金額
        /// </summary>
        internal string MoveMoney
        {
            get { return this.moveMoney; }
            set { this.moveMoney = value; }
        }

        /// <summary>
        /// 単位数
        /// </summary>
        internal string NoticeUnitCount
        {
            get { return this.unitCount; }
            set { this.unitCount = value; }
        }

        /// <summary>
        /// 預かり証番号
        /// </summary>
        internal string DepositNO
        {
            get { return this.depositNO; }
            set { this.depositNO = value; }
        }

        /// <summary>
        /// 取引番号
        /// </summary>
        internal string TradeNO
        {
            get { return this.tradeNO; }
            set { this.tradeNO = value; }
        }

        /// <summary>
        /// 受入番号
        /// </summary>
        internal string InAcceptNO
        {
            get { return this.inAcceptNO; }
            set { this.inAcceptNO = value; }
        }

        /// <summary>
        /// サービスタイプコード1
        /// </summary>
        internal string ServiceCD1
        {
            get { return this.serviceCD1; }
            set { this.serviceCD1 = value; }
        }

        /// <summary>
        /// サービスタイプコード2
        /// </summary>
        internal string ServiceCD2
        {
            get { return this.serviceCD2; }
            set { this.serviceCD2 = value; }
        }

        /// <summary>
        /// 振込名(依頼人名)
        /// </summary>
        internal string TransferMessage
        {
            get { return this.transferMessage; }
            set { this.transferMessage = value; }
        }

        /// <summary>
        /// ターゲット口座
        /// </summary>
        internal COMInterfaceTargetAccount TargetAccount
        {
            get { return this.comTargetAccount; }
            set { this.comTargetAccount = value; }
        }
        #endregion プロパティ

        #region メソッド
        internal COMIF.ComExecuteData ToComExecuteData(COMInterfaceExecuteType executeType)
        {
            // The first log line renders this whole object through ToString, so TargetAccount must
            // already be set.
            COMInterfaceLog.WriteDebugLog("ToComExecuteData() start");
            // デバッグログに出力
            COMInterfaceLog.WriteDebugLog(string.Format("COMData={{{0}}}", this.ToString()));

            COMIF.ComExecuteData data = new COMIF.ComExecuteData();

            // SingleMultiDiv here and EndDiv further down are fixed at 1 for every record,
            // whatever the row held.
            data.SingleMultiDiv = 1;
            data.ProcessDiv = this.processDIV;
            // The transfer account code comes from the receiving side and the plain account code
            // from the paying side; the connection, access, method and customer fields below come
            // only from the paying account.
            data.TransferAccountCd = this.inAccountInformation.AccountCD;
            data.AccountCd = this.outAccountInformation.AccountCD;
            data.ServiceCd1 = this.serviceCD1;
            data.ServiceCd2 = this.serviceCD2;
            data.DesDate = this.desDate;
            data.ConnectionDiv = this.outAccountInformation.ConnectionDIV;
            data.AccessNo = this.outAccountInformation.AccessNO;
            data.MethodDiv = this.outAccountInformation.MethodDIV;
            data.CustomerNo = this.outAccountInformation.CustomerNO;
            data.RecieverNo = this.receiverNO;
            data.BankCd = this.outAccountInformation.BankCD;
            data.BranchNo = this.outAccountInformation.BranchNO;
            data.YokinKind = this.outAccountInformation.YokinKind;
            // Only the paying side's deposit-kind name passes through PBSCommon.GetCutLengthData
            // with length 4; the receiving side's name at DepositYokinKindName is copied
            // unchanged.
            data.YokinKindName = PBSCommon.GetCutLengthData(this.outAccountInformation.YokinKindName,4);
            data.YokinKindAccountNo = this.outAccountInformation.YokinKindAccountNO;
            data.DepositBankCd = this.inAccountInformation.BankCD;
            data.DepositBranchNo = this.inAccountInformation.BranchNO;
            data.DepositAccountNo = this.inAccountInformation.AccountNO;
            data.DepositYokinKind = this.inAccountInformation.YokinKind;
            data.DepositAccountName = this.inAccountInformation.AccountName;
            data.AccountPassword = this.outAccountInformation.InquiryPassword;
            data.TransferPassword = this.outAccountInformation.TransferPassword;
            // 取消時は引落し依頼パスワードに取消パスワードをセットする
            if (executeType == COMInterfaceExecuteType.CancelTransfer
                || executeType == COMInterfaceExecuteType.CancelNoticeDeposit
                || executeType == COMInterfaceExecuteType.CancelNoticePaid)
            {
                // Reached only for the three cancel types: TransferPassword is replaced by the
                // cancel password only when CancelPasswordDIV is "1". Otherwise, and for every
                // non-cancel type, the transfer password assigned above stays, so
                // CancelNoticeDeposit with a flag of "0" still sends the transfer password.
                if (this.outAccountInformation.CancelPasswordDIV == "1")
                {
                    data.TransferPassword = this.outAccountInformation.CancelPassword;
                }
            }
            data.ApprovalPassword = this.outAccountInformation.ApprovalPassword;
            data.DepositNo = this.depositNO;
            data.NoticeUnitCount = this.unitCount;
            data.DepositDiv = "";
            data.MoveMoney = this.moveMoney;
            data.TransferFeeDiv = "";
            data.TransferFee = "";
            data.TradeNo = this.tradeNO;

            // Strips every hyphen from the acceptance number, so "123-4567" becomes "1234567"; a
            // null number is passed on as null because Replace cannot be called on it.
            if (inAcceptNO != null)
            {
                data.InAcceptNo = inAcceptNO.Replace("-", "");
            }
            else
            {
                data.InAcceptNo = inAcceptNO;
            }

            data.TransferMessage = this.transferMessage;
            // None of these fields are derived from this object; they are always sent as empty
            // strings or 0.
            data.SearchBankCd = "";
            data.SearchBankKind = 0;
            data.SearchStrings = "";
            data.EndDiv = 1;
            data.TradeDiv = "";
            data.OutAcceptNo = "";
            data.Status = "";
            data.DetailDiv = "";
            data.AcceptDivMessage = "";
            data.TransferFinalizedDate = "";
            data.ComTime = "";
            data.DetailCount = 0;
            // Unlike the other result fields, ComResultCd is preset to "99" instead of empty text.
            data.ComResultCd = "99";
            data.ComResultMessage = "";
            data.ContactName = "";
            // Bank and branch names are taken from both accounts, but the paying side's account
            // name fields and DepositName are left empty; the receiving account's name goes
            // through DepositAccountName instead.
            data.OutBankName = this.outAccountInformation.BankName;
            data.OutBranchName = this.outAccountInformation.BranchName;
            data.OutAccountName = "";
            data.OutYokinKindName = "";
            data.OutYokinKindAccountNo = "";
            data.OutAccountNoDiv = "";
            data.DepositName = "";
            data.DepositBankName = this.inAccountInformation.BankName;
            data.DepositBranchName = this.inAccountInformation.BranchName;
            data.DepositYokinKindName = this.inAccountInformation.YokinKindName;
            data.DepositYokinKindAccountNo = this.inAccountInformation.YokinKindAccountNO;
            data.Tax = "";
            data.Interest = "";
            data.AfterTaxInterest = "";
            data.NationalTax = "";
            data.LocalTax = "";
            data.Notes = "";

            // デバッグログに出力
            COMInterfaceLog.WriteDebugLog(string.Format("result={{{0}}}", data.ToString()));
            COMInterfaceLog.WriteDebugLog("ToComExecuteData() end");

            return data;
        }
        
        /// <summary>
        /// 文字列変換
        /// </summary>
        /// <returns>文字列</returns>
        public new string ToString()
        {
            // Produces nested text with braces around each sub-object, e.g.
            // OutAccountInformation={AccountID=5,...},InAccountInformation={...},ProcessDIV=1,...;
            // the tripled braces in the format strings are a literal brace around the placeholder.
            // Declared with new, so it hides Object.ToString and is reached only through a
            // COMData-typed reference.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("OutAccountInformation={{{0}}}", this.outAccountInformation.ToString());
            sb.AppendFormat(",InAccountInformation={{{0}}}", this.inAccountInformation.ToString());
            sb.AppendFormat(",ProcessDIV={0}", this.processDIV);
            sb.AppendFormat(",DesDate={0}", this.desDate);
            sb.AppendFormat(",ReceiverNO={0}", this.receiverNO);
            sb.AppendFormat(",MoveMoney={0}", this.moveMoney);
            sb.AppendFormat(",UnitCount={0}", this.unitCount);
            sb.AppendFormat(",DepositNO={0}", this.depositNO);
            sb.AppendFormat(",TradeNO={0}", this.tradeNO);
            sb.AppendFormat(",InAcceptNO={0}", this.inAcceptNO);
            sb.AppendFormat(",ServiceCD1={0}", this.serviceCD1);
            sb.AppendFormat(",ServiceCD2={0}", this.serviceCD2);
            sb.AppendFormat(",TransferMessage={0}", this.transferMessage);
            sb.AppendFormat(",ComTargetAccount={{{0}}}", this.comTargetAccount.ToString());
            return sb.ToString();
        }
        #endregion メソッド
    }
}
