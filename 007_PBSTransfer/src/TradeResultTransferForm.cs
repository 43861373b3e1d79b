/*
 * Shows the detail rows of one transfer trade-result group and acts on them from a toolbar. The
 * constructor sets the title and the service header from its arguments. It also builds a
 * parameterised query for the group and keeps it in sqlStatement for the base form. The Shown
 * handler then starts the grid in normal view, hiding the bank columns. Toolbar clicks branch by
 * button name to printing, cancelling one reserved transfer, searching, toggling detail view, CSV
 * output and closing. Cancelling looks the row up again in the database and checks its status. It
 * then asks for a confirmation and a password, flags that one row as the communication target,
 * runs the cancel and reloads the grid.
 */
using TorreVan;
using PBS_Message;
using PBS_Report;
using PBS_UIApplication;
using PBS_UIBase;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace PBS_Transfer
{
   /// <summary>
   /// 振込振替結果表示クラス
   /// </summary>
   internal class TradeResultTransferForm : PBSGroupDetailOtherBaseForm
    {
      #region 定数

      //当日基準の見出し
      private const string THEDATE_FORMTITLE = "取引結果の確認(当日基準の振込振替)";
      //前日基準の見出し
      private const string PREDATE_FORMTITLE = "取引結果の確認(前日基準の振込振替)";
      #endregion

      #region メンバ変数

      //グループ番号
      private int resultGroupNO;
      //メモ
      private string resultMemo;
      //サービス種別
      private string serviceCD;
      //振替日
      private string desDate;
      //照会区分
      private string inquiryDIV;

      /// <summary>
      /// 必要なデザイナ変数です
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// クラスネーム
      /// </summary>
      private string className = new StackFrame(true).GetMethod().ReflectedType.Name;      
      #endregion

      #region コンストラクタ
      /// <summary>
      /// TradeResultTransferFormクラスのデフォルトコンストラクタです
      /// </summary>
      /// <param name="resultGroupNO"></param>
      /// <param name="serviceCD"></param>
      /// <param name="desDate"></param>
      /// <param name="resultMemo"></param>
      internal TradeResultTransferForm(int resultGroupNO, string inquiryDIV, string serviceCD, string desDate, string resultMemo)
      {
         // InitializeComponent sets the title to the same-day text first; the inquiryDIV check
         // below then replaces it, so the final title always follows the argument.
         InitializeComponent();

         this.resultGroupNO = resultGroupNO;
         this.resultMemo = resultMemo;
         this.serviceCD = serviceCD;
         this.desDate = desDate;
         this.inquiryDIV = inquiryDIV;

         // className is filled by a field initializer that reads the reflected type of the running
         // method, which within this constructor resolves to this class.
         this.MyClassName = className;

         //振込振替

         if (this.inquiryDIV == "1")
         {
            // Only "1" selects the same-day title; every other value, including null or an empty
            // string, falls to the previous-day title.
            this.Text = THEDATE_FORMTITLE;
         }
         else
         {
            this.Text = PREDATE_FORMTITLE;
         }

         //サービスによって表示名を設定する
         if (serviceCD == "1100")
         {
             // Each known service code picks a header label; only 7100 and 7600 pass true as the
             // second argument, and only 7600 passes true as the third together with desDate. A
             // code outside these four leaves SetService uncalled.
             this.SetService("当日残高照会", false, false, "", resultMemo);
         }
         else if (serviceCD == "1200")
         {
             this.SetService("前日残高照会", false, false, "", resultMemo);
         }
         else if (serviceCD == "7100")
         {
            this.SetService("振込振替", true, false, "", resultMemo);
         }
         else if (serviceCD == "7600")
         {
             // 7600 is the one case whose transfer date reaches the header; the print path below
             // formats the same desDate for this code only.
             this.SetService("振込振替", true, true, desDate, resultMemo);
         }
         
         // The query is built here but not run; it is kept in sqlStatement, and ReserveCancel
         // refreshes the grid afterwards through DisplayData.
         PBSSQLStatement ps = new PBSSQLStatement();

         // The LEFT JOIN keeps every detail row of the group even when no balance row matches its
         // paying account, in which case any columns supplied by T_Group_RK_Transfer_Balance come
         // back null. The column names here are the ones ChangeGridView and ReserveCancel use to
         // find grid columns and cells, so renaming one breaks those lookups.
         ps.Sql =
            "SELECT " +
               "Finalized_Status," +                         //確定ステータス
               "Finalized_Accept_DIV, " +                    //確定時取引区分
               "FORMAT(Finalized_Date, '@@/@@') AS Finalized_Date, " +  //確定日付
               "Accept_NO," +                                //処理番号
               "Balance_REQ_Datetime," +                     //残高照会依頼日時
               "Transfer_REQ_Datetime," +                    //振込振替依頼日時
               "Out_Account_CD," +                           //振出口座コード
               "Out_Account_Memo," +                         //振出口座メモ
               "Out_Bank_Name," +                            //振出金融機関名
               "Out_Branch_Name," +                          //振出支店名
               "Out_Yokin_Kind," +                           //振出預金種別
               "Out_Yokin_Kind_Account_NO," +                //振出口座番号
               "In_Account_CD," +                            //振込口座コード
               "In_Account_Memo," +                          //振込口座メモ
               "In_Bank_Name," +                             //振込金融機関名
               "In_Branch_Name," +                           //振込支店名
               "In_Yokin_Kind," +                            //振込預金種別
               "In_Yokin_Kind_Account_NO," +                 //振込口座番号
               "Balance," +                                  //残高
               "Paid_Balance," +                             //支払可能金額
               "DES_Money," +                                //振込金額（指定金額）
               "Fee_Share," +                                //手数料負担者区分
               "Transfer_Money," +                           //振込合計金額
               "Transfer_Fee," +                             //振込手数料
               "In_Account_Name," +                          //振込人名
               "Transfer_Message," +                         //振込メッセージ
               "Error_Message," +                            //エラーメッセージ
               "Out_Bank_Name_Kana," +                       //振出金融機関名（カナ）
               "Out_Branch_Name_Kana," +                     //振出支店名（カナ）
               "In_Bank_Name_Kana," +                        //振込金融機関名（カナ）
               "In_Branch_Name_Kana " +                      //振込支店名（カナ）
            "FROM " +
               "T_Group_RK_Detail_Transfer " +
               "LEFT JOIN T_Group_RK_Transfer_Balance " +
               "ON (T_Group_RK_Detail_Transfer.Result_Group_NO = T_Group_RK_Transfer_Balance.Result_Group_NO AND" +
               "\tT_Group_RK_Detail_Transfer.Out_Account_CD = T_Group_RK_Transfer_Balance.Account_CD) " +
            "WHERE " +
               "T_Group_RK_Detail_Transfer.Result_Group_NO = ?";

         // The single ? placeholder is bound by position, so this parameter is the group number in
         // the WHERE clause.
         ps.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, this.resultGroupNO));

         this.sqlStatement = ps;

         //ツールバーのボタン追加
         this.itemList.Add("BUTTON_NAME_PRINT");
         //予約取消
         this.itemList.Add("BUTTON_NAME_RESERVE_CANCEL");
         this.itemList.Add("SEPARATER");
         // Every button name added here needs a matching case label in
         // baseFormToolBar_ButtonClick; a name with no case there, such as the separator entries,
         // does nothing in the switch.
         this.itemList.Add("BUTTON_NAME_SEARCH");
         this.itemList.Add("BUTTON_NAME_NORMAL");
         this.itemList.Add("BUTTON_NAME_DETAIL");
         this.itemList.Add("SEPARATER");
         this.itemList.Add("BUTTON_NAME_OUTPUT_FILE");
         this.itemList.Add("BUTTON_NAME_PREVIOUS");
         this.itemList.Add("BUTTON_NAME_MENU");

       this.DataGridViewTop = 125;
       this.gridStyleFileName = "Transfer_TradeResultTransferForm";

       // Single full-row selection keeps CurrentRow pointing at one whole row, which is what
       // ReserveCancel acts on.
       this.detailDataGridView.MultiSelect = false;
       this.detailDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

       // The detail columns are hidden only once the form has been shown, through the handler
       // below, not in the constructor.
       this.Shown += new System.EventHandler(this.TradeResultTransferForm_Shown);
      }
      #endregion

      #region プライベートメソッド
      /// <summary>
      /// 表示変更処理を行います
      /// </summary>
      private void ChangeGridView(bool isDetail)
      {
         //詳細表示可能かの判定
         if (isDetail)
         {
               //詳細表示の場合
               this.detailDataGridView.Columns["Out_Bank_Name"].Visible = true;
               // Columns are looked up by the query's column names; the DataGridView name indexer
               // returns null for a missing column, so a renamed or absent column throws
               // NullReferenceException here.
               this.detailDataGridView.Columns["Out_Branch_Name"].Visible = true;
               this.detailDataGridView.Columns["Out_Yokin_Kind_Account_NO"].Visible = true;
               this.detailDataGridView.Columns["Out_Yokin_Kind"].Visible = true;
               this.detailDataGridView.Columns["In_Bank_Name"].Visible = true;
               this.detailDataGridView.Columns["In_Branch_Name"].Visible = true;
               this.detailDataGridView.Columns["In_Yokin_Kind_Account_NO"].Visible = true;
               this.detailDataGridView.Columns["In_Yokin_Kind"].Visible = true;

               //表示モードに関する設定
               this.ChangeNormalDetail("BUTTON_NAME_DETAIL");
         }
         else
         {            
            //通常表示の場合
            this.detailDataGridView.Columns["Out_Bank_Name"].Visible = false;
            // Normal view hides the same eight Out_ and In_ bank, branch, Yokin_Kind and account
            // columns that detail view shows, leaving the rest of the grid untouched.
            this.detailDataGridView.Columns["Out_Branch_Name"].Visible = false;
            this.detailDataGridView.Columns["Out_Yokin_Kind_Account_NO"].Visible = false;
            this.detailDataGridView.Columns["Out_Yokin_Kind"].Visible = false;
            this.detailDataGridView.Columns["In_Bank_Name"].Visible = false;
            this.detailDataGridView.Columns["In_Branch_Name"].Visible = false;
            this.detailDataGridView.Columns["In_Yokin_Kind_Account_NO"].Visible = false;
            this.detailDataGridView.Columns["In_Yokin_Kind"].Visible = false;

            //表示モードに関する設定
            this.ChangeNormalDetail("BUTTON_NAME_NORMAL");
         }
      }

      /// <summary>
      /// 帳票のヘッダー印字日時を取得します
      /// </summary>
      private void GetReportHeaderDateTime(ref string sdate, ref string stime, int? targetResultGroupNO)
      {
         // A null group number yields empty header strings without touching the database; the
         // print path always passes this.resultGroupNO, so that branch is not reached from this
         // form.
         if (targetResultGroupNO == null)
         {
            sdate = "";
            stime = "";
            return;
         }
       
         // 指定されたグループを元に取得した日時を指定する
         PBSSQLStatement ps = new PBSSQLStatement();

         // The header time is the group's Update_Datetime from the manage table, not the moment of
         // printing.
         ps.Sql =
             "SELECT " +
             "   T_Group_RK_Manage_Transfer.Update_Datetime " +
             "FROM " +
             "   T_Group_RK_Manage_Transfer " +
             "WHERE " +
             "   T_Group_RK_Manage_Transfer.Result_Group_NO = ?";

         ps.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, targetResultGroupNO));
         
         using (PBSDatabase db = new PBSDatabase())
         {
            db.DBOpen(PBSBusiness.GetConnectionString());

            // Convert.ToDateTime accepts the scalar as a DateTime or a parsable string; a DBNull
            // result throws InvalidCastException.
            DateTime updateDatetime = Convert.ToDateTime(db.ExecuteScalar(ps));

            // In these custom formats "/" and ":" stand for the current culture's date and time
            // separators, so the header text follows the machine culture.
            sdate = updateDatetime.ToString("yyyy/MM/dd");
            stime = updateDatetime.ToString("HH:mm:ss");

            db.DBClose();
         }         
      }

      /// <summary>
      /// 選択した行の振込振替を通信で取り消します
      /// </summary>
      private void ReserveCancel()
      {
         // Without a current row there is nothing to cancel, so the method returns before any
         // query or prompt.
         if (this.detailDataGridView.CurrentRow == null)
         {
            return;
         }
         DataGridViewRow row = this.detailDataGridView.CurrentRow;
         // If the Accept_NO cell holds DBNull, ToString gives an empty string, which the status
         // check below rejects.
         string acceptNO = row.Cells["Accept_NO"].Value.ToString();

         // The grid has no detail keys, so the row is found by its paying account and accept
         // number within this result group.
         PBSSQLStatement ps = new PBSSQLStatement();
         ps.Sql = "SELECT Detail_NO, Detail_Branch_NO, Status_CD FROM T_Group_RK_Detail_Transfer WHERE Result_Group_NO = ? AND Out_Account_CD = ? AND Accept_NO = ?";
         ps.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, this.resultGroupNO));
         ps.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, row.Cells["Out_Account_CD"].Value.ToString()));
         ps.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.VarChar, acceptNO));
         System.Data.DataTable detail = new System.Data.DataTable();
         using (PBSDatabase db = new PBSDatabase())
         {
            db.DBOpen(PBSBusiness.GetConnectionString());
            // Only the first matching row is read below; if none matches, the status check stops
            // the cancel.
            db.FillDataTable(detail, ps);
         }

         // 受付済(50)・予約済(60)の振込振替だけが取り消せる
         if (acceptNO == "" || detail.Rows.Count == 0 || (detail.Rows[0]["Status_CD"].ToString() != "50" && detail.Rows[0]["Status_CD"].ToString() != "60"))
         {
            TransferLog.WriteLog(LogLevel.WARN, "ReserveCancel:W0063:\n取消できない取引です。");
            PBSMessageBox.ShowWarning("W0063:\n取消できない取引です。");
            return;
         }
         // The user must first confirm the question and then pass the password form; refusing
         // either returns before any update, log entry or communication.
         if (PBSMessageBox.ShowQuestionYesNo(string.Format("Q0015:\n受付番号'{0}'の振込振替を取り消してよろしいですか？", acceptNO)) == DialogResult.No)
         {
            return;
         }
         using (PBSRightsHolderPasswordForm passwordForm = new PBSRightsHolderPasswordForm())
         {
            if (passwordForm.ShowDialog(this) != DialogResult.OK)
            {
               return;
            }
         }
         // Detail_NO and Detail_Branch_NO identify the row both for the flag update and for the
         // communication target.
         int detailNO = Convert.ToInt32(detail.Rows[0]["Detail_NO"]);
         int detailBranchNO = Convert.ToInt32(detail.Rows[0]["Detail_Branch_NO"]);

         // 取消の対象は、結果グループのうち通信対象にした行
         using (PBSDatabase db = new PBSDatabase())
         {
            db.DBOpen(PBSBusiness.GetConnectionString());
            PBSSQLStatement targetSql = new PBSSQLStatement();
            // The SET expression is evaluated per row, so this one UPDATE flags the chosen row and
            // clears COM_Target on every other row of the group. Example: with rows (1,0), (2,0)
            // and (3,0) and the choice (2,0), only the second row ends with a true COM_Target.
            targetSql.Sql = "UPDATE T_Group_RK_Detail_Transfer SET COM_Target = (Detail_NO = ? AND Detail_Branch_NO = ?) WHERE Result_Group_NO = ?";
            targetSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, detailNO));
            targetSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, detailBranchNO));
            targetSql.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, this.resultGroupNO));
            db.ExecuteSql(targetSql);
         }
         // The operation log is written after the flag update and before communication starts, so
         // it records the request rather than its result.
         PBSBusiness.WriteDeleteOperateLog("振込振替(取引結果)", string.Format("予約取消({0}:{1})", this.resultGroupNO, acceptNO));

         System.Collections.Generic.List<PBS_COMInterface.COMInterfaceTargetAccount> targetAccount = new System.Collections.Generic.List<PBS_COMInterface.COMInterfaceTargetAccount>();
         // The target list holds just the one paying and receiving account pair with its detail
         // keys, and COMInterfaceTarget ties it to this group.
         targetAccount.Add(new PBS_COMInterface.COMInterfaceTargetAccount(row.Cells["Out_Account_CD"].Value.ToString(), row.Cells["In_Account_CD"].Value.ToString(), detailNO, detailBranchNO));
         using (PBS_COMInterface.COMInterface comInterface = new PBS_COMInterface.COMInterface())
         {
            // Start receives this form as its owner; the COMInterface is disposed as soon as Start
            // returns.
            comInterface.Start(PBS_COMInterface.COMInterfaceExecuteType.CancelTransfer, new PBS_COMInterface.COMInterfaceTarget(this.resultGroupNO, targetAccount), this);
         }

         // 取消の結果を表示
         this.DisplayData();
         // After the reload, the view is reset to normal, hiding the bank columns again even if
         // detail view was on.
         this.ChangeGridView(false);
      }
      #endregion

      #region オーバーライドメソッド
      /// <summary>
      /// 表示部分のツールバー（具体的には出力ボタン等）が押された際の処理
      /// </summary>
      /// <param name="sender">イベント発生元オブジェクト</param>
      /// <param name="e"></param>
      protected override void baseFormToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
      {
         try
         {
            this.Cursor = Cursors.WaitCursor;

            switch (e.Button.Name)
            {
               //プリント処理
               case "BUTTON_NAME_PRINT":
                  // The report pool collects memo, group number, header date and time, sort
                  // information, service name and transfer date, and the print dialog form is
                  // given the whole object.
                  PBSReportDataPool report = new PBSReportDataPool();
                  report.ResultMemo = this.resultMemo;

                  report.ResultGroupNO = this.resultGroupNO;

                  //日付・時刻を設定する為の入れ物を作る
                  string sdate = ""; 
                  string stime = "";

                  //日付・時刻を指定用情報を取得する
                  GetReportHeaderDateTime(ref sdate, ref stime, this.resultGroupNO);

                  //帳票に日付・時刻を指定する
                  report.HeaderDate = sdate;
                  report.HeaderTime = stime;

                  // The grid's current SortInformation is handed to the report, the same value
                  // FileOutput passes to file output.
                  report.SortInfo = this.detailDataGridView.SortInformation;

                  report.ServiceName = PBSBusiness.GetServiceName(this.serviceCD);

                  // Only service 7600 prints a transfer date; desDate then needs at least two
                  // characters, the first two becoming the month and the rest the day, so "1231"
                  // gives "12月31日", while a shorter value makes Substring throw.
                  if (this.serviceCD == "7600")
                  {
                      //振替日付を作成
                      report.DESDate = String.Format(
                          "{0}月{1}日",
                          this.desDate.Substring(0, 2),
                          this.desDate.Substring(2));
                  }
                  else
                  {
                      report.DESDate = "";
                  }

                  using (PBSPrintDialogForm dialogForm = new PBSPrintDialogForm(PBSPrintDialogForm.ControlProcessType.TransferDetail, report))
                  {
                     dialogForm.ShowDialog(this);
                  }
                  break;

               //予約取消
               case "BUTTON_NAME_RESERVE_CANCEL":
                  // ReserveCancel makes its own row, status and confirmation checks, so nothing is
                  // checked here.
                  this.ReserveCancel();
                  break;

               //検索
               case "BUTTON_NAME_SEARCH":
                  using (PBSSearchRadioButtonForm searchForm = new PBSSearchRadioButtonForm())
                  {
                     searchForm.DataGridViewControl = this.detailDataGridView;
                     searchForm.ShowDialog(this);
                  }
                  break;

               //詳細表示
               case "BUTTON_NAME_DETAIL":
                  ChangeGridView(true);
                  break;

               //通常表示
               case "BUTTON_NAME_NORMAL":
                  ChangeGridView(false);
                  break;

               //ファイル出力
               case "BUTTON_NAME_OUTPUT_FILE":
                  using (PBSFileOutputForm fileoutputForm = new PBSFileOutputForm(PBSFileOutputForm.ControlProcessType.CSV))
                  {
                     // The handler is attached to this one dialog instance, which is disposed when
                     // the using block ends.
                     fileoutputForm.OnFileOutput += this.FileOutput;
                     fileoutputForm.ShowDialog(this);
                  }
                  break;

               //戻る
               case "BUTTON_NAME_PREVIOUS":
                  // Close ends only this detail form; the group list that opened it as a dialog
                  // gets control back.
                  this.Close();
                  break;

               //メニューへ戻る
               case "BUTTON_NAME_MENU":
                  this.ReturnToMenu();
                  break;
            }
         }
         finally
         {
            // Restoring the cursor in finally returns it to default even when a case above throws.
            this.Cursor = Cursors.Default;
         }
      }

      /// <summary>
      /// 表示終了後の処理
      /// </summary>
      /// <param name="sender">イベント発生元オブジェクト</param>
      /// <param name="e">フォームイベントデータを保持するクラス</param>
      private void TradeResultTransferForm_Shown(object sender, EventArgs e)
      {
         //表示変更処理
         this.ChangeGridView(false);
      }

      /// <summary>
      /// 使用中のリソースをすべてクリーンアップします
      /// </summary>
      /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion
      
      /// <summary>
      /// 出力対象とファイル名を渡されるので、
      /// TransferFileOutputを使用して、ファイルに落とします
      /// </summary>
      private void FileOutput(PBSFileOutputMessageForm.OutPutTargetDiv outPutTarget, string fileName, bool columnNameFlag)
      {
          try
          {
              this.Cursor = Cursors.WaitCursor;

              // 指定された条件でファイルを出力します
              TransferFileOutput fileOutput = new TransferFileOutput(outPutTarget, fileName, columnNameFlag
                  , this.resultGroupNO                      // 取得対象の振込振替結果グループ番号を設定(通常表示はnull)
                  , this.inquiryDIV
                  , this.detailDataGridView.SortInformation
                  , true                                    // 確定銀行フラグは立てる
                  );
              // The finally below restores the cursor even if Execute throws.
              fileOutput.Execute();
          }
          finally
          {
              this.Cursor = Cursors.Default;
          }
      }

      #region Windows フォーム デザイナで生成されたコード

      /// <summary>
      /// デザイナ サポートに必要なメソッドです
      /// </summary>
      private void InitializeComponent()
      {
         this.SuspendLayout();
         // 
         // TradeResultTransferForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
         this.ClientSize = new System.Drawing.Size(784, 563);
         this.FormSizeCanControl = true;
         this.MaximizeBox = true;
         this.Name = "TradeResultTransferForm";
         this.Text = THEDATE_FORMTITLE;
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion
   }
}
