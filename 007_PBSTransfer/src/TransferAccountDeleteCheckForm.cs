using System;
using System.Windows.Forms;
using PBS_UIBase;

namespace PBS_Transfer
{
	/// <summary>
	/// 入金口座名削除チェック画面を実装するクラス
	/// </summary>
	internal partial class TransferAccountDeleteCheckForm : PBSApplicationBaseForm
	{
		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		internal TransferAccountDeleteCheckForm()
		{
			InitializeComponent();
		}

		#endregion

		#region フィールド

		/// <summary>押下されたボタンの内容</summary>
		TransferAccountDeleteCheckForm.ButtonContent buttonResult;

		#endregion

		#region プロパティ

		/// <summary>押下されたボタンの種類</summary>
		internal TransferAccountDeleteCheckForm.ButtonContent ButtonResult
		{
			// Stays Save, the enum's zero value, until a button handler runs; closing the window
			// any other way leaves it Save, so it reads the same as the save button.
			get { return this.buttonResult; }
		}

		/// <summary>
		/// 押下されたボタンの内容を決める列挙型
		/// </summary>
		internal enum ButtonContent
		{
			/// <summary>入金口座名削除を行いません。</summary>
			Save = 0,
			/// <summary>入金口座名削除をし、入金口座名を保存します。</summary>
			DeleteSave = 1,
			/// <summary>キャンセルボタン</summary>
			Cancel = 2
		}

		#endregion // プロパティ

		#region 内部メソッド


		/// <summary>
		/// 「このまま保存する」ボタン押下時の処理を実装しています。
		/// </summary>
		/// <param name="sender">送信元インスタンス</param>
		/// <param name="e">イベントデータ</param>
		private void saveButton_Click(object sender, EventArgs e)
		{
			//入金口座削除を行わない
			this.buttonResult = ButtonContent.Save;
			// The result is set before Close so that ButtonResult already holds it when the caller
			// reads it after the dialog closes.
			this.Close();
		}

		/// <summary>
		/// 「入金口座名を削除し保存する」ボタン押下時の処理を実装しています。
		/// </summary>
		/// <param name="sender">送信元インスタンス</param>
		/// <param name="e">イベントデータ</param>
		private void deleteSaveButton_Click(object sender, EventArgs e)
		{
			//入金口座削除をし、入金口座名を保存する
			this.buttonResult = ButtonContent.DeleteSave;
			// Set before Close, as in saveButton_Click.
			this.Close();
		}

		/// <summary>
		/// 「キャンセル」ボタン押下時の処理を実装しています。
		/// </summary>
		/// <param name="sender">送信元インスタンス</param>
		/// <param name="e">イベントデータ</param>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			//キャンセル
			this.buttonResult = ButtonContent.Cancel;
			// Set before Close, as in saveButton_Click.
			this.Close();
		}
		#endregion
	}
}
