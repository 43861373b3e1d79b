/*
 * Lists every transfer trade-result group with its memo, update time and number of detail rows,
 * and lets the user delete selected groups or open one group's details. The constructor stores an
 * aggregate query in sqlStatement and registers the toolbar items that the click handler switches
 * on. Deleting confirms according to the selection count, then removes each group's manage and
 * detail rows in one transaction, writing an operation log entry per group, and reloads the list.
 * Opening a result passes the current row's group number, Inquiry_DIV, Service_CD, DES_Date and
 * memo into a modal TradeResultTransferForm.
 */
using TorreVan;
using PBS_Message;
using PBS_UIBase;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace PBS_Transfer
{
   /// <summary>
   /// 振込振替(取引結果参照)グループ一覧表示
   /// </summary>
   internal class TradeResultTransferGroupForm : PBSGroupManageBaseForm
    {
      #region 定数
      /// <summary>
      /// 画面に表示するタイトル
      /// </summary>
      private const string GROUP_NAME = "振込振替";
      #endregion

      #region メンバ変数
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
      /// TradeResultTransferGroupFormクラスのデフォルトコンストラクタです
      /// </summary>
      internal TradeResultTransferGroupForm()
      {
         InitializeComponent();
         this.MyClassName = className;
         this.gridStyleFileName = "Transfer_TradeResultTransferGroupForm";

         PBSSQLStatement ps = new PBSSQLStatement();
         // The LEFT JOIN keeps groups that have no detail rows, and Count over the detail column
         // counts only non-null matches, so such a group shows Account_Count 0 rather than 1,
         // while a group with three detail rows shows 3. Every selected manage column is repeated
         // in GROUP BY, as the aggregate requires.
         string sqlSelect =
            "SELECT " +
               "T_Group_RK_Manage_Transfer.Group_NO, " +                       //グループ番号
               "T_Group_RK_Manage_Transfer.Result_Memo, " +                    //メモ
               "T_Group_RK_Manage_Transfer.Update_Datetime, " +                //更新日
               "Count(T_Group_RK_Detail_Transfer.Result_Group_NO) AS Account_Count, " +   //口座数
               "T_Group_RK_Manage_Transfer.Result_Group_NO, " +                //システム取引結果グループ番号
               "T_Group_RK_Manage_Transfer.Service_CD, " +                      //サービス種別
               "T_Group_RK_Manage_Transfer.Inquiry_DIV, " +                    //照会区分
               "T_Group_RK_Manage_Transfer.DES_Date " +                        //振替日
            "FROM " +
               "T_Group_RK_Manage_Transfer " +
               "LEFT JOIN T_Group_RK_Detail_Transfer  ON " +
               "T_Group_RK_Manage_Transfer.Result_Group_NO = T_Group_RK_Detail_Transfer.Result_Group_NO  " +
            "GROUP BY " +
               "T_Group_RK_Manage_Transfer.Group_NO, " +
               "T_Group_RK_Manage_Transfer.Result_Memo, " +
               "T_Group_RK_Manage_Transfer.Update_Datetime, " +
               "T_Group_RK_Manage_Transfer.Result_Group_NO, " +
               "T_Group_RK_Manage_Transfer.Service_CD, " +
               "T_Group_RK_Manage_Transfer.Inquiry_DIV, " +
               "T_Group_RK_Manage_Transfer.DES_Date";

         // There is no WHERE clause or parameter, so every group in the manage table is listed.
         ps.Sql = sqlSelect;

         this.sqlStatement = ps;

         // These button names need matching case labels in baseFormToolBar_ButtonClick; the entry
         // built without arguments has no case there.
         this.itemList.Add(new PBSGroupManageItemCollections("BUTTON_NAME_DELETE", false, true));        //個別取消
         this.itemList.Add(new PBSGroupManageItemCollections());
         this.itemList.Add(new PBSGroupManageItemCollections("BUTTON_NAME_RESULT", false, true));        //取引結果の確認
         this.itemList.Add(new PBSGroupManageItemCollections("BUTTON_NAME_MENU", true, true));         //メニューへ戻る

         //グループ名を表示
         this.GroupNameLabelText = GROUP_NAME;
      }
      #endregion

      #region プライベートメソッド
      /// <summary>
      /// グループの削除を行います。
      /// </summary>
      void GroupDelete()
      {
         //グループの削除可否問い合わせを行い、否定的な回答が返ってきた場合は処理を抜ける
         if (this.groupDataGridView.SelectedRows.Count == 1)
         {
            // A single selection is confirmed by its group number and memo, several by their
            // count, and an empty selection returns silently below.
            if (PBSMessageBox.ShowQuestionYesNo(
                  string.Format(
                  "Q0004:\n'{0} {1}'のグループを削除してよろしいですか？",
                  this.groupDataGridView.SelectedRows[0].Cells["Group_NO"].Value.ToString(),
                  this.groupDataGridView.SelectedRows[0].Cells["Result_Memo"].Value.ToString())
                  ) == System.Windows.Forms.DialogResult.No)
            {
               return;
            }
         }
         else if (this.groupDataGridView.SelectedRows.Count > 1)
         {
            if (PBSMessageBox.ShowQuestionYesNo(
                  string.Format(
                  "Q0005:\nこれら{0}個のグループを削除してよろしいですか？",
                  this.groupDataGridView.SelectedRows.Count)
                  ) == System.Windows.Forms.DialogResult.No)
            {
               return;
            }
         }
         else
         {
            return;
         }
         
         using (PBSDatabase db = new PBSDatabase())
         {
            // The three lists are filled in the same row order, so index cnt refers to the same
            // group in each.
            List<string> targetGroupNo = new List<string>();
            List<int> targetResultGroupNO = new List<int>();
            List<DateTime> targetDateTime = new List<DateTime>(); //ログ用

            db.DBOpen(PBSBusiness.GetConnectionString());
            // All deletions and log writes below share this transaction and become final together
            // at the commit.
            db.BeginTransaction();

            foreach (DataGridViewRow row in this.groupDataGridView.SelectedRows)
            {
               //グループ番号、および個別取引結果グループ番号取得
               targetGroupNo.Add(row.Cells["Group_NO"].Value.ToString());
               // Convert.ToInt32 and Convert.ToDateTime throw on a DBNull cell, so each selected
               // row must carry a Result_Group_NO and an Update_Datetime.
               targetResultGroupNO.Add(Convert.ToInt32(row.Cells["Result_Group_NO"].Value));
               targetDateTime.Add(Convert.ToDateTime(row.Cells["Update_Datetime"].Value));
            }

            PBSSQLStatement deleteSTMNT = new PBSSQLStatement();
            PBSSQLStatement deleteSTMNTDetail = new PBSSQLStatement();

            deleteSTMNT.Sql = "DELETE FROM T_Group_RK_Manage_Transfer WHERE Result_Group_NO = ?";
            // Each statement is built once with a null placeholder; the loop assigns the real
            // group number before every execution.
            deleteSTMNT.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, null));
            deleteSTMNTDetail.Sql = "DELETE FROM T_Group_RK_Detail_Transfer WHERE Result_Group_NO = ?";
            deleteSTMNTDetail.SqlParameterList.Add(new PBSSQLParameter(SQLDbType.Int, null));

            //削除SQLを実行
            for (int cnt = 0; cnt < targetGroupNo.Count; cnt++)
            {
                //両テーブルから、選択されたグループを削除
                deleteSTMNT.SqlParameterList[0].Value = targetResultGroupNO[cnt];
                deleteSTMNTDetail.SqlParameterList[0].Value = targetResultGroupNO[cnt];
                                             
                // The manage row is deleted before its detail rows; both run inside the open
                // transaction, so neither is final until CommitTransaction.
                db.ExecuteSql(deleteSTMNT);
                db.ExecuteSql(deleteSTMNTDetail);

                //操作ログ
                PBSBusiness.WriteOperateLog("振込振替(取引結果)", string.Format("削除({0}:{1:yyyy/MM/dd HH:mm})", targetGroupNo[cnt], targetDateTime[cnt]), db);
            }

            //ログ削除
            PBSBusiness.DeleteOperateLog(db);

            // The commit is reached only after every group and the log cleanup have run; an
            // exception before it skips the commit.
            db.CommitTransaction();
         }
         // The grid is reloaded after the database block has closed, so the list reflects the
         // committed state.
         base.DisplayReload();
      }
      #endregion

      #region オーバーライドメソッド
      /// <summary>
      /// 表示部分のツールバー（具体的には出力ボタン等）が押された際の処理
      /// </summary>
      /// <param name="sender">イベント発生元オブジェクト</param>
      /// <param name="e">イベント情報を保持するクラス</param>
      protected override void baseFormToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
      {
         try
         {
            this.Cursor = Cursors.WaitCursor;

            switch (e.Button.Name)
            {
               //個別取消
               case "BUTTON_NAME_DELETE":
                  this.GroupDelete();
                  break;

               //取引結果の確認
               case "BUTTON_NAME_RESULT":
                  // CurrentRow is read directly, so the grid needs a current row when this button
                  // is pressed; a DBNull DES_Date or memo cell reaches the detail form as an empty
                  // string through ToString. The arguments follow the constructor's order: group
                  // number, Inquiry_DIV, Service_CD, DES_Date, memo.
                  using (TradeResultTransferForm tradeResultTransferForm = new TradeResultTransferForm(
                            Convert.ToInt32(this.groupDataGridView.CurrentRow.Cells["Result_Group_NO"].Value)              //取引結果グループ番号 
                           ,this.groupDataGridView.CurrentRow.Cells["Inquiry_DIV"].Value.ToString()                   //照会区分（当日or前日）
                           ,this.groupDataGridView.CurrentRow.Cells["Service_CD"].Value.ToString()                    //サービスCD
                           ,this.groupDataGridView.CurrentRow.Cells["DES_Date"].Value.ToString()                      //振替日
                           ,this.groupDataGridView.CurrentRow.Cells["Result_Memo"].Value.ToString()))                 //メモ
                   {
                     // The detail form is modal; control returns here only after it closes, and it
                     // is disposed at the end of the using block.
                     tradeResultTransferForm.ShowDialog(this, true);
                  }
                  break;

               case "BUTTON_NAME_MENU":
                  this.ReturnToMenu();
                  break;
            }
         }
         finally
         {
            // Restoring the cursor in finally returns it to default even when deletion or the
            // detail form throws.
            this.Cursor = Cursors.Default;
         }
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

      #region Windows フォーム デザイナで生成されたコード

      /// <summary>
      /// デザイナ サポートに必要なメソッドです
      /// </summary>
      private void InitializeComponent()
      {
         this.SuspendLayout();
         // 
         // TradeResultTransferGroupForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
         this.ClientSize = new System.Drawing.Size(784, 563);
         this.FormSizeCanControl = true;
         this.MaximizeBox = true;
         this.Name = "TradeResultTransferGroupForm";
         this.Text = "取引結果の確認(振込振替)";
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion
    }
}
