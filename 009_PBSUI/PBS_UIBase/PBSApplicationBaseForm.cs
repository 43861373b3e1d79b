namespace PBS_UIBase
{
    /// <summary>
    /// 業務アプリケーションの画面（ツールバーを持たない画面）の基底フォームです。
    /// </summary>
    public class PBSApplicationBaseForm : PBSBaseForm
    {
    }
}
