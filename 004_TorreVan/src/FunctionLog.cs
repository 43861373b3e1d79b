namespace TorreVan
{
	/// <summary>
	/// 関数 ログ出力
	/// </summary>
	internal static class FunctionLog
	{
		/// <summary>
		/// ログオブジェクト
		/// </summary>
		private static PBSLog log = PBSBusiness.GetLogObject(new System.Diagnostics.StackFrame(true).GetMethod().ReflectedType.Assembly.GetName().Name);

		/// <summary>
		/// ログを書き込みます。
		/// </summary>
		/// <param name="logLevel">ログレベル</param>
		/// <param name="content">書き込む内容</param>
		internal static void WriteLog(LogLevel logLevel, string content)
		{
			// Writes through the log object that was created once, named after this class's
			// assembly, when the class was first used.
			log.WriteLog(logLevel, content);
		}
	}
}
