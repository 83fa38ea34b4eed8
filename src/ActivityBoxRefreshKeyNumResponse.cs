/*
 * Decodes a box activity update made of a function group ID and a map from box group to key count,
 * then passes both to the box activity handler. The map is read as a length followed by that many
 * key/value int pairs. The debug writer walks the map's raw arrays to print it.
 */
using ShineEngine;
/// <summary>
/// 宝箱活动刷新有几把钥匙(game->game)
/// </summary>
public class ActivityBoxRefreshKeyNumResponse:HGameResponse
{
	/** 数据ID */
	public const int dataID=15672;

	/** 功能组ID */
	public int funcId;

	/** 分组宝箱和钥匙数量 */
	public IntIntMap keyNumMap;

	public ActivityBoxRefreshKeyNumResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ActivityBoxRefreshKeyNumResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int pos=stream.startReadObj();
		funcId=stream.readInt();
		int len;
		// An existing map is cleared and grown rather than replaced, so a reused instance keeps
		// its storage; otherwise a new map is sized to the read length.
		if(keyNumMap!=null)
		{
			keyNumMap.clear();
			keyNumMap.ensureCapacity((len=stream.readLen()));
		}
		else
		{
			keyNumMap=new IntIntMap(len=stream.readLen());
		}
		IntIntMap map;
		// --len>=0 runs exactly len times: with len 3 it reads three key/value pairs, with len 0
		// it reads none.
		for(map=keyNumMap;--len>=0;)
		{
			int k,v;
			k=stream.readInt();
			v=stream.readInt();
			map.put(k,v);
		}
		stream.endReadObj(pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("keyNumMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(keyNumMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(keyNumMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!keyNumMap.isEmpty())
			{
				// The key array includes empty slots marked by the free value. Those slots are
				// skipped so only stored entries print, walking from the last slot down.
				int freeVal=keyNumMap.getFreeValue();
				int[] keys=keyNumMap.getKeys();
				int[] values=keyNumMap.getValues();
				int k;
				int v;
				for(int i=keys.Length-1;i>=0;--i)
				{
					k=keys[i];
					if(k!=freeVal)
					{
						v=values[i];
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						writer.sb.Append(v);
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

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		funcId=0;
		keyNumMap=null;
	}

	protected override void execute()
	{
		hme.activityBox.OnRefreshKey(funcId,keyNumMap);
	}
}
