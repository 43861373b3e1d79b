using System.Windows.Forms;

namespace PBS_ApplicationIF
{
    /// <summary>
    /// メニュー（PBSANSER）から起動される業務アプリケーションのインターフェースです。
    /// </summary>
    public interface IPBSApplication
    {
        /// <summary>
        /// 業務アプリケーションの最初の画面を表示し、閉じられるまで戻りません。
        /// </summary>
        /// <param name="owner">オーナーフォーム（メニュー画面）</param>
        void Start(Form owner);
    }
}
