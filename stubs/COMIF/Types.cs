// Stand-in for the data types of the line library COMIF (see README): one instruction sent to the
// bank's host centre (ComExecuteData) and the records the host answers with. The host behind them
// is the in-process stand-in in HostCentre.cs.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace COMIF
{
    /// <summary>
    /// One instruction to the host centre. The caller fills the request fields; the link answers
    /// with a copy of the object whose result fields are filled (the request's ServiceCd1 and the
    /// other request fields are kept). Money, counts and dates are text ("" when absent), dates as
    /// MMDD.
    /// </summary>
    public class ComExecuteData
    {
        /// <summary>0 single / 1 multi / 2 individual (EACH).</summary>
        public int SingleMultiDiv { get; set; }
        /// <summary>1 balance, 2 transfer, 3 statement, 4 notice deposit, 5 notice payment, 6 cancel, 7 transfer inquiry, 8 bank search, 9 service menu.</summary>
        public int ProcessDiv { get; set; }
        /// <summary>0 branch-number mode (bank, branch, kind + account number), 1 subscriber-number mode (bank, subscriber number).</summary>
        public int MethodDiv { get; set; }
        public int ConnectionDiv { get; set; }
        /// <summary>Bank search: 1 bank, 2 shinkin bank, 3 credit union, 4 labour bank, 5 cooperatives.</summary>
        public int SearchBankKind { get; set; }
        public int EndDiv { get; set; }
        public int DetailCount { get; set; }

        public string TransferAccountCd { get; set; } = "";
        public string AccountCd { get; set; } = "";
        public string ServiceCd1 { get; set; } = "";
        public string ServiceCd2 { get; set; } = "";
        /// <summary>Designated date MMDD (statements: from-date MMDD, or from and to MMDDMMDD).</summary>
        public string DesDate { get; set; } = "";
        public string AccessNo { get; set; } = "";
        public string CustomerNo { get; set; } = "";
        /// <summary>Registered payee number at the host (受取人番号).</summary>
        public string RecieverNo { get; set; } = "";
        public string BankCd { get; set; } = "";
        public string BranchNo { get; set; } = "";
        public string YokinKind { get; set; } = "";
        public string YokinKindName { get; set; } = "";
        /// <summary>Deposit kind digit followed by the account number, e.g. "11234567".</summary>
        public string YokinKindAccountNo { get; set; } = "";
        public string DepositBankCd { get; set; } = "";
        public string DepositBranchNo { get; set; } = "";
        public string DepositAccountNo { get; set; } = "";
        public string DepositYokinKind { get; set; } = "";
        public string DepositAccountName { get; set; } = "";
        /// <summary>Inquiry (account) PIN.</summary>
        public string AccountPassword { get; set; } = "";
        /// <summary>Transfer PIN; for cancels the cancel PIN when the account has one.</summary>
        public string TransferPassword { get; set; } = "";
        public string ApprovalPassword { get; set; } = "";
        public string DepositNo { get; set; } = "";
        public string NoticeUnitCount { get; set; } = "";
        public string DepositDiv { get; set; } = "";
        public string MoveMoney { get; set; } = "";
        public string TransferFeeDiv { get; set; } = "";
        public string TransferFee { get; set; } = "";
        /// <summary>Statement trade-number range: from (4 digits) followed by to (4 digits).</summary>
        public string TradeNo { get; set; } = "";
        /// <summary>Accept number without hyphen (cancel: 7 digits; transfer inquiry: 4, 7 or 10 digits).</summary>
        public string InAcceptNo { get; set; } = "";
        public string TransferMessage { get; set; } = "";
        public string SearchBankCd { get; set; } = "";
        public string SearchStrings { get; set; } = "";
        public string TradeDiv { get; set; } = "";
        /// <summary>Accept number given by the host, "MMDD-NNN".</summary>
        public string OutAcceptNo { get; set; } = "";
        public string Status { get; set; } = "";
        public string DetailDiv { get; set; } = "";
        public string AcceptDivMessage { get; set; } = "";
        public string TransferFinalizedDate { get; set; } = "";
        public string ComTime { get; set; } = "";
        /// <summary>Result code of the exchange ("00" accepted, "06" a wrong PIN); "99" until answered.</summary>
        public string ComResultCd { get; set; } = "";
        public string ComResultMessage { get; set; } = "";
        public string ContactName { get; set; } = "";
        public string OutBankName { get; set; } = "";
        public string OutBranchName { get; set; } = "";
        public string OutAccountName { get; set; } = "";
        public string OutYokinKindName { get; set; } = "";
        public string OutYokinKindAccountNo { get; set; } = "";
        public string OutAccountNoDiv { get; set; } = "";
        public string DepositName { get; set; } = "";
        public string DepositBankName { get; set; } = "";
        public string DepositBranchName { get; set; } = "";
        public string DepositYokinKindName { get; set; } = "";
        public string DepositYokinKindAccountNo { get; set; } = "";
        public string Tax { get; set; } = "";
        public string Interest { get; set; } = "";
        public string AfterTaxInterest { get; set; } = "";
        public string NationalTax { get; set; } = "";
        public string LocalTax { get; set; } = "";
        public string Notes { get; set; } = "";

        /// <summary>
        /// All fields as "Name=value" for logs; PINs are shown as asterisks.
        /// </summary>
        public string ToLogString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (PropertyInfo p in typeof(ComExecuteData).GetProperties())
            {
                object value = p.GetValue(this, null);
                string text = value == null ? "" : value.ToString();
                if (p.Name.EndsWith("Password", StringComparison.Ordinal))
                {
                    text = new string('*', text.Length);
                }
                sb.Append(sb.Length == 0 ? "{" : ",").Append(p.Name).Append('=').Append(text);
            }
            return sb.Append('}').ToString();
        }

        /// <summary>Field-by-field copy, used as the answer object.</summary>
        internal ComExecuteData Clone()
        {
            return (ComExecuteData)MemberwiseClone();
        }
    }

    /// <summary>Header fields every answer record carries: the inquired account as the host knows it.</summary>
    public class RecordCommon
    {
        /// <summary>Account holder name (kana).</summary>
        public string ContactName { get; set; } = "";
        public string OutBankName { get; set; } = "";
        public string OutBranchName { get; set; } = "";
        /// <summary>"0" branch-number mode, "1" subscriber-number mode.</summary>
        public string OutAccountNoDiv { get; set; } = "";
        public string OutYokinKindName { get; set; } = "";
        public string OutYokinKindAccountNo { get; set; } = "";
    }

    /// <summary>
    /// Balances of one account, or of one deposit (AccountBranchNo) of a notice-deposit account.
    /// Blocks the service did not ask for stay "".
    /// </summary>
    public class BalanceData : RecordCommon
    {
        public string AccountBranchNo { get; set; } = "";
        public string BalanceFinalizedDate { get; set; } = "";
        public string BalanceFinalizedTime { get; set; } = "";
        public string Thedate { get; set; } = "";
        public string ThedateBalanceDiv { get; set; } = "";
        public string ThedateBalance { get; set; } = "";
        /// <summary>Amount that can be drawn today (balance less uncleared cheques).</summary>
        public string ThedateDrawMoney { get; set; } = "";
        /// <summary>Uncleared cheques of other banks (他店券) in the balance.</summary>
        public string ThedatePaycheck { get; set; } = "";
        public string ThedateOtherBalance { get; set; } = "";
        public string Predate { get; set; } = "";
        public string PredateBalanceDiv { get; set; } = "";
        public string PredateBalance { get; set; } = "";
        public string Premonth { get; set; } = "";
        public string PremonthBalanceDiv { get; set; } = "";
        public string PremonthBalance { get; set; } = "";
    }

    /// <summary>One record of a statement answer.</summary>
    public class DetailRecordBase : RecordCommon
    {
        /// <summary>1 detail, 2 cancelled detail, 3 total, 4 special.</summary>
        public int ScreenDiv { get; set; }
        public string ArsAccountNo { get; set; } = "";
        /// <summary>'*' when the record was sent before; ' ' otherwise.</summary>
        public char ResendDiv { get; set; } = ' ';
    }

    /// <summary>One movement of a statement (ScreenDiv 1, or 2 when cancelled).</summary>
    public class DetailRecordDetail : DetailRecordBase
    {
        /// <summary>"出金", "引落し", "入金", "振込入金", … .</summary>
        public string TradeDiv { get; set; } = "";
        public string TradeNo { get; set; } = "";
        public string ArsDate { get; set; } = "";
        public string ReckonDate { get; set; } = "";
        public string Money { get; set; } = "";
        public string PaycheckDiv { get; set; } = "";
        public string OutlineMessage { get; set; } = "";
        public string CollectNo { get; set; } = "";
        public string DemandNo { get; set; } = "";
        public string BankName { get; set; } = "";
        public string BranchName { get; set; } = "";
        public string TransferMessage { get; set; } = "";
        /// <summary>1 when cancelled.</summary>
        public int DetailDiv { get; set; }
        public int CollectCount { get; set; }
    }

    /// <summary>Total record of a statement (ScreenDiv 3); TradeDiv "残高" carries the balance.</summary>
    public class DetailRecordSum : DetailRecordBase
    {
        public string TradeDiv { get; set; } = "";
        public string Money { get; set; } = "";
        public int SumCount { get; set; }
    }

    /// <summary>Special record of a statement (ScreenDiv 4).</summary>
    public class DetailRecordSpecial : DetailRecordBase
    {
        public string SpecialMessage { get; set; } = "";
        public string ArsDate { get; set; } = "";
    }

    /// <summary>One instruction listed by the transfer inquiry (service 7300).</summary>
    public class TransferInquiryData : RecordCommon
    {
        public string TradeDiv { get; set; } = "";
        public string AcceptNo { get; set; } = "";
        public string DetailDiv { get; set; } = "";
        public string AcceptDivMessage { get; set; } = "";
        public string TransferFinalizedDate { get; set; } = "";
        public string DepositName { get; set; } = "";
        public string DepositBankName { get; set; } = "";
        public string DepositBranchName { get; set; } = "";
        public string DepositYokinKindName { get; set; } = "";
        public string DepositYokinKindAccountNo { get; set; } = "";
        public string DepositNo { get; set; } = "";
        public string NoticeUnitCount { get; set; } = "";
        public string DepositDiv { get; set; } = "";
        public string MoveMoney { get; set; } = "";
        public string TransferFeeDiv { get; set; } = "";
        public string TransferFee { get; set; } = "";
        public string Tax { get; set; } = "";
        public string Interest { get; set; } = "";
        public string AfterTaxInterest { get; set; } = "";
        public string NationalTax { get; set; } = "";
        public string LocalTax { get; set; } = "";
        public string TransferMessage { get; set; } = "";
        public string Notes { get; set; } = "";
    }

    /// <summary>Account shown with a hold (deterrence) screen; the text goes to the operation log.</summary>
    public class AutoTransferCheckData
    {
        public string OperateLogString { get; set; } = "";
    }

    /// <summary>One bank or branch found by the bank search (service 6400).</summary>
    public class BankInformation
    {
        public string BankBranchCD { get; set; } = "";
        public string BankBranchName { get; set; } = "";
    }
}
