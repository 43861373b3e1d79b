/*
 * Exposes the tool through IPBSApplication: Start shows the trade account setting form as a modal
 * dialog over the owner, returns once it closes, and disposes it through the using block.
 */
using System.Windows.Forms;
using PBS_UIBase;
using PBS_UIControl;
using PBS_Message;
using PBS_ApplicationIF;

namespace PBS_EachCOM
{
    /// <summary>
    /// 各行COM通信ツールのインターフェース
    /// </summary>
    public class EachCOM : IPBSApplication
    {
        /// <summary>
        /// 取引口座情報ツール設定フォームをShowDialog表示し、閉じるとCallerに制御を返します。
        /// </summary>
        /// <param name="owner">オーナーフォーム</param>
        public void Start(Form owner)
        {
            using (TradeAccountSettingForm TradeAccountSetting = new TradeAccountSettingForm())
            {
                TradeAccountSetting.ShowDialog(owner);
            }
        }
    }
}
