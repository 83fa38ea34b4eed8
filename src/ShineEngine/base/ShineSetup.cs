namespace ShineEngine
{
	/// <summary>
	/// 引擎启动与退出
	/// </summary>
	public class ShineSetup
	{
		/// <summary>
		/// 出错退出(输出原因并退出程序)
		/// </summary>
		public static void exit(string reason)
		{
			Ctrl.errorLog("退出:",reason);
			UnityEngine.Application.Quit();
		}
	}
}
