using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PBS_COMInterface;
using TorreVan;
using Xunit;

namespace PBS.Tests
{
    /// <summary>
    /// The batch communication as the applications start it: COMInterface.Start shows
    /// COMInterfaceForm, which sends each target's instruction to the stand-in host and stores the
    /// answers. The form's confirm button and the message boxes are answered as a user would.
    /// </summary>
    public class COMInterfaceTests
    {
        public COMInterfaceTests()
        {
            TestEnvironment.FreshDatabase();
            TestEnvironment.FreshHost();
            // Every run is made as the ADMIN user, and a test fails here if that user's security
            // info cannot be read.
            Assert.True(PBSZenginFunction.GetUserSecurityInfo("ADMIN"));
        }

        /// <summary>
        /// The caller's using block keeps the driver's timer alive; that timer answers the dialogs
        /// while Start runs.
        /// </summary>
        private static COMInterfaceResult Run(COMInterfaceExecuteType type, COMInterfaceTarget target, DialogDriver driver)
        {
            using (Form owner = new Form())
            using (COMInterface comInterface = new COMInterface())
            {
                // The owner gets its window handle before Start uses it as the owner of the form
                // it shows.
                owner.CreateControl();
                return comInterface.Start(type, target, owner);
            }
        }

        private static DialogDriver Answering()
        {
            // The watch presses confirmButton at every tick once it is shown and enabled, so a
            // form that asks again is confirmed again. Each message box is pressed OK only once.
            return new DialogDriver()
                .Watch("COMInterfaceForm", form => DialogDriver.PressWhenReady(form, "confirmButton"))
                .On("MessageBoxForm", form => DialogDriver.Press(form, "OK"));
        }

        [Fact]
        public void BalanceInquiryOverBothLinesStoresTheHostsBalances()
        {
            // The first account is on the dial-up line, the second on the dedicated line: the run
            // switches lines in between.
            int[] accounts = { TestEnvironment.RegisterAccount("0811-101-1-1234567", "1234", "5678"), TestEnvironment.RegisterAccount("0813-105-1-6789012", "9876", "5432", "1") };
            List<COMInterfaceTargetAccount> targets = new List<COMInterfaceTargetAccount>();
            foreach (int account in accounts)
            {
                // The row is pending, with COM_Target true, Status_CD '00' and COM_Result_CD '99'.
                // Only rows like this are compared after the run.
                TestEnvironment.Scalar("INSERT INTO T_COM_Result_Balance (Account_ID, COM_Target, Status_CD, COM_Result_CD) VALUES (?, ?, '00', '99')", account, true);
                targets.Add(new COMInterfaceTargetAccount(account));
            }
            using (DialogDriver driver = Answering())
            {
                Assert.Equal(COMInterfaceResult.Success, Run(COMInterfaceExecuteType.BalanceInquiry, new COMInterfaceTarget("", targets, COMInterfaceBalanceInquiry.Thedate), driver));
            }
            foreach (int account in accounts)
            {
                // Status '10' marks a row that the host answered.
                Assert.Equal("10", TestEnvironment.Scalar("SELECT Status_CD FROM T_COM_Result_Balance WHERE Account_ID = ?", account));
                decimal balance = (decimal)TestEnvironment.Scalar("SELECT Balance FROM T_COM_Result_Balance WHERE Account_ID = ?", account);
                Assert.True(balance > 0);
                // The same balance is also kept in T_Data_Balance under Inquiry_DIV "1".
                Assert.Equal(balance, TestEnvironment.Scalar("SELECT Balance FROM T_Data_Balance WHERE Account_ID = ? AND Inquiry_DIV = ?", account, "1"));
            }
            // There are two trace COM_Type values, one per line, so both the dial-up and the
            // dedicated line were used.
            Assert.Equal(2, Convert.ToInt32(TestEnvironment.Scalar("SELECT COUNT(DISTINCT COM_Type) FROM T_COM_Trace_Log")));
        }

        [Fact]
        public void WrongPinLeavesTheRowToBeSentAgain()
        {
            // The inquiry PIN 9999 differs from the 1234 registered for this account in the other
            // test, so the host refuses it.
            int account = TestEnvironment.RegisterAccount("0811-101-1-1234567", "9999", "5678");
            TestEnvironment.Scalar("INSERT INTO T_COM_Result_Balance (Account_ID, COM_Target, Status_CD, COM_Result_CD) VALUES (?, ?, '00', '99')", account, true);
            using (DialogDriver driver = Answering())
            {
                Run(COMInterfaceExecuteType.BalanceInquiry, new COMInterfaceTarget("", new List<COMInterfaceTargetAccount> { new COMInterfaceTargetAccount(account) }, COMInterfaceBalanceInquiry.Thedate), driver);
            }
            // Result '06' is stored while the status stays '00', so the row is still pending for
            // the next run.
            Assert.Equal("06", TestEnvironment.Scalar("SELECT COM_Result_CD FROM T_COM_Result_Balance WHERE Account_ID = ?", account));
            Assert.Equal("00", TestEnvironment.Scalar("SELECT Status_CD FROM T_COM_Result_Balance WHERE Account_ID = ?", account));
        }

        [Fact]
        public void AbortEndsTheRunWithoutTheTransfer()
        {
            int from = TestEnvironment.RegisterAccount("0812-110-1-4567890", "1111", "2222");
            int to = TestEnvironment.RegisterAccount("0812-120-1-5678901", "4321", "8765");
            AddTransfer(from, to, 30000);
            COMInterfaceResult result;
            // The watch presses abortButton instead of confirmButton.
            using (DialogDriver driver = new DialogDriver()
                .Watch("COMInterfaceForm", form => DialogDriver.PressWhenReady(form, "abortButton"))
                .On("MessageBoxForm", form => DialogDriver.Press(form, "OK")))
            {
                result = Run(COMInterfaceExecuteType.Transfer, new COMInterfaceTarget("0001", new List<COMInterfaceTargetAccount> { new COMInterfaceTargetAccount(from, to, 1, 1) }), driver);
            }
            Assert.Equal(COMInterfaceResult.Aborted, result);
            // The transfer row keeps status '00': nothing of it was stored as sent.
            Assert.Equal("00", TestEnvironment.Scalar("SELECT Status_CD FROM T_COM_Result_Transfer WHERE Out_Account_ID = ?", from));
        }

        private static void AddTransfer(int from, int to, long money)
        {
            TestEnvironment.Scalar("INSERT INTO M_Receiver_NO (From_Account_ID, To_Account_ID, Receiver_NO) VALUES (?, ?, '001')", from, to);
            // Group '0001' is the group number that the abort test's target names.
            TestEnvironment.Scalar("INSERT INTO T_Group_Detail_Transfer (Group_NO, Out_Account_ID, In_Account_ID, Transfer_Method, DES_Money, Fee_Share, In_Account_Name) VALUES ('0001', ?, ?, '0', ?, '1', 'ﾕ)ｱｵｿﾞﾗﾌﾞﾂﾘﾕｳ')", from, to, money);
            // INSERT … SELECT copies every row of T_Group_Detail_Transfer. On a fresh database
            // with one AddTransfer call, that gives exactly one pending result row, with
            // Detail_Branch_NO 1.
            TestEnvironment.Scalar("INSERT INTO T_COM_Result_Transfer (Detail_NO, Detail_Branch_NO, Out_Account_ID, In_Account_ID, Transfer_Money, COM_Target, Status_CD, COM_Result_CD) SELECT Detail_NO, 1, Out_Account_ID, In_Account_ID, DES_Money, ?, '00', '99' FROM T_Group_Detail_Transfer", true);
        }
    }
}
