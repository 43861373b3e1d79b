namespace TorreVan
{
	/// <summary>
	/// 手数料設定情報クラスです。
	/// </summary>
	public class PBSChargeFeeInfo
	{
		/// <summary>
		/// 基準金額
		/// </summary>
		private long baseMoney = -1;

		/// <summary>
		/// 手数料
		/// </summary>
		private long chargeFee = -1;

		/// <summary>
		/// 基準金額プロパティ
		/// </summary>
		public long BaseMoney
		{
			// BaseMoney and ChargeFee both start at -1, which is what an entry that was never set
			// returns.
			get
			{
				return this.baseMoney;
			}
			set
			{
				this.baseMoney = value;
			}
		}

		/// <summary>
		/// 手数料プロパティ
		/// </summary>
		public long ChargeFee
		{
			get
			{
				return this.chargeFee;
			}
			set
			{
				this.chargeFee = value;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PBSChargeFeeInfo()
		{
			// 不使用
		}
	}
}
