using System;

namespace TorreVan
{
	/// <summary>
	/// 照会残高データを扱うクラスです。
	/// </summary>
	public class PBSBalanceData
	{
		#region フィールド

		/// <summary>
		/// 口座ID
		/// </summary>
		private int accountID;

		/// <summary>
		/// 照会区分
		/// </summary>
		private string inquiryDIV;

		#endregion

		#region プロパティ

		/// <summary>
		/// 口座ID
		/// </summary>
		public int AccountID
		{
			get
			{
				return this.accountID;
			}
			set
			{
				this.accountID = value;
			}
		}

		/// <summary>
		/// 照会区分
		/// </summary>
		public string InquiryDIV
		{
			get
			{
				return this.inquiryDIV;
			}
			set
			{
				this.inquiryDIV = value;
			}
		}

		/// <summary>
		/// 残高照会日付
		/// </summary>
		public DateTime? BalanceREQDatetime
		{
			get
			{
				// Null means no request date has been set.
				return this.balanceREQDatetime;
			}
			set
			{
				this.balanceREQDatetime = value;
			}
		}

		/// <summary>
		/// 残高金額
		/// </summary>
		public long? Balance
		{
			get
			{
				// Null means no balance has been set, which is different from a balance of zero.
				return this.balance;
			}
			set
			{
				this.balance = value;
			}
		}

		/// <summary>
		/// 残高区分
		/// </summary>
		public string BalanceDIV
		{
			get
			{
				// The division codes start as empty strings, not null.
				return this.balanceDIV;
			}
			set
			{
				this.balanceDIV = value;
			}
		}

		/// <summary>
		/// 入金金額
		/// </summary>
		public long? PaidBalance
		{
			get
			{
				// Null until set, like the other amounts.
				return this.paidBalance;
			}
			set
			{
				this.paidBalance = value;
			}
		}

		/// <summary>
		/// 出金区分
		/// </summary>
		public string DrawMoneyDIV
		{
			get
			{
				return this.drawMoneyDIV;
			}
			set
			{
				this.drawMoneyDIV = value;
			}
		}

		/// <summary>
		/// 出金金額
		/// </summary>
		public long? DrawMoney
		{
			get
			{
				// Null until set. The setter stores any value, including a negative one.
				return this.drawMoney;
			}
			set
			{
				this.drawMoney = value;
			}
		}
		
		/// <summary>
		/// 残高照会日付
		/// </summary>
		private DateTime? balanceREQDatetime = null;

		/// <summary>
		/// 残高金額
		/// </summary>
		private long? balance = null;

		/// <summary>
		/// 残高区分
		/// </summary>
		private string balanceDIV = "";

		/// <summary>
		/// 入金金額
		/// </summary>
		private long? paidBalance = null;

		/// <summary>
		/// 出金区分
		/// </summary>
		private string drawMoneyDIV = "";

		/// <summary>
		/// 出金金額
		/// </summary>
		private long? drawMoney = null;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="accountIDValue">口座ID</param>
		///	<param name="inquiryDIVValue">照会区分</param>
		public PBSBalanceData(int accountIDValue,string inquiryDIVValue)
		{
			//初期化
			this.accountID = accountIDValue;
			// Only the account ID and inquiry division are set here. The date and amounts stay
			// null and the other division codes stay empty.
			this.inquiryDIV = inquiryDIVValue;
		}

		#endregion
	}
}
