/*
 * Two IPBSApplication entry points: one opens the payment group list and the other the
 * payment-result group list. Each shows its form as a modal dialog owned by the caller's form and
 * disposes it when it closes.
 */
using System.Windows.Forms;
using PBS_ApplicationIF;

namespace PBS_NoticePaid
{
    // 通知預金の支払
    public class PBSNoticePaid : IPBSApplication
    {
        /// <summary>アプリケーション開始</summary>
        /// <param name="owner">親ﾌｫｰﾑ</param>
        public void Start(Form owner)
        {
            using (var form = new NoticePaidGroupForm())
            {
                form.ShowDialog(owner, true);
            }
        }
    }

    // 通知預金の支払結果
    public class PBSTradeResultNoticePaid : IPBSApplication
    {
        /// <summary>アプリケーション開始</summary>
        /// <param name="owner">親ﾌｫｰﾑ</param>
        public void Start(Form owner)
        {
            using (var form = new TradeResultNoticePaidGroupForm())
            {
                form.ShowDialog(owner, true);
            }
        }
    }

}
