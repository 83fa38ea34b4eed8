namespace ShineEngine
{
	/// <summary>
	/// 引擎全局路径与版本
	/// </summary>
	public class ShineGlobal
	{
		/// <summary>
		/// 本地资源目录(相对数据目录)
		/// </summary>
		public static string sourcePath="/source";

		/// <summary>
		/// cdn资源目录(启动时按cdn地址填入)
		/// </summary>
		public static string cdnSourcePath="";

		/// <summary>
		/// 配置结构版本(config.bin开头的int要与之相同)
		/// </summary>
		public static int configVersion=1;
	}
}
