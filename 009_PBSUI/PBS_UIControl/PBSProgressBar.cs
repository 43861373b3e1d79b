using System.Windows.Forms;

namespace PBS_UIControl
{
    /// <summary>
    /// PBS共通のプログレスバーです。
    /// </summary>
    public class PBSProgressBar : ProgressBar
    {
    }
}
