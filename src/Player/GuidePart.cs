using ShineEngine;

/// <summary>
/// 引导部件
/// </summary>
public class GuidePart:PlayerBasePart
{
	/** 数据 */
	private GuidePartData _d;

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(GuidePartData)data;
	}

	protected override BaseData createPartData()
	{
		return new GuidePartData();
	}

	/// <summary>
	/// 获取主引导步
	/// </summary>
	public int getMainStep()
	{
		return _d.mainStep;
	}

	/// <summary>
	/// 设置主引导步
	/// </summary>
	public virtual void setMainStep(int value)
	{
		_d.mainStep=value;
	}
}
