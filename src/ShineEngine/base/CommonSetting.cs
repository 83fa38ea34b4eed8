namespace ShineEngine
{
	/// <summary>
	/// 通用设置
	/// </summary>
	public class CommonSetting
	{
		/// <summary>
		/// 语言类型(1:中文)
		/// </summary>
		public static int languageType=1;

		/// <summary>
		/// 是否客户端驱动逻辑
		/// </summary>
		public static bool isClientDriveLogic=true;

		/// <summary>
		/// 是否使用离线游戏
		/// </summary>
		public static bool useOfflineGame=true;

		/// <summary>
		/// 配置文件是否压缩(zlib)
		/// </summary>
		public static bool configNeedCompress=false;
	}
}
