using ShineEngine;

/// <summary>
/// 数据构造注册(按数据ID创建数据,读取多态数据时用)
/// </summary>
public class GameDataRegister
{
	/// <summary>
	/// 注册(后加的构造器覆盖同ID的先加的)
	/// </summary>
	public virtual void regist()
	{
		add(new GameDataMaker());
	}

	/// <summary>
	/// 添加数据构造器
	/// </summary>
	public void add(DataMaker maker)
	{
		BytesControl.addDataMaker(maker);
	}
}
