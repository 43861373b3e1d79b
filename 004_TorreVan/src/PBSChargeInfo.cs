/*
 * Holds one bank's charge settings: a minimum charge, a calculation type, and three lists of
 * base-amount and fee pairs, told apart by the suffixes _dd, _dt and _t. Numeric fields start at
 * -1 and the lists at null until set. GetCopy builds a separate copy whose fee entries are new
 * PBSChargeFeeInfo objects, so editing the copy leaves this instance untouched.
 */
using System.Collections.Generic;

namespace TorreVan
{
	/// <summary>
	/// 手数料設定情報
	/// </summary>
	public class PBSChargeInfo
	{
		/// <summary>
		/// 銀行コード
		/// </summary>
		private string bankCode = "";

		/// <summary>
		/// 最低手数料
		/// </summary>
		private long minimumCharge = -1;

		/// <summary>
		/// 計算区分
		/// </summary>
		private short calcType = -1;

		/// <summary>
		/// 手数料設定一覧(当行⇔他行)
		/// </summary>
		private List<PBSChargeFeeInfo> chargeFeeInfoList_dd;

		/// <summary>
		/// 手数料設定一覧(当行⇔当行)
		/// </summary>
		private List<PBSChargeFeeInfo> chargeFeeInfoList_dt;

		/// <summary>
		/// 手数料設定一覧(当行⇔一般)
		/// </summary>
		private List<PBSChargeFeeInfo> chargeFeeInfoList_t;

		/// <summary>
		/// 銀行コードプロパティ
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
		/// 最低手数料プロパティ
		/// </summary>
		public long MinimumCharge
		{
			set
			{
				this.minimumCharge = value;
			}
			get
			{
				return this.minimumCharge;
			}
		}

		/// <summary>
		/// 計算区分プロパティ
		/// </summary>
		public short CalcType
		{
			set
			{
				this.calcType = value;
			}
			get
			{
				return this.calcType;
			}
		}

		/// <summary>
		/// 手数料設定一覧(当行⇔他行)プロパティ
		/// </summary>
		public List<PBSChargeFeeInfo> ChargeFeeInfoList_dd
		{
			// The setter stores the caller's list reference, so later changes to that list show
			// here; GetCopy gives a detached copy.
			set
			{
				this.chargeFeeInfoList_dd = value;
			}
			get
			{
				return this.chargeFeeInfoList_dd;
			}
		}

		/// <summary>
		/// 手数料設定一覧(当行⇔当行)プロパティ
		/// </summary>
		public List<PBSChargeFeeInfo> ChargeFeeInfoList_dt
		{
			set
			{
				this.chargeFeeInfoList_dt = value;
			}
			get
			{
				return this.chargeFeeInfoList_dt;
			}
		}
		/// <summary>
		/// 手数料設定一覧(当行⇔一般)プロパティ
		/// </summary>
		public List<PBSChargeFeeInfo> ChargeFeeInfoList_t
		{
			set
			{
				this.chargeFeeInfoList_t = value;
			}
			get
			{
				return this.chargeFeeInfoList_t;
			}
		}

		/// <summary>
		/// 自インスタンスのコピーを戻す
		/// </summary>
		/// <returns>自インスタンスのディープコピー</returns>
		public PBSChargeInfo GetCopy()
		{
			// The copy needs each of the three lists to hold at least five entries. A shorter list
			// throws ArgumentOutOfRangeException, an unset one throws NullReferenceException, and
			// entries past the fifth are not copied.
			PBSChargeInfo copyItem = new PBSChargeInfo();
			PBSChargeFeeInfo[] chargeFeeInfo = new PBSChargeFeeInfo[5] { 
					new PBSChargeFeeInfo(), new PBSChargeFeeInfo(), new PBSChargeFeeInfo(), new PBSChargeFeeInfo(), new PBSChargeFeeInfo()
			};

			copyItem.ChargeFeeInfoList_dd = new List<PBSChargeFeeInfo>();
			// Only the two values are copied into fresh objects; reusing the source objects would
			// make the copy share state with this instance.
			chargeFeeInfo[0].BaseMoney = chargeFeeInfoList_dd[0].BaseMoney;
			chargeFeeInfo[1].BaseMoney = chargeFeeInfoList_dd[1].BaseMoney;
			chargeFeeInfo[2].BaseMoney = chargeFeeInfoList_dd[2].BaseMoney;
			chargeFeeInfo[3].BaseMoney = chargeFeeInfoList_dd[3].BaseMoney;
			chargeFeeInfo[4].BaseMoney = chargeFeeInfoList_dd[4].BaseMoney;
			chargeFeeInfo[0].ChargeFee = chargeFeeInfoList_dd[0].ChargeFee;
			chargeFeeInfo[1].ChargeFee = chargeFeeInfoList_dd[1].ChargeFee;
			chargeFeeInfo[2].ChargeFee = chargeFeeInfoList_dd[2].ChargeFee;
			chargeFeeInfo[3].ChargeFee = chargeFeeInfoList_dd[3].ChargeFee;
			chargeFeeInfo[4].ChargeFee = chargeFeeInfoList_dd[4].ChargeFee;

			// AddRange adds the array's object references, so this array must not be filled again
			// for the next list.
			copyItem.ChargeFeeInfoList_dd.AddRange(chargeFeeInfo);

			// A new array of new objects for each list keeps the three copied lists from sharing
			// entries.
			chargeFeeInfo = new PBSChargeFeeInfo[5] {
					new PBSChargeFeeInfo(), new PBSChargeFeeInfo(), new PBSChargeFeeInfo(), new PBSChargeFeeInfo(), new PBSChargeFeeInfo()
			};

			copyItem.ChargeFeeInfoList_dt = new List<PBSChargeFeeInfo>();
			chargeFeeInfo[0].BaseMoney = chargeFeeInfoList_dt[0].BaseMoney;
			chargeFeeInfo[1].BaseMoney = chargeFeeInfoList_dt[1].BaseMoney;
			chargeFeeInfo[2].BaseMoney = chargeFeeInfoList_dt[2].BaseMoney;
			chargeFeeInfo[3].BaseMoney = chargeFeeInfoList_dt[3].BaseMoney;
			chargeFeeInfo[4].BaseMoney = chargeFeeInfoList_dt[4].BaseMoney;
			chargeFeeInfo[0].ChargeFee = chargeFeeInfoList_dt[0].ChargeFee;
			chargeFeeInfo[1].ChargeFee = chargeFeeInfoList_dt[1].ChargeFee;
			chargeFeeInfo[2].ChargeFee = chargeFeeInfoList_dt[2].ChargeFee;
			chargeFeeInfo[3].ChargeFee = chargeFeeInfoList_dt[3].ChargeFee;
			chargeFeeInfo[4].ChargeFee = chargeFeeInfoList_dt[4].ChargeFee;

			copyItem.ChargeFeeInfoList_dt.AddRange(chargeFeeInfo);

			chargeFeeInfo = new PBSChargeFeeInfo[5] {
					new PBSChargeFeeInfo(), new PBSChargeFeeInfo(), new PBSChargeFeeInfo(), new PBSChargeFeeInfo(), new PBSChargeFeeInfo()
			};

			copyItem.ChargeFeeInfoList_t = new List<PBSChargeFeeInfo>();
			// If the source _t list holds five pairs, the copy gets five new objects with the same
			// BaseMoney and ChargeFee values in the same order, index 0 to 4.
			chargeFeeInfo[0].BaseMoney = chargeFeeInfoList_t[0].BaseMoney;
			chargeFeeInfo[1].BaseMoney = chargeFeeInfoList_t[1].BaseMoney;
			chargeFeeInfo[2].BaseMoney = chargeFeeInfoList_t[2].BaseMoney;
			chargeFeeInfo[3].BaseMoney = chargeFeeInfoList_t[3].BaseMoney;
			chargeFeeInfo[4].BaseMoney = chargeFeeInfoList_t[4].BaseMoney;
			chargeFeeInfo[0].ChargeFee = chargeFeeInfoList_t[0].ChargeFee;
			chargeFeeInfo[1].ChargeFee = chargeFeeInfoList_t[1].ChargeFee;
			chargeFeeInfo[2].ChargeFee = chargeFeeInfoList_t[2].ChargeFee;
			chargeFeeInfo[3].ChargeFee = chargeFeeInfoList_t[3].ChargeFee;
			chargeFeeInfo[4].ChargeFee = chargeFeeInfoList_t[4].ChargeFee;

			copyItem.ChargeFeeInfoList_t.AddRange(chargeFeeInfo);
			// BankCode is a string, so sharing its reference is enough; the scalar fields go
			// through setters that store the values unchanged.
			copyItem.BankCode = this.BankCode;
			copyItem.CalcType = this.CalcType;
			copyItem.MinimumCharge = this.MinimumCharge;

			// The returned object has three lists of exactly five entries each, however long the
			// source lists were beyond five.
			return copyItem;
		}
	}
}
