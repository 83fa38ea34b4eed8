namespace ShineEngine
{
	/// <summary>
	/// 基础设置(开关,调试项,本地保存键)
	/// </summary>
	public class BaseSetting
	{
		/// <summary>
		/// 界面实际宽(按设计分辨率适配后)
		/// </summary>
		public static int Real_Width=1920;

		/// <summary>
		/// 界面实际高(按设计分辨率适配后)
		/// </summary>
		public static int Real_Height=1080;

		/// <summary>
		/// 是否开启新手引导
		/// </summary>
		public static bool needNewHand=true;

		/// <summary>
		/// 是否自动打主线关(调试)
		/// </summary>
		public static bool useAutoPlayMainLevel=false;

		/// <summary>
		/// 自动打主线关的间隔(毫秒)
		/// </summary>
		public static int useAutoPlayMainLevelInterval=1000;

		/// <summary>
		/// 是否自动做主线任务(调试)
		/// </summary>
		public static bool useAutoMainTask=false;

		/// <summary>
		/// 是否打印牌面(调试)
		/// </summary>
		public static bool needPrintCard=false;

		/// <summary>
		/// 编辑器下是否使用自定义ID登录
		/// </summary>
		public static bool useEditorDefineID=false;

		/// <summary>
		/// 是否正在热更
		/// </summary>
		public static bool isHotfixIng=false;

		/// <summary>
		/// 隐藏局内界面的状态(0:显示,1,2:隐藏档位)
		/// </summary>
		public static int HideAllInner=0;

		/// <summary>
		/// 是否开启临界型关卡算法
		/// </summary>
		public static bool openAlmostTypeFunc=true;

		/// <summary>
		/// 洗牌时是否移除手牌
		/// </summary>
		public static bool IsRemoveHandFromShuffle=false;

		/// <summary>
		/// DIY引导完成需要的步数
		/// </summary>
		public static int MaxDIYGuideStep=2;

		/// <summary>
		/// 本地保存键:新城镇开启
		/// </summary>
		public const int NewTownKey=990001;

		/// <summary>
		/// 本地保存键:新城镇开启2
		/// </summary>
		public const int NewTownKey2=990002;

		/// <summary>
		/// 本地保存键:双分支引导
		/// </summary>
		public const int DoubleBranchKey=990003;

		/// <summary>
		/// 本地保存键:DIY引导
		/// </summary>
		public const int DIYKey=990004;

		/// <summary>
		/// 本地保存键:多核开启引导
		/// </summary>
		public const int AddOpenMulitCoreKey=990005;

		/// <summary>
		/// 本地保存键:LTE引导(加一个)
		/// </summary>
		public const int AddLTEKey=990006;

		/// <summary>
		/// 本地保存键:LTE引导(加满)
		/// </summary>
		public const int AddLTEMaxKey=990007;
	}
}
