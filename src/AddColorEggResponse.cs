/*
 * Decodes a server message carrying one ColorEggsOneData object, can print it as indented text,
 * and on execute hands it to hme.hsystem.onAddColorEgg. The base class reads its own fields first,
 * then this class reads its single field between startReadObj and endReadObj.
 */
using ShineEngine;

/// <summary>
/// 添加彩蛋
/// </summary>
public class AddColorEggResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15458;

	/** 数据 */
	public ColorEggsOneData oneData;

	public AddColorEggResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "AddColorEggResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off0_=stream.startReadObj();

		BaseData arg1;

		// A null result leaves oneData null. An object of another type is accepted only when
		// ColorEggsOneData derives from that type, and is then passed through shadowCopy into a
		// fresh instance.
		if((arg1=stream.readDataFullNotNull())!=null)
		{
			if(arg1 is ColorEggsOneData)
			{
				oneData=(ColorEggsOneData)arg1;
			}
			else
			{
				oneData=new ColorEggsOneData();
				if(!(arg1.GetType().IsAssignableFrom(typeof(ColorEggsOneData))))
				{
					stream.throwTypeReadError(typeof(ColorEggsOneData),arg1.GetType());
				}
	
				oneData.shadowCopy(arg1);
			}
		}
		else
		{
			oneData=null;
		}

		stream.endReadObj(_off0_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("oneData");
		writer.sb.Append(':');
		if(oneData!=null)
		{
			oneData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("ColorEggsOneData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		oneData=null;
	}

	protected override void execute()
	{
		hme.hsystem.onAddColorEgg(oneData);
	}
}
