/*
 * Decodes one DlcNewItemData object, which may be null, and on execute passes it to
 * hme.dlc.onDlcDataChange. A decoded DlcNewItemData is used directly. A base-type object is
 * shadow-copied into a new instance, and any other type makes the stream throw a type read error.
 */
using ShineEngine;

/// <summary>
/// 刷新dlc数据2
/// </summary>
public class RefreshDlcData2Response:HGameResponse
{
	/** dlc新领取数据 */
	public DlcNewItemData newItem;
	/// <summary>
	/// Although it is declared after newItem, it works as in the other responses: it must equal the
	/// value the constructor stores in _dataID.
	/// </summary>
	public const int dataID=15544;

	public RefreshDlcData2Response()
	{
		_dataID=15544;
	}

	public override string getDataClassName()
	{
		return "RefreshDlcData2Response";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off_=stream.startReadObj();

		BaseData newItem_0;
		BaseData newItem_1=stream.readDataFullNotNull();
		if(newItem_1!=null)
		{
			if(newItem_1 is DlcNewItemData)
			{
				newItem_0=(DlcNewItemData)newItem_1;
			}
			else
			{
				newItem_0=new DlcNewItemData();

				if(!newItem_1.GetType().IsAssignableFrom(typeof(DlcNewItemData)))
				{
					stream.throwTypeReadError(typeof(DlcNewItemData),newItem_1.GetType());
				}

				newItem_0.shadowCopy(newItem_1);
			}
		}
		else
		{
			newItem_0=null;
		}

		this.newItem=(DlcNewItemData)newItem_0;

		stream.endReadObj(_off_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs(); writer.sb.Append("newItem"); writer.sb.Append(':'); if(this.newItem!=null){this.newItem.writeDataString(writer);} else { writer.sb.Append("DlcNewItemData=null");} writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		this.newItem=null;
	}

	protected override void execute()
	{
		hme.dlc.onDlcDataChange(newItem);
	}
}
