/*
 * Decodes one DlcItemData, type-checked and copied in the same way as the other single-object
 * responses. On execute it first reports the object to hme.dlc.onDlcDataChange and then unlocks
 * the DLC named by its id.
 */
using ShineEngine;

/// <summary>
/// 刷新dlc数据
/// </summary>
public class RefreshDlcDataResponse:HGameResponse
{
	public const int dataID=15447;

	/** dlc数据 */
	public DlcItemData dlcItemDO;

	public RefreshDlcDataResponse()
	{
		_dataID=15447;
	}

	public override string getDataClassName()
	{
		return "RefreshDlcDataResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off_=stream.startReadObj();

		BaseData dlcItemDO_0;
		BaseData dlcItemDO_1=stream.readDataFullNotNull();
		if(dlcItemDO_1!=null)
		{
			if(dlcItemDO_1 is DlcItemData)
			{
				dlcItemDO_0=(DlcItemData)dlcItemDO_1;
			}
			else
			{
				dlcItemDO_0=new DlcItemData();

				if(!dlcItemDO_1.GetType().IsAssignableFrom(typeof(DlcItemData)))
				{
					stream.throwTypeReadError(typeof(DlcItemData),dlcItemDO_1.GetType());
				}

				dlcItemDO_0.shadowCopy(dlcItemDO_1);
			}
		}
		else
		{
			dlcItemDO_0=null;
		}

		this.dlcItemDO=(DlcItemData)dlcItemDO_0;

		stream.endReadObj(_off_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs(); writer.sb.Append("dlcItemDO"); writer.sb.Append(':'); if(this.dlcItemDO!=null){this.dlcItemDO.writeDataString(writer);} else { writer.sb.Append("DlcItemData=null");} writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		this.dlcItemDO=null;
	}

	/// <summary>
	/// The data change is reported before the unlock, so unlockDlc runs after the handler has seen
	/// the new data. Because it reads dlcItemDO.id, this step expects a non-null object.
	/// </summary>
	protected override void execute()
	{
		//dlc数据改变
		hme.dlc.onDlcDataChange(dlcItemDO);
		//解锁dlc
		hme.dlc.unlockDlc(dlcItemDO.id);
	}
}
