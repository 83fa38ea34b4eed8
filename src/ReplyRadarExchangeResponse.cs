/*
 * Decodes the radar exchange reply: a success flag, the exchanged ID and an optional int-to-int
 * map of collection totals. On a successful result, execute refreshes the collection data from the
 * map and then raises OnExchangeItem with the ID; a failed result does nothing. toWriteDataString
 * prints the map with its size and one key:value line per entry.
 */
using ShineEngine;
using EngineCore;

/// <summary>
///  兑换
/// </summary>
public class ReplyRadarExchangeResponse : HGameResponse
{
	/// <summary>
	/// 是否成功
	/// </summary>
	public bool result;
	/// <summary>
	/// 兑换的ID
	/// </summary>
	public int id;
	/// <summary>
	/// 协议ID ReplyRadarExchangeResponse
	///  兑换
	/// </summary>
	public const int dataID = 15414;
	/// <summary>
	/// 兑换索引对应的总数
	/// </summary>
	public IntIntMap collectMap=new IntIntMap();// Map<int,int>

	public ReplyRadarExchangeResponse()
	{
		_dataID = ReplyRadarExchangeResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "ReplyRadarExchangeResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		result=stream.readBoolean();//boolean
		id=stream.readInt();//int
		// A leading boolean marks whether the map follows; when it is false, collectMap becomes
		// null rather than empty.
		if(stream.readBoolean())
		{
			int len1=stream.readLen();

			// An existing map is cleared and resized for reuse; a new one is built when toRelease
			// or an earlier absent map left the field null.
			if(collectMap!=null)
			{
				collectMap.clear();
				collectMap.ensureCapacity(len1);
			}
			else
			{
				collectMap=new IntIntMap(len1);
			}

			IntIntMap v1=collectMap;

			// The loop counts down only to run len1 times. Each pass reads a key and then a value,
			// so a count of 2 consumes four ints.
			for(int i1=len1 - 1;i1 >= 0;--i1)
			{
				int v2;
				v2=stream.readInt();//int

				int v3;
				v3=stream.readInt();//int

				v1.put(v2,v3);
			}
		}
		else
		{
			collectMap=null;
		}
		stream.endReadObj(len);
	}

	///<summary>
	/// 写到数据流(用于根据dataString)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("result");
		writer.sb.Append(':');
		writer.sb.Append(result);//boolean
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("collectMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");

		if((collectMap)!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(collectMap.size());
			writer.sb.Append(')');

			writer.writeEnter();
			writer.writeLeftBrace();
			if(!collectMap.isEmpty())
			{
				// getKeys returns the raw key slots, so any slot holding the free value is skipped
				// as empty. A map of size 2 prints (2) and then two key:value lines.
				int fv1=collectMap.getFreeValue();
				int[] k1s=collectMap.getKeys();
				int[] v1s=collectMap.getValues();
				for(int i1=k1s.Length - 1;i1 >= 0;--i1)
				{
					int k1=k1s[i1];
					if(k1!=fv1)
					{
						int v1=v1s[i1];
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
	}

	///<summary>
	/// 推送数据(收到协议后的处理,自动生成)
	///</summary>
	protected override void execute()
	{
		// Both calls run only on success, the collection refresh first and then the event.
		if(result)
		{
			RadarActivityManager.Instance.RefreshCollectionData(collectMap);
			RadarActivityManager.RadarActivityEvents.OnExchangeItem.SafeInvoke(id);
		}
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		result=false;
		id=0;
		collectMap=null;
	}
}
