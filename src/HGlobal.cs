using ShineEngine;

/// <summary>
/// 客户端全局设置
/// </summary>
public class HGlobal
{
	/// <summary>
	/// 从数据读取
	/// </summary>
	public static void readFromData(HGlobalReadData data)
	{

	}

	/** 读config后执行(0级) */
	public static void afterReadConfig()
	{

	}

	/** 读config全部完成后执行 */
	public static void afterReadConfigAll()
	{

	}
}
