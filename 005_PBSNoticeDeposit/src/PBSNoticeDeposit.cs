/*
 * Host entry point through IPBSApplication. Start opens the notice deposit group list as a modal
 * dialog over the given owner and disposes it when it closes.
 */
using System.Windows.Forms;
using System.Windows;
using PBS_ApplicationIF;

namespace PBS_NoticeDeposit
{
    public class PBSNoticeDeposit : IPBSApplication
    {
        /// <summary>
        /// 開始メソッド
        /// </summary>
        /// <param name="owner">親フォーム</param>
        public void Start(Form owner)
        {
            //「通知入金グループフォーム」を表示します。
            using (NoticeDepositGroupForm form = new NoticeDepositGroupForm())
            {
                form.ShowDialog(owner, true);
            }
        }
    }
}
