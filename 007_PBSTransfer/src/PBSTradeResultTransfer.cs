/*
 * Two entry points, each opening a modal form over the caller's owner and disposing it on return:
 * one for the trade-result group list, one for transfer group management.
 */
using PBS_ApplicationIF;
using PBS_UIBase;
using System.Windows.Forms;

namespace PBS_Transfer
{
   public class PBSTradeResultTransfer : IPBSApplication
   {
      public void Start(Form owner)
      {
         using (TradeResultTransferGroupForm form = new TradeResultTransferGroupForm())
         {
            form.ShowDialog(owner, true);
         }
      }
   }

   public class PBSTransfer:IPBSApplication
   {
      public void Start(Form owner)
      {
         using (TransferGroupManageForm form = new TransferGroupManageForm())
         {
            form.ShowDialog(owner, true);
         }
      }

   }
}
