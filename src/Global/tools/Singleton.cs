/// <summary>
/// 单例基类: 第一次取Instance时创建T的唯一实例, 之后所有调用方共用它
/// </summary>
public class Singleton<T> where T : class, new()
{
	private static T _instance;

	private static readonly object _lock=new object();

	/// <summary>
	/// 唯一实例(第一次取时创建)
	/// </summary>
	public static T Instance
	{
		get
		{
			// The outer check skips the lock once created; the inner check keeps two threads that
			// both saw null from creating two instances.
			if(_instance==null)
			{
				lock(_lock)
				{
					if(_instance==null)
					{
						_instance=new T();
					}
				}
			}

			return _instance;
		}
	}
}
