using System.Windows.Forms;

namespace PBS_UIControl
{
    /// <summary>
    /// PBS共通のコンボボックスです。
    /// </summary>
    public class PBSComboBox : ComboBox
    {
    }
}
