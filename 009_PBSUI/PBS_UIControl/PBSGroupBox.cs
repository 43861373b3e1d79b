using System.Windows.Forms;

namespace PBS_UIControl
{
    /// <summary>
    /// PBS共通のグループボックスです。
    /// </summary>
    public class PBSGroupBox : GroupBox
    {
    }
}
