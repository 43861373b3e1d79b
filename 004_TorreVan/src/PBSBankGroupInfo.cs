using System.Collections.Generic;

namespace TorreVan
{
	/// <summary>
	/// GroupID starts at -1 until it is assigned. BankCDList stays null until a list is set.
	/// </summary>
	public class PBSBankGroupInfo
	{
		#region フィールド

		/// <summary>
		/// 支店群ID
		/// </summary>
		private short groupID = -1;

		/// <summary>
		/// 銀行リスト
		/// </summary>
		private List<string> bankCDList;

		#endregion

		#region プロパティ

		/// <summary>
		/// 支店群ID
		/// </summary>
		public short GroupID
		{
			set
			{
				this.groupID = value;
			}
			get
			{
				return this.groupID;
			}
		}

		/// <summary>
		/// 銀行CDリスト
		/// </summary>
		public List<string> BankCDList
		{
			set
			{
				// The caller's list reference is stored, so later changes to that list show
				// through here.
				this.bankCDList = value;
			}
			get
			{
				return this.bankCDList;
			}
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PBSBankGroupInfo()
		{
			// 未使用
		}

		#endregion
	}
}
