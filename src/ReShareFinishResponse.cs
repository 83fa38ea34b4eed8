/*
 * Handles the share-finished reply: it reads an optional int-to-int map of share counts per type,
 * a success flag and a share type. execute does nothing with them. toWriteDataString prints them
 * for debugging, and toRelease clears all three.
 */
using ShineEngine;

/// <summary>
/// 分享成功请求完成响应(back)
/// </summary>
public class ReShareFinishResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15369;
	/// <summary>
    /// 每种类型分享次数(客户端自己用这个算，服务器会根据能分享的最大次数限制)
    /// </summary>
	public IntIntMap shareTimes;

	/// <summary>
    /// 微信分享结果  true：成功，false失败
    /// </summary>
	public bool result;

	/// <summary>
	/// Read as an int after result.
	/// </summary>
	public int shareType;

	public ReShareFinishResponse()
	{
		_dataID=15369;
	}

	

	public override string getDataClassName()
	{
		return "ReShareFinishResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		// A leading boolean marks whether the map is present. false leaves shareTimes null, and no
		// length or entries follow.
		if(stream.readBoolean())
		{
			int _len=stream.readLen();
			
			if(shareTimes!=null)
			{
				shareTimes.clear();
				// An existing map is cleared and sized for len; otherwise a new map is created
				// with len as its capacity.
				shareTimes.ensureCapacity(_len);
			}
			else
			{
				shareTimes=new IntIntMap(_len);
			}
			
			IntIntMap _map=shareTimes;
			
			int _k2;
			int _v2;
			// Reads len key/value int pairs, and the descending counter only counts them: len 2
			// reads key, value, key, value.
			for(int _i2=_len-1;_i2>=0;--_i2)
			{
				_k2=stream.readInt();
				_v2=stream.readInt();
				_map.put(_k2,_v2);
			}
		}
		else
		{
			shareTimes=null;
		}

		// result and shareType follow the map, or directly follow a false presence flag.
		result=stream.readBoolean();

		shareType=stream.readInt();

		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("shareTimes");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(shareTimes!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(shareTimes.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			// Entries are printed by scanning the backing key array from the end and skipping
			// slots whose key equals the map's free value. Output therefore follows the table
			// layout, not insertion order.
			if(!shareTimes.isEmpty())
			{
				var _table1=shareTimes;
				int _freeV1=_table1.getFreeValue();
				int[] keys=_table1.getKeys();
				int k1;
				int v1;
				var values=_table1.getValues();
				for(int _i1=keys.Length-1;_i1>=0;--_i1)
				{
					if((k1=keys[_i1])!=_freeV1)
					{
						v1=values[_i1];
						
						writer.writeTabs();
						writer.sb.Append(k1);
						writer.sb.Append(':');
						writer.sb.Append(v1);
						writer.writeEnter();
					}
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("result");
		writer.sb.Append(':');
		writer.sb.Append(result);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("shareType");
		writer.sb.Append(':');
		writer.sb.Append(shareType);
		writer.writeEnter();
	}
	
	protected override void execute()
	{
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		shareTimes=null;
		result=false;
		shareType=0;
	}
}
