/*
 * Holds the activity-wide side of the blind-box collection activity: an int count and a set of
 * long player ids. It goes through the same read, write, copy, compare and dump steps as the
 * per-role data. Both byte forms put globalNum before the set, and write the set as a count
 * followed by that many longs. The full form wraps them in a startReadObj/startWriteObj frame.
 * Shadow copies share the set, deep copies rebuild it, and toRelease drops it.
 */
using ShineEngine;

/// <summary>
/// 收集盲盒活动(全局数据)
/// </summary>
public class BoxCollectGameData:BaseData
{
	/// <summary>
	/// 全局礼盒id数量
	/// </summary>
	public int globalNum;
	/// <summary>
	/// 参与活动人数
	/// </summary>
	public LongSet joinActivityPlayers;

	/// <summary>
	/// Type number the constructor hands to the base class through _dataID.
	/// </summary>
	public const int dataID=6447;
	
	public BoxCollectGameData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "BoxCollectGameData";
	}

	/// <summary>
	/// globalNum must come first because both writers emit it before the set.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _num=stream.startReadObj();

		globalNum=stream.readInt();

		int lenV=stream.readLen();

		// A set already present is cleared and reused, so other holders of this reference see the
		// new ids.
		if(joinActivityPlayers!=null)
		{
			joinActivityPlayers.clear();
			joinActivityPlayers.ensureCapacity(lenV);
		}
		else
		{
			joinActivityPlayers=new LongSet();
		}

		LongSet joinActivityPlayersT=joinActivityPlayers;

		// Runs lenV times and adds the ids in stream order.
		for(int i=lenV-1;i>=0;--i)
		{
			long v=stream.readLong();

			joinActivityPlayersT.add(v);
		}

		stream.endReadObj(_num);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _num=stream.startWriteObj();

		stream.writeInt(globalNum);

		if(joinActivityPlayers!=null)
		{
			stream.writeLen(joinActivityPlayers.size());
			if(!joinActivityPlayers.isEmpty())
			{
				// Only slots not equal to the free value hold player ids, and the scan runs from
				// the last slot down.
				long freeValueV=joinActivityPlayers.getFreeValue();
				long[] keysV=joinActivityPlayers.getKeys();
				
				for(int i=keysV.Length-1;i >= 0;--i)
				{
					long kv=keysV[i];
					
					if(kv!=freeValueV)
					{
						long v=kv;

						stream.writeLong(v);
					}
				}
			}
		}
		else
		{
			this.nullObjError("joinActivityPlayers");
		}

		stream.endWriteObj(_num);
	}

	/// <summary>
	/// Unframed twin of toReadBytesFull with the same order: int, count, then longs.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		globalNum=stream.readInt();

		int lenV=stream.readLen();

		if(joinActivityPlayers!=null)
		{
			joinActivityPlayers.clear();
			joinActivityPlayers.ensureCapacity(lenV);
		}
		else
		{
			joinActivityPlayers=new LongSet();
		}

		LongSet joinActivityPlayersT=joinActivityPlayers;

		for(int i=lenV-1;i>=0;--i)
		{
			long v=stream.readLong();

			joinActivityPlayersT.add(v);
		}
	}

	/// <summary>
	/// Must stay in step with toReadBytesSimple; only the frame differs from toWriteBytesFull.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(globalNum);

		if(joinActivityPlayers!=null)
		{
			stream.writeLen(joinActivityPlayers.size());
			if(!joinActivityPlayers.isEmpty())
			{
				long freeValueV=joinActivityPlayers.getFreeValue();
				long[] keysV=joinActivityPlayers.getKeys();
				
				for(int i=keysV.Length-1;i >= 0;--i)
				{
					long kv=keysV[i];
					
					if(kv!=freeValueV)
					{
						long v=kv;

						stream.writeLong(v);
					}
				}
			}
		}
		else
		{
			this.nullObjError("joinActivityPlayers");
		}
	}

	/// <summary>
	/// Shares the set reference, so later changes through either object affect both.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BoxCollectGameData)) return;

		BoxCollectGameData td=(BoxCollectGameData)data;

		globalNum=td.globalNum;
		joinActivityPlayers=td.joinActivityPlayers;
	}

	/// <summary>
	/// Rebuilds the set member by member, so the copy shares no collection with the source.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BoxCollectGameData)) return;

		BoxCollectGameData td=(BoxCollectGameData)data;

		globalNum=td.globalNum;

		if(td.joinActivityPlayers!=null)
		{
			if(joinActivityPlayers!=null)
			{
				joinActivityPlayers.clear();
				joinActivityPlayers.ensureCapacity(td.joinActivityPlayers.size());
			}
			else
			{
				joinActivityPlayers=new LongSet();
			}

			LongSet joinActivityPlayersT=joinActivityPlayers;

			if(!td.joinActivityPlayers.isEmpty())
			{
				long freeValueV;
				long[] keysV;
				freeValueV=td.joinActivityPlayers.getFreeValue();
				keysV=td.joinActivityPlayers.getKeys();

				for(int i=keysV.Length-1;i >= 0;--i)
				{
					long k=keysV[i];

					if(k!=freeValueV)
					{
						long v2;
						v2=k;

						joinActivityPlayersT.add(v2);
					}
				}
			}
		}
		else
		{
			joinActivityPlayers=null;this.nullObjError("joinActivityPlayers");
		}
	}

	/// <summary>
	/// Casts without a type check, so only a BoxCollectGameData may be passed. globalNum is checked
	/// before the set scan. Equal sizes with every id found in the other set means a match; for
	/// example {10,20} against {10,30} fails on 20.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		BoxCollectGameData t=(BoxCollectGameData)data;

		if(globalNum!=t.globalNum)
			return false;

		if(t.joinActivityPlayers!=null)
		{
			if(joinActivityPlayers==null)
				return false;

			if(joinActivityPlayers.size()!=t.joinActivityPlayers.size())
				return false;

			LongSet v1Values=t.joinActivityPlayers;

			if(!joinActivityPlayers.isEmpty())
			{
				long freeValueV0;
				long[] keysV0;
				freeValueV0=joinActivityPlayers.getFreeValue();
				keysV0=joinActivityPlayers.getKeys();

				for(int i=keysV0.Length-1;i >= 0;--i)
				{
					long k0=keysV0[i];

					if(k0!=freeValueV0 && !v1Values.contains(k0))
						return false;
				}
			}
		}
		else
		{
			if(joinActivityPlayers!=null)
				return false;
		}

		return true;
	}

	/// <summary>
	/// Prints globalNum, then joinActivityPlayers:Set&lt;long&gt;(n) with one id per line inside
	/// braces, or =null.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("globalNum");
		writer.sb.Append(':');
		writer.sb.Append(globalNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("joinActivityPlayers");
		writer.sb.Append(':');
		writer.sb.Append("Set<long>");

		if(joinActivityPlayers!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(joinActivityPlayers.size());
			writer.sb.Append(')');

			writer.writeEnter();
			writer.writeLeftBrace();

			if(!joinActivityPlayers.isEmpty())
			{
				long freeValueV=joinActivityPlayers.getFreeValue();
				long[] keysV=joinActivityPlayers.getKeys();

				for(int i=keysV.Length-1;i >= 0;--i)
				{
					long kv=keysV[i];

					if(kv!=freeValueV)
					{
						long v;
						v=kv;

						writer.writeTabs();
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

	/// <summary>
	/// Only the set needs an instance; globalNum already starts at zero.
	/// </summary>
	public override void initDefault()
	{
		joinActivityPlayers=new LongSet();
	}

	/// <summary>
	/// Drops the set reference rather than clearing it, so a set shared through toShadowCopy is
	/// left intact.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		globalNum=0;
		joinActivityPlayers=null;
	}
}
