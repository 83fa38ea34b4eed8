using ShineEngine;

/// <summary>
/// 好友部件
/// Keeps the friends and the friend applications received.
/// </summary>
public class FriendPart:PlayerBasePart
{
	/** 数据 */
	private FriendPartData _d;

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(FriendPartData)data;
	}

	/// <summary>
	/// 获取数据
	/// </summary>
	public FriendPartData getPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new FriendPartData();
	}

	/// <summary>
	/// 收到好友申请后
	/// </summary>
	public virtual void onApplyAddFriendForG(ApplyAddFriendData data)
	{

	}
}
