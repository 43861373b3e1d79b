using System.Windows.Forms;

namespace PBS_UIControl
{
    /// <summary>
    /// PBS共通のラジオボタンです。
    /// </summary>
    public class PBSRadioButton : RadioButton
    {
    }
}
