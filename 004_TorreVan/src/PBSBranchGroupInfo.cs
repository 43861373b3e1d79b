namespace TorreVan
{
	/// <summary>
	/// Bank and From/To branch codes default to empty strings. TekiyouFlg and TekiyouYMD default to
	/// 0.
	/// </summary>
	public class PBSBranchGroupInfo
	{
		#region フィールド

		/// <summary>
		/// 銀行
		/// </summary>
		private string bankCode = "";

		/// <summary>
		/// From支店
		/// </summary>
		private string fromBranchCode = "";

		/// <summary>
		/// To支店
		/// </summary>
		private string toBranchCode = "";

		/// <summary>
		/// 適用フラグ
		/// </summary>
		private short tekiyouFlg;

		/// <summary>
		/// 適用開始年月日
		/// </summary>
		private long tekiyouYMD;

		#endregion

		#region プロパティ

		/// <summary>
		/// 銀行
		/// </summary>
		public string BankCode
		{
			set
			{
				this.bankCode = value;
			}
			get
			{
				return this.bankCode;
			}
		}

		/// <summary>
		/// From支店
		/// </summary>
		public string FromBranchCode
		{
			set
			{
				this.fromBranchCode = value;
			}
			get
			{
				return this.fromBranchCode;
			}
		}

		/// <summary>
		/// To支店
		/// </summary>
		public string ToBranchCode
		{
			set
			{
				this.toBranchCode = value;
			}
			get
			{
				return this.toBranchCode;
			}
		}

		/// <summary>
		/// 適用フラグ
		/// </summary>
		public short TekiyouFlg
		{
			set
			{
				// Stored as given. No range of values is enforced.
				this.tekiyouFlg = value;
			}
			get
			{
				return this.tekiyouFlg;
			}
		}

		/// <summary>
		/// 適用開始年月日
		/// </summary>
		public long TekiyouYMD
		{
			set
			{
				// Stored as a plain long, with no date format check on the value.
				this.tekiyouYMD = value;
			}
			get
			{
				return this.tekiyouYMD;
			}
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public PBSBranchGroupInfo()
		{
			// 未使用
		}

		#endregion
	}
}
