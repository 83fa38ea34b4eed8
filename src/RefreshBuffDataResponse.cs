/*
 * Decodes one nested BuffActivityItemData into buff, prints it or a null marker, and clears it on
 * release; execute has an empty body, so this class does nothing further with buff after reading
 * it.
 */
using ShineEngine;

/// <summary>
///  刷新buff数据
/// </summary>
public class RefreshBuffDataResponse:HGameResponse
{
	/// <summary>
	/// buff
	/// </summary>
	public BuffActivityItemData buff;

	/// <param name="dataID">dataID:15716</param>
	public const int dataID = 15716;

	public RefreshBuffDataResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshBuffDataResponse";
	}

	/** 读取字节流完整版(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		{
			BaseData v1=stream.readDataFullNotNull();
			
			if(v1!=null)
			{
				// A BuffActivityItemData or subclass is stored directly. Other types become a new
				// BuffActivityItemData filled by shadowCopy, and throwTypeReadError is called
				// first if that type is not a subtype of v1's type. A null read leaves buff null.
				if(v1 is BuffActivityItemData)
				{
					buff=(BuffActivityItemData)v1;
				}
				else
				{
					buff=new BuffActivityItemData();
					if(!v1.GetType().IsAssignableFrom(typeof(BuffActivityItemData)))
					{
						stream.throwTypeReadError(typeof(BuffActivityItemData),v1.GetType());
					}
					buff.shadowCopy(v1);
				}
			}
			else
			{
				buff=null;
			}

		}
		stream.endReadObj(_off1);
	}

	/** 写到数据流字符串(参数writer:数据流写出工具)*/
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("buff");
		writer.sb.Append(':');
		if(buff!=null)
		{
			buff.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("BuffActivityItemData=null");
		}
		writer.writeEnter();
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		buff=null;
	}

	protected override void execute()
	{
	}
}
