using System.Windows.Forms;

namespace PBS_UIControl
{
    /// <summary>
    /// PBS共通のラベルです。
    /// </summary>
    public class PBSLabel : Label
    {
    }
}
