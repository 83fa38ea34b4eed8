/// <summary>
/// 带编号的活动标识
/// </summary>
public static class ActivitySEnum
{
	/// <summary>
	/// 一个活动的标识, type为活动id
	/// </summary>
	public sealed class ActivitySEnumType
	{
		/// <summary>
		/// 活动422
		/// </summary>
		public static readonly ActivitySEnumType Activity422=new ActivitySEnumType(422);
		
		/// <summary>
		/// 活动id
		/// </summary>
		public readonly int type;
		
		private ActivitySEnumType(int type)
		{
			this.type=type;
		}
	}
}
