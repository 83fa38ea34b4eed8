/*
 * Holds an integer set, a counter named integral, a flag receivedFinalReward and an int-keyed map
 * of IntLongData, and moves them through the ShineEngine BaseData operations. The full and simple
 * byte readers and writers share one field order: collectItemIdSet, integral, receivedFinalReward,
 * then freeBoxMap. That order differs from the declaration order, so all four methods must change
 * together. Readers reuse an existing container when there is one and allocate it when null, so
 * they still work after toRelease has nulled the containers. toShadowCopy shares the container
 * references, while toCopy builds separate containers and clones each map value.
 */
using ShineEngine;


/// <summary>
/// DIY收藏界面组数据(Server)
/// </summary>
public class DiyCollectData:BaseData
{
	/// <summary>
	/// The constructor stores this id in _dataID, so every instance reports it as its type id.
	/// </summary>
	public const int dataID=6383;
	public int integral;
	public bool receivedFinalReward;
	/// <summary>
	/// Values are expected to be non-null, because both writers report a null value through
	/// nullObjError instead of writing it.
	/// </summary>
	public IntObjectMap<IntLongData> freeBoxMap;
	public IntSet collectItemIdSet;
	public DiyCollectData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "DiyCollectData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned here is handed back to endReadObj, which brackets all fields of the
		// full form; the simple form reads the same fields without this bracket.
		int _off_=stream.startReadObj();
		var arr=collectItemIdSet;
		int len1 = stream.readLen();
		// A present set is cleared and refilled in place, so any holder sharing it through
		// toShadowCopy sees the new contents; a null set, as left by toRelease, is replaced with a
		// new one.
		if(arr!=null)
		{
			arr.clear();
			arr.ensureCapacity(len1);
		}
		else
		{
			arr=collectItemIdSet=new IntSet();
		}
		var aatemp1=arr;
		// Runs exactly len1 times, and counting down does not matter because a set has no order;
		// for example, len1 = 3 reads three ints.
		for(int i1=len1-1;i1>=0;--i1)
		{
			int v4;
			v4=stream.readInt();
			aatemp1.add(v4);
		}
		integral=stream.readInt();
		receivedFinalReward=stream.readBoolean();
		var arr2=freeBoxMap;
		int len3 = stream.readLen();
		if(arr2!=null)
		{
			arr2.clear();
			arr2.ensureCapacity(len3);
		}
		else
		{
			arr2=freeBoxMap=new IntObjectMap<IntLongData>(len3);
		}
		var aatemp2=arr2;
		for(int i3=len3-1;i3>=0;--i3)
		{
			int v6;
			IntLongData v7;
			v6=stream.readInt();
			// An exact IntLongData is kept as it is. Otherwise a new IntLongData is shadow-copied
			// from the decoded object, and throwTypeReadError is called first when the decoded
			// type is not a base type of IntLongData.
			BaseData ddd;ddd=stream.readDataFullNotNull();if(ddd!=null){if(ddd is IntLongData){v7=(IntLongData)ddd;}else{v7=new IntLongData();if(!ddd.GetType().IsAssignableFrom(typeof(IntLongData))){stream.throwTypeReadError(typeof(IntLongData),ddd.GetType());} v7.shadowCopy(ddd);}}else{v7=null;};
			aatemp2.put(v6,v7);
		}
		stream.endReadObj(_off_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		// A null set writes no length and is reported through nullObjError; initDefault or a
		// previous read keeps it non-null.
		if(collectItemIdSet!=null)
		{
			var arr=collectItemIdSet;
			stream.writeLen(arr.size());
			if(!arr.isEmpty())
			{
				// The set exposes its raw slot array, and slots equal to getFreeValue() are empty
				// and skipped. Values therefore come out in reverse slot order, not insertion
				// order.
				int _freeValue=arr.getFreeValue();
				var v6=arr.getKeys();
				int v5;
				for(int i2=v6.Length - 1;i2 >= 0;--i2)
				{
					if((v5=v6[i2])!=_freeValue)
					{
						stream.writeInt(v5);
					}
				}
			}
		}
		else
		{
			nullObjError("collectItemIdSet");
		}
		stream.writeInt(integral);
		stream.writeBoolean(receivedFinalReward);
		if(freeBoxMap!=null)
		{
			var arr2=freeBoxMap;
			stream.writeLen(arr2.size());
			if(!arr2.isEmpty())
			{
				// The key and value arrays are parallel slot arrays, so index i4 in both refers to
				// the same entry, written as the int key followed by the nested object.
				int _freeValue2=arr2.getFreeValue();
				var v10=arr2.getKeys();
				var v11=arr2.getValues();
				int v8;
				IntLongData v9;
				for(int i4=v10.Length - 1;i4 >= 0;--i4)
				{
					if((v8=v10[i4])!=_freeValue2)
					{
						v9=v11[i4];
						stream.writeInt(v8);
						if(v9!=null)
						{
							stream.writeDataFullNotNull((BaseData)v9);
						}
						else
						{
							nullObjError("freeBoxMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("freeBoxMap");
		}
		stream.endWriteObj(_off_);
	}
	
	/// <summary>
	/// Mirrors toReadBytesFull without the object bracket, and casts each nested value straight to
	/// IntLongData instead of checking its type and shadow-copying it.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		var arr=collectItemIdSet;
		int len1 = stream.readLen();
		if(arr!=null)
		{
			arr.clear();
			arr.ensureCapacity(len1);
		}
		else
		{
			arr=collectItemIdSet=new IntSet();
		}
		var aatemp1=arr;
		for(int i1=len1-1;i1>=0;--i1)
		{
			int v4;
			v4=stream.readInt();
			aatemp1.add(v4);
		}
		integral=stream.readInt();
		receivedFinalReward=stream.readBoolean();
		var arr2=freeBoxMap;
		int len3 = stream.readLen();
		if(arr2!=null)
		{
			arr2.clear();
			arr2.ensureCapacity(len3);
		}
		else
		{
			arr2=freeBoxMap=new IntObjectMap<IntLongData>(len3);
		}
		var aatemp2=arr2;
		for(int i3=len3-1;i3>=0;--i3)
		{
			int v6;
			IntLongData v7;
			v6=stream.readInt();
			v7=(IntLongData)stream.readDataSimpleNotNull();
			aatemp2.put(v6,v7);
		}
	}
	
	/// <summary>
	/// Must emit fields in exactly the order toReadBytesSimple consumes them.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(collectItemIdSet!=null)
		{
			var arr=collectItemIdSet;
			stream.writeLen(arr.size());
			if(!arr.isEmpty())
			{
				int _freeValue=arr.getFreeValue();
				var v6=arr.getKeys();
				int v5;
				for(int i2=v6.Length - 1;i2 >= 0;--i2)
				{
					if((v5=v6[i2])!=_freeValue)
					{
						stream.writeInt(v5);
					}
				}
			}
		}
		else
		{
			nullObjError("collectItemIdSet");
		}
		stream.writeInt(integral);
		stream.writeBoolean(receivedFinalReward);
		if(freeBoxMap!=null)
		{
			var arr2=freeBoxMap;
			stream.writeLen(arr2.size());
			if(!arr2.isEmpty())
			{
				int _freeValue2=arr2.getFreeValue();
				var v10=arr2.getKeys();
				var v11=arr2.getValues();
				int v8;
				IntLongData v9;
				for(int i4=v10.Length - 1;i4 >= 0;--i4)
				{
					if((v8=v10[i4])!=_freeValue2)
					{
						v9=v11[i4];
						stream.writeInt(v8);
						if(v9!=null)
						{
							stream.writeDataSimpleNotNull((BaseData)v9);
						}
						else
						{
							nullObjError("freeBoxMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("freeBoxMap");
		}
	}

	protected override void toShadowCopy(BaseData data)
	{
		// An argument of any other type leaves this instance unchanged.
		if(!(data is DiyCollectData))
			return;

		DiyCollectData mData=(DiyCollectData)data;
		// Assigns the same container references, so later changes to either object's set or map
		// show up in both.
		collectItemIdSet=mData.collectItemIdSet;
		integral=mData.integral;
		receivedFinalReward=mData.receivedFinalReward;
		freeBoxMap=mData.freeBoxMap;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is DiyCollectData))
			return;

		DiyCollectData mData=(DiyCollectData)data;
		// Deep copy: the set is refilled value by value and each map value is cloned, so the two
		// objects end up sharing no containers.
		if(mData.collectItemIdSet!=null)
		{
			var arr=collectItemIdSet;
			var arr2=mData.collectItemIdSet;
			if(arr!=null)
			{
				arr.clear();
				arr.ensureCapacity(arr2.size());
			}
			else
			{
				arr=collectItemIdSet=new IntSet();
			}
			var aatemp1=arr;
			if(!arr2.isEmpty())
			{
				int _freeValue1=arr2.getFreeValue();
				var v4=arr2.getKeys();
				int v3;
				for(int i2=v4.Length - 1;i2 >= 0;--i2)
				{
					if((v3=v4[i2])!=_freeValue1)
					{
						int v2;
						v2=v3;
						aatemp1.add(v2);
					}
				}
			}
		}
		else
		{
			// A null source container makes this container null too, and the null is then
			// reported.
			collectItemIdSet=null;
			nullObjError("collectItemIdSet");
		}
		integral=mData.integral;
		receivedFinalReward=mData.receivedFinalReward;
		if(mData.freeBoxMap!=null)
		{
			var arr3=freeBoxMap;
			var arr4=mData.freeBoxMap;
			if(arr3!=null)
			{
				arr3.clear();
				arr3.ensureCapacity(arr4.size());
			}
			else
			{
				arr3=freeBoxMap=new IntObjectMap<IntLongData>(arr4.size());
			}
			var aatemp2=arr3;
			if(!arr4.isEmpty())
			{
				int _freeValue3=arr4.getFreeValue();
				var v7=arr4.getKeys();
				var v8=arr4.getValues();
				int v5;
				IntLongData v6;
				for(int i4=v7.Length - 1;i4 >= 0;--i4)
				{
					if((v5=v7[i4])!=_freeValue3)
					{
						v6=v8[i4];
						int v2;
						v2=v5;
						IntLongData v3;
						if(v6!=null)
						{
							v3=(IntLongData)v6.clone();
						}
						else
						{
							v3=null;
							nullObjError("freeBoxMapU");
						}
						aatemp2.put(v2,v3);
					}
				}
			}
		}
		else
		{
			freeBoxMap=null;
			nullObjError("freeBoxMap");
		}
	}

	protected override bool toDataEquals(BaseData data)
	{
		// Cast without a type check, so callers must pass a DiyCollectData.
		DiyCollectData mData=(DiyCollectData)data;
		if(mData.collectItemIdSet!=null)
		{
			if(collectItemIdSet==null)
				return false;
			// Equal sizes plus every local value being present in the other set proves the sets
			// are equal. For example, {1,2} against {2,1} matches, while {1,2} against {1,3} fails
			// at 2.
			if(collectItemIdSet.size()!=mData.collectItemIdSet.size())
				return false;
			var arr2=mData.collectItemIdSet;
			if(!collectItemIdSet.isEmpty())
			{
				int _freeValue1=collectItemIdSet.getFreeValue();
				var v3=collectItemIdSet.getKeys();
				int v2;
				for(int i2=v3.Length - 1;i2 >= 0;--i2)
				{
					if((v2=v3[i2])!=_freeValue1)
					{
						if(!arr2.contains(v2))
							return false;
					}
				}
			}
		}
		else if(collectItemIdSet!=null)
			return false;
		if(integral!=mData.integral)
			return false;
		if(receivedFinalReward!=mData.receivedFinalReward)
			return false;
		if(mData.freeBoxMap!=null)
		{
			if(freeBoxMap==null)
				return false;
			if(freeBoxMap.size()!=mData.freeBoxMap.size())
				return false;
			var arr4=mData.freeBoxMap;
			if(!freeBoxMap.isEmpty())
			{
				int _freeValue2=freeBoxMap.getFreeValue();
				var v6=freeBoxMap.getKeys();
				var v7=freeBoxMap.getValues();
				int v4;
				IntLongData v5;
				for(int i4=v6.Length - 1;i4 >= 0;--i4)
				{
					if((v4=v6[i4])!=_freeValue2)
					{
						v5=v7[i4];
						// A null result from get counts as a null value, so it matches only a null
						// local value; non-null values are compared with dataEquals.
						var v2=arr4.get(v4);
						if(v2!=null)
						{
							if(v5==null)
								return false;
							if(!v5.dataEquals(v2))
								return false;
						}
						else if(v5!=null)
							return false;
					}
				}
			}
		}
		else if(freeBoxMap!=null)
			return false;
		return true;
	}
	
	/// <summary>
	/// Writes an indented dump with one name:value line per field. Each container appears as its
	/// type followed by (size) and one element per line inside braces, or as =null; for example,
	/// two ids give collectItemIdSet:Set&lt;int&gt;(2) and then a braced block.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("collectItemIdSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(collectItemIdSet!=null)
		{
			var arr=collectItemIdSet;
			writer.sb.Append('(');
			writer.sb.Append(arr.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!arr.isEmpty())
			{
				int _freeValue=arr.getFreeValue();
				var v6=arr.getKeys();
				int v5;
				for(int i2=v6.Length - 1;i2 >= 0;--i2)
				{
					if((v5=v6[i2])!=_freeValue)
					{
						writer.writeTabs();
						writer.sb.Append(v5);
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
		writer.sb.Append("integral");
		writer.sb.Append(':');
		writer.sb.Append(integral);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("receivedFinalReward");
		writer.sb.Append(':');
		writer.sb.Append(receivedFinalReward);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("freeBoxMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,IntLongData>");
		if(freeBoxMap!=null)
		{
			var arr2=freeBoxMap;
			writer.sb.Append('(');
			writer.sb.Append(arr2.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!arr2.isEmpty())
			{
				int _freeValue2=arr2.getFreeValue();
				var v10=arr2.getKeys();
				var v11=arr2.getValues();
				int v8;
				IntLongData v9;
				for(int i4=v10.Length - 1;i4 >= 0;--i4)
				{
					if((v8=v10[i4])!=_freeValue2)
					{
						v9=v11[i4];
						writer.writeTabs();
						writer.sb.Append(v8);
						writer.sb.Append(':');
						if(v9!=null)
						{
							v9.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("IntLongData=null");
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
	/// Creates only the two empty containers; integral and receivedFinalReward keep their current
	/// values.
	/// </summary>
	public override void initDefault()
	{
		collectItemIdSet = new IntSet();
		freeBoxMap=new IntObjectMap<IntLongData>();
	}

	protected override void toRelease(DataPool pool)
	{
		// The containers are dropped rather than cleared, so writers need initDefault or a read
		// before use, while readers recreate the containers themselves.
		collectItemIdSet = null;
		integral = 0;
		receivedFinalReward = false;
		freeBoxMap = null;
	}
}
