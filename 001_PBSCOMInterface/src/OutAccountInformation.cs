/*
 * Holds one queued item's withdrawing-account settings: its ComType, which decides whether
 * InterfaceCommunication opens an HU ("0") or SPC ("1") link, plus four passwords with their kind
 * fields.
 */
using System.Text;
using COMIF;

namespace PBS_COMInterface
{
    /// <summary>
    /// 出金者情報
    /// </summary>
    internal class OutAccountInformation : AccountInformation
    {
        private int methodDIV;
        private string customerNO = "";
        private string inquiryPassword = "";
        private string transferPassword = "";
        /// <summary>
        /// cancelPasswordDIV and accessNO start as null, while the other strings start empty.
        /// </summary>
        private string cancelPasswordDIV;
        private string cancelPassword = "";
        private string approvalPasswordDIV = "";
        private string approvalPassword = "";
        /// <summary>
        /// Read by InterfaceCommunication.Start: "0" selects an HU link, "1" an SPC link, and any
        /// other value stops the item with an error log.
        /// </summary>
        private string comType = "";
        private int connectionDIV;
        private string accessNO;

        internal int MethodDIV
        {
            get { return methodDIV; }
            set { methodDIV = value; }
        }

        internal string CustomerNO
        {
            get { return customerNO; }
            set { customerNO = value; }
        }

        internal string InquiryPassword
        {
            get { return inquiryPassword; }
            set { inquiryPassword = value; }
        }

        internal string TransferPassword
        {
            get { return transferPassword; }
            set { transferPassword = value; }
        }

        internal string CancelPasswordDIV
        {
            get { return cancelPasswordDIV; }
            set { cancelPasswordDIV = value; }
        }

        internal string CancelPassword
        {
            get { return cancelPassword; }
            set { cancelPassword = value; }
        }

        internal string ApprovalPasswordDIV
        {
            get { return approvalPasswordDIV; }
            set { approvalPasswordDIV = value; }
        }

        internal string ApprovalPassword
        {
            get { return approvalPassword; }
            set { approvalPassword = value; }
        }

        internal string ComType
        {
            get { return comType; }
            set { comType = value; }
        }

        internal int ConnectionDIV
        {
            get { return connectionDIV; }
            set { connectionDIV = value; }
        }

        internal string AccessNO
        {
            get { return accessNO; }
            set { accessNO = value; }
        }

        /// <summary>
        /// Appends comma-separated Name=value pairs to the base class text. The four password
        /// values are left out; only their DIV fields appear. A null field prints as empty, so an
        /// AccessNO that was never set ends the string with ",AccessNO=".
        /// </summary>
        public string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(base.ToString());
            sb.AppendFormat(",MethodDIV={0}", this.methodDIV);
            sb.AppendFormat(",CustomerNO={0}", this.customerNO);
            sb.AppendFormat(",CancelPasswordDIV={0}", this.cancelPasswordDIV);
            sb.AppendFormat(",ApprovalPasswordDIV={0}", this.approvalPasswordDIV);
            sb.AppendFormat(",ComType={0}", this.comType);
            sb.AppendFormat(",ConnectionDIV={0}", this.connectionDIV);
            sb.AppendFormat(",AccessNO={0}", this.accessNO);
            return sb.ToString();
        }

    }
}
