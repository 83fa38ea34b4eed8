/*
 * Decodes a constellation challenge refresh: an int constellation, an optional single
 * ConstellChallengeData and an optional int-keyed map of ConstellChallengeData. On execute it
 * hands all three to hme.constellChallenge.OnRefreshData. Each optional part is preceded by a
 * boolean presence flag, and a false flag sets the field to null. The wire order puts the single
 * object before the map, unlike the field declarations.
 */
using ShineEngine;

/// <summary>
/// 刷新星座重置自动化数据
/// </summary>
public class RefreshConstellChallengeResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15515;

	/// <summary>
	/// 星座
	/// </summary>
	public int constellation;
	/// <summary>
	/// 重置数据(空则没有了)
	/// </summary>
	public IntObjectMap<ConstellChallengeData> challengeDOMap;
	/// <summary>
	/// 星座（进度奖励）
	/// </summary>
	public ConstellChallengeData constellChallengeDO;

	public RefreshConstellChallengeResponse ()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshConstellChallengeResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _sizeLen=stream.startReadObj();

		constellation=stream.readInt();

		// First presence flag: true means a nested object follows; false leaves
		// constellChallengeDO null and reads nothing more for it.
		if(stream.readBoolean())
		{
			// The object is kept when it is already a ConstellChallengeData. Otherwise it is
			// copied into a new instance after checking that its type is ConstellChallengeData or
			// a base of it.
			BaseData _bb=stream.readDataFullNotNull();
			if(_bb!=null)
			{
				if(_bb is ConstellChallengeData)
				{
					constellChallengeDO=(ConstellChallengeData)_bb;
				}
				else
				{
					constellChallengeDO=new ConstellChallengeData();
					if(!_bb.GetType().IsAssignableFrom(typeof(ConstellChallengeData)))
					{
						stream.throwTypeReadError(typeof(ConstellChallengeData),_bb.GetType());
					}
					constellChallengeDO.shadowCopy(_bb);
					
				}
			}
			else
			{
				constellChallengeDO=null;
			}
			
		}
		else
		{
			constellChallengeDO=null;
		}

		// Second presence flag, for the map. When it is false the map field becomes null, so a
		// consumer must tell a null map from an empty one.
		if(stream.readBoolean())
		{
			int _len=stream.readLen();

			// A map kept from an earlier read is cleared and resized; otherwise one is created
			// with the incoming count as its initial capacity.
			if(challengeDOMap!=null)
			{
				challengeDOMap.clear();
				challengeDOMap.ensureCapacity(_len);
			}
			else
			{
				challengeDOMap=new IntObjectMap<ConstellChallengeData>(_len);
			}
			
			IntObjectMap<ConstellChallengeData> challengeDOMap_2=challengeDOMap;
			
			for(int _i=_len-1;_i>=0;--_i)
			{
				int _key;
				ConstellChallengeData _val;
				
				// Each entry is an int key followed by its own presence flag and, when the flag is
				// set, a nested object; a false flag stores null under the key. For example, count
				// 2 with key 3 (flag true plus an object) and key 8 (flag false) gives {3: object,
				// 8: null}.
				_key=stream.readInt();
				
				if(stream.readBoolean())
				{
					BaseData _bb=stream.readDataFullNotNull();
					if(_bb!=null)
					{
						if(_bb is ConstellChallengeData)
						{
							_val=(ConstellChallengeData)_bb;
						}
						else
						{
							_val=new ConstellChallengeData();
							if(!_bb.GetType().IsAssignableFrom(typeof(ConstellChallengeData)))
							{
								stream.throwTypeReadError(typeof(ConstellChallengeData),_bb.GetType());
							}
							_val.shadowCopy(_bb);
							
						}
					}
					else
					{
						_val=null;
					}
					
				}
				else
				{
					_val=null;
				}
				
				challengeDOMap_2.put(_key,_val);
			}
		}
		else
		{
			challengeDOMap=null;
		}

		stream.endReadObj(_sizeLen);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("constellation");
		writer.sb.Append(':');
		writer.sb.Append(constellation);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("constellChallengeDO");
		writer.sb.Append(':');
		
		if(constellChallengeDO!=null)
		{
			constellChallengeDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("ConstellChallengeData=null");
		}
		
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("challengeDOMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,ConstellChallengeData>");
		
		if(challengeDOMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(challengeDOMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!challengeDOMap.isEmpty())
			{
				int _freeVal;
				
				// Keys equal to the map's free value are treated as empty slots and skipped while
				// walking the raw key and value arrays. Only stored entries are printed, in
				// reverse slot order.
				_freeVal=challengeDOMap.getFreeValue();
				
				int[] keyArr=challengeDOMap.getKeys();
				ConstellChallengeData[] valueArr=challengeDOMap.getValues();
				
				for(int _i=keyArr.Length-1;_i>=0;--_i)
				{
					int _k=keyArr[_i];
					
					if(_k!=_freeVal)
					{
						ConstellChallengeData v=valueArr[_i];
						
						writer.writeTabs();
						writer.sb.Append(_k);
						writer.sb.Append(':');
						
						
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("ConstellChallengeData=null");
						}
						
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
		this.constellation=0;
		this.constellChallengeDO=null;
		this.challengeDOMap=null;
	}

	protected override void execute()
	{
		hme.constellChallenge.OnRefreshData(constellation,constellChallengeDO,challengeDOMap);
	}
}
