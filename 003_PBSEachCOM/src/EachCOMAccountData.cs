/*
 * Holds one account's connection and login settings as plain fields with unchecked getters and
 * setters, and offers two read-only text views plus a comparison. MethodDiv decides which
 * identifying fields matter. With 0, the branch number and the deposit-type-plus-account number
 * are used. OperateLogString uses the subscriber number for any other value, while CompareInput
 * compares it only for 1. CompareInput tests whether two records describe the same input, and
 * ToLogString writes most fields one per line for the debug log. Defaults are 0 for COMType and
 * MethodDiv, 1 for ConnectionDiv, false for the flags and empty strings elsewhere.
 */
using System.Text;
using System.Reflection;
using TorreVan;

namespace PBS_EachCOM
{
    /// <summary>
    /// 各行COMの口座データを保持するクラスです。
    /// </summary>
    internal class EachCOMAccountData
    {

        #region === フィールド ===

        /// <summary>
        /// 通信方式(0:SPC,1:HULFT)
        /// </summary>
        private int comType = int.Parse("0");

        /// <summary>
        /// 接続方法
        /// </summary>
        private int methodDiv = int.Parse("0");

        /// <summary>
        /// 銀行コード
        /// </summary>
        private string bankCD = "";

        /// <summary>
        /// 支店番号
        /// </summary>
        private string branchNO = "";

        /// <summary>
        /// 預金種目＋口座番号
        /// </summary>
        private string yokinKindAccountNO = "";

        /// <summary>
        /// 照会暗証番号
        /// </summary>
        private string inquiryPassword = "";

        /// <summary>
        /// （会社）加入者番号
        /// </summary>
        private string subscriberNO = "";

        /// <summary>
        /// アクセスコード
        /// </summary>
        private string accessNo = "";

        /// <summary>
        /// 接続区分
        /// </summary>
        private int connectionDiv = int.Parse("1");

        ///<summary>
        /// 取消用暗証番号を入力する
        /// </summary>
        private bool cancelPasswordDIV = false;

        ///<summary>
        /// 取消用暗証番号
        /// </summary>
        private string cancelPassword = "";

        ///<summary>
        /// 承認パスワードを入力する
        /// </summary>
        private bool approvalPasswordDIV = false;

        ///<summary>
        /// 承認パスワード
        /// </summary>
        private string approvalPassword = "";

        /// <summary>
        /// 振込用暗証番号
        /// </summary>
        private string transferPassword = "";

        /// <summary>
        /// 同一データリストに含まれない口座かどうかの判定フラグ
        /// </summary>
        private bool isSystemData = false;

        /// <summary>
        /// 口座ツールの口座ID
        /// </summary>
        private string accountId = "";

        /// <summary>
        /// 口座ツールの口座CD
        /// </summary>
        private string accountCd = "";

        /// <summary>
        /// 預金種目名
        /// </summary>
        private string yokinKindName = "";
        #endregion

        #region === コンストラクタ ===
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal EachCOMAccountData()
        {
            // Only logs creation; every field keeps its initializer default until set through a
            // property.
            EachCOMLog.LogObject.WriteLog(
                LogLevel.Debug, "【インスタンス生成】: " + this.GetType().Name);
        }
        #endregion

        #region === プロパティ ===
        /// <summary>
        /// 通信方式の取得・設定を行います。
        /// </summary>
        internal int COMType
        {
            set
            {
                this.comType = value;
            }
            get
            {
                return this.comType;
            }
        }

        /// <summary>
        /// 接続方法の取得・設定を行います。
        /// </summary>
        internal int MethodDiv
        {
            // No range check is made; CompareInput compares branch and account only for 0 and the
            // subscriber only for 1, so any other value skips both of those checks.
            set
            {
                this.methodDiv = value;
            }
            get
            {
                return this.methodDiv;
            }
        }

        /// <summary>
        /// 銀行コードの取得・設定を行います。
        /// </summary>
        internal string BankCD
        {
            set
            {
                this.bankCD = value;
            }
            get
            {
                return this.bankCD;
            }
        }

        /// <summary>
        /// 支店番号の取得・設定を行います。
        /// </summary>
        internal string BranchNO
        {
            set
            {
                this.branchNO = value;
            }
            get
            {
                return this.branchNO;
            }
        }

        /// <summary>
        /// 預金種目＋口座番号の取得・設定を行います。
        /// </summary>
        internal string YokinKindAccountNO
        {
            set
            {
                this.yokinKindAccountNO = value;
            }
            get
            {
                return this.yokinKindAccountNO;
            }
        }

        /// <summary>
        /// 照会暗証番号の取得・設定を行います。
        /// </summary>
        internal string InquiryPassword
        {
            set
            {
                this.inquiryPassword = value;
            }
            get
            {
                return this.inquiryPassword;
            }
        }

        /// <summary>
        /// （会社）加入者番号の取得・設定を行います。
        /// </summary>
        internal string SubscriberNO
        {
            set
            {
                this.subscriberNO = value;
            }
            get
            {
                return this.subscriberNO;
            }
        }

        /// <summary>
        /// アクセスコードの取得・設定を行います。
        /// </summary>
        internal string AccessNo
        {
            set
            {
                this.accessNo = value;
            }
            get
            {
                return this.accessNo;
            }
        }

        /// <summary>
        /// 接続区分の取得・設定を行います。
        /// </summary>
        internal int ConnectionDiv
        {
            // Starts at 1 from its initializer, unlike COMType and MethodDiv; in this class it is
            // read only by ToLogString and is not part of CompareInput.
            set
            {
                this.connectionDiv = value;
            }
            get
            {
                return this.connectionDiv;
            }
        }

        /// <summary>
        /// 振込用暗証番号の取得・設定を行います。
        /// </summary>
        internal string TransferPassword
        {
            set
            {
                this.transferPassword = value;
            }
            get
            {
                return this.transferPassword;
            }
        }

        /// <summary>
        /// 取消用暗証番号入力の要否の取得・設定を行います。
        /// </summary>
        internal bool CancelPasswordDIV
        {
            // The flag and CancelPassword are independent fields, and setting one does not change
            // the other; the same holds for ApprovalPasswordDIV and ApprovalPassword.
            set
            {
                this.cancelPasswordDIV = value;
            }
            get
            {
                return this.cancelPasswordDIV;
            }
        }

        /// <summary>
        /// 取消用暗証番号の取得・設定を行います。
        /// </summary>
        internal string CancelPassword
        {
            set
            {
                this.cancelPassword = value;
            }
            get
            {
                return this.cancelPassword;
            }
        }

        /// <summary>
        /// 承認パスワード入力の要否の取得・設定を行います。
        /// </summary>
        internal bool ApprovalPasswordDIV
        {
            set
            {
                this.approvalPasswordDIV = value;
            }
            get
            {
                return this.approvalPasswordDIV;
            }
        }

        /// <summary>
        /// 承認パスワードの取得・設定を行います。
        /// </summary>
        internal string ApprovalPassword
        {
            set
            {
                this.approvalPassword = value;
            }
            get
            {
                return this.approvalPassword;
            }
        }

        /// <summary>
        /// 同一データリストに含まれない口座かどうかの判定フラグの取得・設定を行います。
        /// </summary>
        internal bool IsSystemData
        {
            // Not part of CompareInput, so two records can compare equal whatever their
            // IsSystemData values.
            set
            {
                this.isSystemData = value;
            }
            get
            {
                return this.isSystemData;
            }
        }

        /// <summary>
        /// 口座ID
        /// </summary>
        internal string AccountId
        {
            get
            {
                return this.accountId;
            }
            set
            {
                this.accountId = value;
            }
        }

        /// <summary>
        /// 口座CD
        /// </summary>
        internal string AccountCd
        {
            get
            {
                return this.accountCd;
            }
            set
            {
                this.accountCd = value;
            }
        }

        /// <summary>
        /// 預金種目名
        /// </summary>
        internal string YokinKindName
        {
            get
            {
                return this.yokinKindName;
            }
            set
            {
                this.yokinKindName = value;
            }
        }

        /// <summary>
        /// 口座データのログ用文字列を取得します。
        /// </summary>
        internal string OperateLogString
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // int.Parse("0") is simply 0. With MethodDiv 0, bank "B1", branch "S2" and account
                // "A3" give "B1/S2/A3"; any other MethodDiv gives bank and subscriber, e.g.
                // "B1/N4".
                if (this.methodDiv == int.Parse("0"))
                {
                    builder.AppendFormat("{0}/{1}/{2}", this.bankCD, this.branchNO, this.yokinKindAccountNO);
                }
                else
                {
                    builder.AppendFormat("{0}/{1}", this.bankCD, this.subscriberNO);
                }
                return builder.ToString();
            }
        }
        #endregion

        #region === メソッド ===

        #region パブリックメソッド

        /// <summary>
        /// 口座データを比較して検索します。
        /// </summary>
        /// <param name="obj">比較する口座データ</param>
        /// <returns>比較結果：同値(true)／異値(false)</returns>
        internal bool CompareInput(EachCOMAccountData obj)
        {
            string apMethodName = this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name;
            EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "Begin: " + apMethodName);

            try
            {
                // A null argument counts as different rather than throwing.
                if (obj == null)
                {
                    return false;
                }
                
                // Fields are tested in order and the first mismatch returns false; strings use
                // ordinal ==, so differences in case or spaces count as a mismatch.
                if (this.comType != obj.comType)
                {
                    return false;
                }

                if (this.methodDiv != obj.methodDiv)
                {
                    return false;
                }

                if (this.bankCD != obj.bankCD)
                {
                    return false;
                }

                // MethodDiv already matched above, so testing this.methodDiv alone decides for
                // both records which identifying fields apply.
                if (this.methodDiv == int.Parse("0")
                    && this.branchNO != obj.branchNO)
                {
                    return false;
                }

                if (this.methodDiv == int.Parse("0")
                    && this.yokinKindAccountNO != obj.yokinKindAccountNO)
                {
                    return false;
                }

                // The subscriber number is compared only for MethodDiv 1; two MethodDiv 0 records
                // with equal branch and account but different subscriber numbers still match.
                if (this.methodDiv == int.Parse("1")
                    && this.subscriberNO != obj.subscriberNO)
                {
                    return false;
                }

                // The inquiry password always takes part. The access number, connection type, the
                // cancel, approval and transfer passwords and their flags, IsSystemData, account
                // ID and CD, and the deposit type name do not.
                if (this.inquiryPassword != obj.inquiryPassword)
                {
                    return false;
                }

                return true;
            }
            finally
            {
                EachCOMLog.LogObject.WriteLog(LogLevel.Debug, "End: " + apMethodName);
            }
        }

        /// <summary>
        /// 口座情報をログ出力用に文字化します。
        /// </summary>
        /// <returns>ログ出力用文字列</returns>
        internal string ToLogString()
        {
            StringBuilder builder = new StringBuilder();
            // The output starts with a line break, and each field sits on its own line indented by
            // two tabs, as in "\t\t BankCD=...".
            builder.AppendFormat("\r\n\t\t COMType={0}\r\n", this.comType);
            builder.AppendFormat("\t\t MethodDiv={0}\r\n", this.methodDiv);
            builder.AppendFormat("\t\t BankCD={0}\r\n", this.bankCD);
            builder.AppendFormat("\t\t BranchNO={0}\r\n", this.branchNO);
            builder.AppendFormat("\t\t YokinKindAccountNO={0}\r\n", this.yokinKindAccountNO);
            builder.AppendFormat("\t\t SubscriberNO={0}\r\n", this.subscriberNO);
            builder.AppendFormat("\t\t AccessNo={0}\r\n", this.accessNo);
            builder.AppendFormat("\t\t ConnectionDiv={0}\r\n", this.connectionDiv);
            // Only the two password-required flags appear; the inquiry, cancel, approval and
            // transfer password values are not written.
            builder.AppendFormat("\t\t CancelPasswordDIV={0}\r\n", this.cancelPasswordDIV);
            builder.AppendFormat("\t\t ApprovalPasswordDIV={0}\r\n", this.approvalPasswordDIV);
            builder.AppendFormat("\t\t IsSystemData={0}\r\n", this.isSystemData);
            builder.AppendFormat("\t\t AccountId={0}\r\n", this.accountId);          
            builder.AppendFormat("\t\t AccountCd={0}\r\n", this.accountCd);
            builder.AppendFormat("\t\t YokinKindName={0}\r\n", this.yokinKindName);
            
            return builder.ToString();
        }

        #endregion

        #endregion
    }
}
