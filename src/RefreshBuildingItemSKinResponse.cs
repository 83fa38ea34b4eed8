/*
 * Decodes a building id, a group id, an item id and a changeLater flag, then on execute passes
 * them to the building handler's OnRefreshBuildingItemSKin with a trailing constant true. The
 * debug text lists the four fields in wire order, and release resets the ints to 0 and the flag to
 * false.
 */
using ShineEngine;

/// <summary>
/// 响应刷新物品皮肤信息(desc:收藏月组件|功能模块：收藏月)
/// </summary>
public class RefreshBuildingItemSKinResponse:HGameResponse
{
	public int buildID;

	public const int dataID=15386;

	/// <summary>
	/// 套装组ID
	/// </summary>
	public int groupID;

	/// <summary>
	/// 是否等待结束
	/// </summary>
	public bool changeLater;

	/// <summary>
	/// 物品ID
	/// </summary>
	public int itemID;

	public RefreshBuildingItemSKinResponse()
	{
		_dataID=15386;
	}

	protected override void execute()
	{
		// The final true is a fixed argument, not a decoded field.
		hme.building.OnRefreshBuildingItemSKin(buildID,groupID,itemID,changeLater,true);
	}

	public override string getDataClassName()
	{
		return "RefreshBuildingItemSKinResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		// The wire order is buildID, groupID, itemID, then the boolean changeLater; buildID is
		// declared above dataID but still comes first in the body.
		buildID=stream.readInt();
		
		groupID=stream.readInt();
		
		itemID=stream.readInt();
		
		changeLater=stream.readBoolean();
		
		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("buildID");
		writer.sb.Append(':');
		writer.sb.Append(buildID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("groupID");
		writer.sb.Append(':');
		writer.sb.Append(groupID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("itemID");
		writer.sb.Append(':');
		writer.sb.Append(itemID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("changeLater");
		writer.sb.Append(':');
		writer.sb.Append(changeLater);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.buildID=0;
		this.groupID=0;
		this.itemID=0;
		this.changeLater=false;
	}
}
