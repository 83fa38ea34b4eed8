/*
 * Decodes one carTowerProgress int and passes it to hme.cardTower.OnRefreshTower; getDataClassName
 * uses nameof, so the returned name follows any rename of the class.
 */
using ShineEngine;

/// <summary>
///  刷新过关情况
/// </summary>
public class RefreshCardTowerResponse:HGameResponse
{
	/// 数据ID
	public const int dataID = 15388;

	/// <summary>
	/// 纸牌塔过关进度
	/// </summary>
	public int carTowerProgress;

	public RefreshCardTowerResponse()
	{
		_dataID=dataID;
	}

	protected override void execute()
	{
		hme.cardTower.OnRefreshTower(carTowerProgress);
	}

	public override string getDataClassName()
	{
		return nameof(RefreshCardTowerResponse);
	}

	/** 读取字节流完整版(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		// The frame holds only this int between startReadObj and endReadObj.
		carTowerProgress=stream.readInt();
		stream.endReadObj(_off1);
	}

	/** 写到数据流字符串(参数writer:数据流写出工具)*/
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("carTowerProgress");
		writer.sb.Append(':');
		writer.sb.Append(carTowerProgress);
		writer.writeEnter();
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Reset to 0 on release, so a reused instance carries no earlier progress.
		carTowerProgress=0;
	}
}
