using System.Windows.Forms;

namespace PBS_UIControl
{
    /// <summary>
    /// PBS共通のパネルです。
    /// </summary>
    public class PBSPanel : Panel
    {
    }
}
