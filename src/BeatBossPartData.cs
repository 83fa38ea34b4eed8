/*
 * Holds three int-keyed maps (int totals in totalDamages, RoleSocialData records in bossKill,
 * BeatBossData records in bossDOMap) and implements the BaseData hooks for them: binary read and
 * write in a full and a simple form, shallow and deep copy, equality, a text dump, default setup
 * and release. Every hook walks the maps in the same fixed order (totalDamages, bossKill,
 * bossDOMap), and each reader depends on its writer keeping that order. The full form wraps the
 * fields in an object frame and nests records in full form, while the simple form writes bare
 * fields, so a stream must be read with the form that wrote it.
 */
using ShineEngine;

/// <summary>
/// 新打Boss系统存储(file:13189)
/// </summary>
[Hotfix]
public class BeatBossPartData:BaseData
{
	/// <summary>
	/// boss总伤害值 bossID:value
	/// </summary>
	public IntIntMap totalDamages;
	/// <summary>
	/// 首次击杀boss信息
	/// </summary>
	public IntObjectMap<RoleSocialData> bossKill;
	
	/// <summary>
	/// Per-key BeatBossData records; always handled third, after totalDamages and bossKill, in
	/// every read, write, copy, compare and dump.
	/// </summary>
	public IntObjectMap<BeatBossData> bossDOMap;

	/// <summary>
	/// Stored into _dataID by the constructor; it equals the file number given in the class
	/// summary.
	/// </summary>
	public const int dataID=13189;

	public BeatBossPartData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// Returns a literal string, so it does not follow a rename of the class on its own.
	/// </summary>
	public override string getDataClassName()
	{
		return "BeatBossPartData";
	}

	/// <summary>
	/// Reads what toWriteBytesFull wrote: an object frame, then for each map a length followed by
	/// that many key/value pairs. An existing map is cleared and reused rather than replaced, so
	/// any other holder of the same map reference sees the new contents.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _ccd00=stream.startReadObj();
		var _len0=stream.readLen();

		if(totalDamages!=null)
		{
			totalDamages.clear();
			totalDamages.ensureCapacity(_len0);
		}
		else
		{
			totalDamages=new IntIntMap(_len0);
		}
		
		var v0Map=totalDamages;

		// The loop runs _len0 times; counting down does not change which pairs are read.
		for(int _i0=_len0-1;_i0 >= 0;--_i0)
		{
			int k0;
			 k0=stream.readInt();
			
			int v0;
			 v0=stream.readInt();
			v0Map.put(k0,v0);
		}

		var _len1=stream.readLen();

		if(bossKill!=null)
		{
			bossKill.clear();
			bossKill.ensureCapacity(_len1);
		}
		else
		{
			bossKill=new IntObjectMap<RoleSocialData>(_len1);
		}
		
		var v1Map=bossKill;

		for(int _i1=_len1-1;_i1 >= 0;--_i1)
		{
			int k1;
			 k1=stream.readInt();
			
			RoleSocialData v1;
			BaseData v1_1=stream.readDataFullNotNull();
			// A record that is a RoleSocialData or a subtype is kept as is. A record whose type is
			// a base type of RoleSocialData has its fields shallow-copied into a new
			// RoleSocialData. Any other type is passed to throwTypeReadError before that copy.
			if(v1_1!=null) {if(v1_1 is RoleSocialData) v1=(RoleSocialData)v1_1; else { v1=new RoleSocialData(); if(!v1_1.GetType().IsAssignableFrom(typeof(RoleSocialData))) stream.throwTypeReadError(typeof(RoleSocialData),v1_1.GetType()); v1.shadowCopy(v1_1); } } else {v1=null;}
			v1Map.put(k1,v1);
		}

		var _len2=stream.readLen();

		if(bossDOMap!=null)
		{
			bossDOMap.clear();
			bossDOMap.ensureCapacity(_len2);
		}
		else
		{
			bossDOMap=new IntObjectMap<BeatBossData>(_len2);
		}
		
		var v2Map=bossDOMap;

		for(int _i2=_len2-1;_i2 >= 0;--_i2)
		{
			int k2;
			 k2=stream.readInt();
			
			BeatBossData v2;
			BaseData v2_1=stream.readDataFullNotNull();
			if(v2_1!=null) {if(v2_1 is BeatBossData) v2=(BeatBossData)v2_1; else { v2=new BeatBossData(); if(!v2_1.GetType().IsAssignableFrom(typeof(BeatBossData))) stream.throwTypeReadError(typeof(BeatBossData),v2_1.GetType()); v2.shadowCopy(v2_1); } } else {v2=null;}
			v2Map.put(k2,v2);
		}

		// Closes the frame opened by startReadObj using the token it returned; the two calls must
		// pair up around all three maps.
		stream.endReadObj(_ccd00);
	}

	/// <summary>
	/// Writes each map as its size, then its live entries. Keys sit in a flat array whose unused
	/// slots hold the map's free value, so each loop scans the whole array and skips those slots.
	/// Example: keys [F, 7, F, 12], where F is the free value, write length 2 and then the pairs
	/// for 12 and 7, in that order because the scan runs backwards.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _ccd00=stream.startWriteObj();

		if(totalDamages!=null)
		{
			stream.writeLen(totalDamages.size());

			if(!totalDamages.isEmpty())
			{
				int _freeValV0=totalDamages.getFreeValue();

				int[] k0Keys=totalDamages.getKeys();
				int[] v0Values=totalDamages.getValues();
				
				for(int _kv0=k0Keys.Length-1;_kv0 >= 0;--_kv0)
				{
					int k0=k0Keys[_kv0];
					
					if(k0 != _freeValV0)
					{
						int v0=v0Values[_kv0];
						
						stream.writeInt(k0);
						
						stream.writeInt(v0);
					}
				}
			}
		}
		else
		{
			// A null map is reported through nullObjError with the field name, and no length is
			// written for it.
			nullObjError("totalDamages");
		}

		if(bossKill!=null)
		{
			stream.writeLen(bossKill.size());

			if(!bossKill.isEmpty())
			{
				int _freeValV1=bossKill.getFreeValue();

				int[] k1Keys=bossKill.getKeys();
				RoleSocialData[] v1Values=bossKill.getValues();
				
				for(int _kv1=k1Keys.Length-1;_kv1 >= 0;--_kv1)
				{
					int k1=k1Keys[_kv1];
					
					if(k1 != _freeValV1)
					{
						RoleSocialData v1=v1Values[_kv1];
						
						stream.writeInt(k1);
						
						if(v1!=null)
						{
							// The nested record uses its own full form, matching
							// readDataFullNotNull in toReadBytesFull.
							stream.writeDataFullNotNull(v1);
						}
						else
						{
							// A null value is reported under the name with a V suffix; its key has
							// already been written.
							nullObjError("bossKillV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("bossKill");
		}

		if(bossDOMap!=null)
		{
			stream.writeLen(bossDOMap.size());

			if(!bossDOMap.isEmpty())
			{
				int _freeValV2=bossDOMap.getFreeValue();

				int[] k2Keys=bossDOMap.getKeys();
				BeatBossData[] v2Values=bossDOMap.getValues();
				
				for(int _kv2=k2Keys.Length-1;_kv2 >= 0;--_kv2)
				{
					int k2=k2Keys[_kv2];
					
					if(k2 != _freeValV2)
					{
						BeatBossData v2=v2Values[_kv2];
						
						stream.writeInt(k2);
						
						if(v2!=null)
						{
							stream.writeDataFullNotNull(v2);
						}
						else
						{
							nullObjError("bossDOMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("bossDOMap");
		}

		stream.endWriteObj(_ccd00);
	}

	/// <summary>
	/// Mirrors toReadBytesFull without the object frame and with simple-form records. Each record
	/// is cast straight to its type, so a record of another type raises InvalidCastException
	/// instead of going through throwTypeReadError.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		var _len0=stream.readLen();

		if(totalDamages!=null)
		{
			totalDamages.clear();
			totalDamages.ensureCapacity(_len0);
		}
		else
		{
			totalDamages=new IntIntMap(_len0);
		}
		
		var v0Map=totalDamages;

		for(int _i0=_len0-1;_i0 >= 0;--_i0)
		{
			int k0;
			 k0=stream.readInt();
			
			int v0;
			 v0=stream.readInt();
			v0Map.put(k0,v0);
		}

		var _len1=stream.readLen();

		if(bossKill!=null)
		{
			bossKill.clear();
			bossKill.ensureCapacity(_len1);
		}
		else
		{
			bossKill=new IntObjectMap<RoleSocialData>(_len1);
		}
		
		var v1Map=bossKill;

		for(int _i1=_len1-1;_i1 >= 0;--_i1)
		{
			int k1;
			 k1=stream.readInt();
			
			RoleSocialData v1=(RoleSocialData)stream.readDataSimpleNotNull();
			v1Map.put(k1,v1);
		}

		var _len2=stream.readLen();

		if(bossDOMap!=null)
		{
			bossDOMap.clear();
			bossDOMap.ensureCapacity(_len2);
		}
		else
		{
			bossDOMap=new IntObjectMap<BeatBossData>(_len2);
		}
		
		var v2Map=bossDOMap;

		for(int _i2=_len2-1;_i2 >= 0;--_i2)
		{
			int k2;
			 k2=stream.readInt();
			
			BeatBossData v2=(BeatBossData)stream.readDataSimpleNotNull();
			v2Map.put(k2,v2);
		}
	}

	/// <summary>
	/// Same layout as toWriteBytesFull, but with no object frame and with records in simple form;
	/// it pairs only with toReadBytesSimple.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(totalDamages!=null)
		{
			stream.writeLen(totalDamages.size());

			if(!totalDamages.isEmpty())
			{
				int _freeValV0=totalDamages.getFreeValue();

				int[] k0Keys=totalDamages.getKeys();
				int[] v0Values=totalDamages.getValues();
				
				for(int _kv0=k0Keys.Length-1;_kv0 >= 0;--_kv0)
				{
					int k0=k0Keys[_kv0];
					
					if(k0 != _freeValV0)
					{
						int v0=v0Values[_kv0];
						
						stream.writeInt(k0);
						
						stream.writeInt(v0);
					}
				}
			}
		}
		else
		{
			nullObjError("totalDamages");
		}

		if(bossKill!=null)
		{
			stream.writeLen(bossKill.size());

			if(!bossKill.isEmpty())
			{
				int _freeValV1=bossKill.getFreeValue();

				int[] k1Keys=bossKill.getKeys();
				RoleSocialData[] v1Values=bossKill.getValues();
				
				for(int _kv1=k1Keys.Length-1;_kv1 >= 0;--_kv1)
				{
					int k1=k1Keys[_kv1];
					
					if(k1 != _freeValV1)
					{
						RoleSocialData v1=v1Values[_kv1];
						
						stream.writeInt(k1);
						
						if(v1!=null)
						{
							stream.writeDataSimpleNotNull(v1);
						}
						else
						{
							nullObjError("bossKillV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("bossKill");
		}

		if(bossDOMap!=null)
		{
			stream.writeLen(bossDOMap.size());

			if(!bossDOMap.isEmpty())
			{
				int _freeValV2=bossDOMap.getFreeValue();

				int[] k2Keys=bossDOMap.getKeys();
				BeatBossData[] v2Values=bossDOMap.getValues();
				
				for(int _kv2=k2Keys.Length-1;_kv2 >= 0;--_kv2)
				{
					int k2=k2Keys[_kv2];
					
					if(k2 != _freeValV2)
					{
						BeatBossData v2=v2Values[_kv2];
						
						stream.writeInt(k2);
						
						if(v2!=null)
						{
							stream.writeDataSimpleNotNull(v2);
						}
						else
						{
							nullObjError("bossDOMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("bossDOMap");
		}
	}

	/// <summary>
	/// Shares the other object's map references instead of copying them, so both objects then hold
	/// the same three maps and a change made through either is seen by both. Input that is not a
	/// BeatBossPartData leaves this object untouched.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BeatBossPartData))
			return;
		
		BeatBossPartData mData=(BeatBossPartData)data;
		
		totalDamages=mData.totalDamages;
		bossKill=mData.bossKill;
		bossDOMap=mData.bossDOMap;
	}

	/// <summary>
	/// Deep copy: int pairs are copied by value and each record is replaced by its clone(), so
	/// later changes to the source do not reach this object. Existing maps here are cleared and
	/// refilled in place. A null source map sets the matching field here to null and is reported
	/// through nullObjError.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BeatBossPartData))
			return;
		
		BeatBossPartData mData=(BeatBossPartData)data;

		if(mData.totalDamages!=null)
		{
			if(totalDamages!=null)
			{
				totalDamages.clear();
				totalDamages.ensureCapacity(mData.totalDamages.size());
			}
			else
			{
				totalDamages=new IntIntMap(mData.totalDamages.size());
			}
			
			IntIntMap v0Map=totalDamages;

			if(!mData.totalDamages.isEmpty())
			{
				int[] k0Keys=mData.totalDamages.getKeys();
				int[] v0Values=mData.totalDamages.getValues();
				int _freeVal0=mData.totalDamages.getFreeValue();

				for(int _kv0=k0Keys.Length-1;_kv0 >= 0;--_kv0)
				{
					int k0=k0Keys[_kv0];
					
					if(k0!=_freeVal0)
					{
						int v0=v0Values[_kv0];
						
						int k0_2=k0;
						int v0_2=v0;
						
						v0Map.put(k0_2,v0_2);
					}
				}
			}
		}
		else
		{
			totalDamages=null;
			nullObjError("totalDamages");
		}

		if(mData.bossKill!=null)
		{
			if(bossKill!=null)
			{
				bossKill.clear();
				bossKill.ensureCapacity(mData.bossKill.size());
			}
			else
			{
				bossKill=new IntObjectMap<RoleSocialData>(mData.bossKill.size());
			}
			
			IntObjectMap<RoleSocialData> v1Map=bossKill;

			if(!mData.bossKill.isEmpty())
			{
				int[] k1Keys=mData.bossKill.getKeys();
				RoleSocialData[] v1Values=mData.bossKill.getValues();
				int _freeVal1=mData.bossKill.getFreeValue();

				for(int _kv1=k1Keys.Length-1;_kv1 >= 0;--_kv1)
				{
					int k1=k1Keys[_kv1];
					
					if(k1!=_freeVal1)
					{
						RoleSocialData v1=v1Values[_kv1];
						
						int k1_2=k1;
						RoleSocialData v1_2;
						
						if(v1!=null)
						{
							v1_2=(RoleSocialData)v1.clone();
						}
						else
						{
							v1_2=null;
							// A null source value is stored as null here and reported under the
							// name with a U suffix.
							nullObjError("bossKillU");
						}
						
						v1Map.put(k1_2,v1_2);
					}
				}
			}
		}
		else
		{
			bossKill=null;
			nullObjError("bossKill");
		}

		if(mData.bossDOMap!=null)
		{
			if(bossDOMap!=null)
			{
				bossDOMap.clear();
				bossDOMap.ensureCapacity(mData.bossDOMap.size());
			}
			else
			{
				bossDOMap=new IntObjectMap<BeatBossData>(mData.bossDOMap.size());
			}
			
			IntObjectMap<BeatBossData> v2Map=bossDOMap;

			if(!mData.bossDOMap.isEmpty())
			{
				int[] k2Keys=mData.bossDOMap.getKeys();
				BeatBossData[] v2Values=mData.bossDOMap.getValues();
				int _freeVal2=mData.bossDOMap.getFreeValue();

				for(int _kv2=k2Keys.Length-1;_kv2 >= 0;--_kv2)
				{
					int k2=k2Keys[_kv2];
					
					if(k2!=_freeVal2)
					{
						BeatBossData v2=v2Values[_kv2];
						
						int k2_2=k2;
						BeatBossData v2_2;
						
						if(v2!=null)
						{
							v2_2=(BeatBossData)v2.clone();
						}
						else
						{
							v2_2=null;
							nullObjError("bossDOMapU");
						}
						
						v2Map.put(k2_2,v2_2);
					}
				}
			}
		}
		else
		{
			bossDOMap=null;
			nullObjError("bossDOMap");
		}
	}

	/// <summary>
	/// The cast is unchecked, so passing another type raises InvalidCastException. Two maps match
	/// when both are null, or when both are non-null, have equal size, and every key of this map is
	/// found in the other with an equal value. Equal size plus that check means the two key sets
	/// are the same.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		BeatBossPartData mData=(BeatBossPartData)data;

		if(mData.totalDamages!=null)
		{
			if(totalDamages==null)
			{
				return false;
			}
			
			if(totalDamages.size()!=mData.totalDamages.size())
			{
				return false;
			}
			
			IntIntMap v0Map=mData.totalDamages;

			if(!totalDamages.isEmpty())
			{
				int[] k0Keys=totalDamages.getKeys();
				int[] v0Values=totalDamages.getValues();
				int _freeVal0=totalDamages.getFreeValue();

				for(int _kv0=k0Keys.Length-1;_kv0 >= 0;--_kv0)
				{
					int k0=k0Keys[_kv0];
					
					if(k0!=_freeVal0)
					{
						int v0=v0Values[_kv0];
						
						int v0_1=v0Map.get(k0);
						
						// get alone cannot tell a missing key from a stored value equal to what
						// get returns for an absent key, so contains is checked as well.
						if(v0!=v0_1 || !v0Map.contains(k0))
						{
							return false;
						}
					}
				}
			}
		}
		else if(totalDamages!=null)
		{
			return false;
		}

		if(mData.bossKill!=null)
		{
			if(bossKill==null)
			{
				return false;
			}
			
			if(bossKill.size()!=mData.bossKill.size())
			{
				return false;
			}
			
			IntObjectMap<RoleSocialData> v1Map=mData.bossKill;

			if(!bossKill.isEmpty())
			{
				int[] k1Keys=bossKill.getKeys();
				RoleSocialData[] v1Values=bossKill.getValues();
				int _freeVal1=bossKill.getFreeValue();

				for(int _kv1=k1Keys.Length-1;_kv1 >= 0;--_kv1)
				{
					int k1=k1Keys[_kv1];
					
					if(k1!=_freeVal1)
					{
						RoleSocialData v1=v1Values[_kv1];
						
						RoleSocialData v1_1=v1Map.get(k1);
						
						// A null from get covers both a missing key and a stored null; it counts
						// as a match only when this side's value is null too.
						if(v1_1!=null)
						{
							if(v1==null)
							{
								return false;
							}

							// Records are compared by their own dataEquals, not by reference.
							if(!v1.dataEquals(v1_1))
							{
								return false;
							}
						}
						else if(v1!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(bossKill!=null)
		{
			return false;
		}

		if(mData.bossDOMap!=null)
		{
			if(bossDOMap==null)
			{
				return false;
			}
			
			if(bossDOMap.size()!=mData.bossDOMap.size())
			{
				return false;
			}
			
			IntObjectMap<BeatBossData> v2Map=mData.bossDOMap;

			if(!bossDOMap.isEmpty())
			{
				int[] k2Keys=bossDOMap.getKeys();
				BeatBossData[] v2Values=bossDOMap.getValues();
				int _freeVal2=bossDOMap.getFreeValue();

				for(int _kv2=k2Keys.Length-1;_kv2 >= 0;--_kv2)
				{
					int k2=k2Keys[_kv2];
					
					if(k2!=_freeVal2)
					{
						BeatBossData v2=v2Values[_kv2];
						
						BeatBossData v2_1=v2Map.get(k2);
						
						if(v2_1!=null)
						{
							if(v2==null)
							{
								return false;
							}

							if(!v2.dataEquals(v2_1))
							{
								return false;
							}
						}
						else if(v2!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(bossDOMap!=null)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Appends a readable dump with one block per map: a tabbed line 'name:Map&lt;K,V&gt;(size)',
	/// then between writeLeftBrace and writeRightBrace one tabbed 'key:value' line per live entry.
	/// A null map gets '=null' after the type instead. Example: totalDamages holding 1001 to 500
	/// prints 'totalDamages:Map&lt;int,int&gt;(1)', the brace lines, and '1001:500' between them.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("totalDamages");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(totalDamages!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(totalDamages.size());
			writer.sb.Append(')');
			writer.writeEnter();

			writer.writeLeftBrace();

			if(!totalDamages.isEmpty())
			{
				int _freeVal0=totalDamages.getFreeValue();

				int[] k0Keys=totalDamages.getKeys();
				int[] v0Values=totalDamages.getValues();
				
				for(int _kv0=k0Keys.Length-1;_kv0 >= 0;--_kv0)
				{
					int k0=k0Keys[_kv0];
					
					if(k0 != _freeVal0)
					{
						int v0=v0Values[_kv0];
						
						writer.writeTabs();
						writer.sb.Append(k0);
						writer.sb.Append(':');
						writer.sb.Append(v0);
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
		writer.sb.Append("bossKill");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,RoleSocialData>");
		if(bossKill!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(bossKill.size());
			writer.sb.Append(')');
			writer.writeEnter();

			writer.writeLeftBrace();

			if(!bossKill.isEmpty())
			{
				int _freeVal1=bossKill.getFreeValue();

				int[] k1Keys=bossKill.getKeys();
				RoleSocialData[] v1Values=bossKill.getValues();
				
				for(int _kv1=k1Keys.Length-1;_kv1 >= 0;--_kv1)
				{
					int k1=k1Keys[_kv1];
					
					if(k1 != _freeVal1)
					{
						RoleSocialData v1=v1Values[_kv1];
						
						writer.writeTabs();
						writer.sb.Append(k1);
						writer.sb.Append(':');
						if(v1!=null)
						{
							// The nested record appends its own dump to the same writer, directly
							// after 'key:'.
							v1.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("RoleSocialData=null");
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

		writer.writeTabs();
		writer.sb.Append("bossDOMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,BeatBossData>");
		if(bossDOMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(bossDOMap.size());
			writer.sb.Append(')');
			writer.writeEnter();

			writer.writeLeftBrace();

			if(!bossDOMap.isEmpty())
			{
				int _freeVal2=bossDOMap.getFreeValue();

				int[] k2Keys=bossDOMap.getKeys();
				BeatBossData[] v2Values=bossDOMap.getValues();
				
				for(int _kv2=k2Keys.Length-1;_kv2 >= 0;--_kv2)
				{
					int k2=k2Keys[_kv2];
					
					if(k2 != _freeVal2)
					{
						BeatBossData v2=v2Values[_kv2];
						
						writer.writeTabs();
						writer.sb.Append(k2);
						writer.sb.Append(':');
						if(v2!=null)
						{
							v2.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("BeatBossData=null");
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

	/// <summary>
	/// Gives every field an empty map, so a freshly set-up object can be written without hitting
	/// the null-map errors.
	/// </summary>
	public override void initDefault()
	{
		totalDamages=new IntIntMap();
		bossKill=new IntObjectMap<RoleSocialData>();
		bossDOMap=new IntObjectMap<BeatBossData>();
	}

	/// <summary>
	/// Drops all three map references without touching the pool; initDefault or a read must run
	/// before the maps are used again.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
	totalDamages=null;
	bossKill=null;
	bossDOMap=null;

	}
}
