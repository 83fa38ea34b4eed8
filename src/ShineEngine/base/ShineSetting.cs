namespace ShineEngine
{
	/// <summary>
	/// 引擎设置
	/// </summary>
	public class ShineSetting
	{
		/// <summary>
		/// 是否正式版
		/// </summary>
		public static bool isRelease=false;

		/// <summary>
		/// 报错时是否抛出异常(Ctrl.throwError)
		/// </summary>
		public static bool needError=true;

		/// <summary>
		/// 是否输出调试日志(Ctrl.debugLog)
		/// </summary>
		public static bool needDebugLog=true;

		/// <summary>
		/// 是否把日志发到服务器
		/// </summary>
		public static bool needLogSendServer=false;

		/// <summary>
		/// 是否使用延迟热更
		/// </summary>
		public static bool useDelayHotfix=false;

		/// <summary>
		/// 本地加载时是否不用资源包
		/// </summary>
		public static bool localLoadWithOutBundle=true;

		/// <summary>
		/// 设计分辨率宽
		/// </summary>
		public static float useResolutionWidth=1920f;

		/// <summary>
		/// 设计分辨率高
		/// </summary>
		public static float useResolutionHeight=1080f;

		/// <summary>
		/// 安全区左侧偏移(像素)
		/// </summary>
		public static float areaLeftOffest=0f;

		/// <summary>
		/// 安全区右侧偏移(像素)
		/// </summary>
		public static float areaRightOffest=0f;
	}
}
