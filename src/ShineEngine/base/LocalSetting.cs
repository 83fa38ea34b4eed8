namespace ShineEngine
{
	/// <summary>
	/// 本地地址设置(由启动设置填入,未填为空串)
	/// </summary>
	public class LocalSetting
	{
		/// <summary>
		/// cdn地址
		/// </summary>
		public static string cdnURL="";

		/// <summary>
		/// 登录http地址
		/// </summary>
		public static string loginHttpURL="";

		/// <summary>
		/// GM邮件(反馈)http地址
		/// </summary>
		public static string gmMailHttpURL="";
	}
}
