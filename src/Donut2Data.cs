/*
 * Holds a curStep counter and an int-keyed map of Donut2StageData entries, and implements the
 * ShineEngine BaseData operations for them. In both the full and simple byte forms, curStep comes
 * first, followed by the map's length and its key/stage pairs. Each stage is written with the
 * matching full or simple call. The map starts empty from the field initializer; toRelease nulls
 * it, and initDefault or any read recreates it. toShadowCopy shares the map, while toCopy clones
 * every stage into a new or reused map.
 */
using ShineEngine;


/// <summary>
/// 甜甜圈组数据（Server）
/// </summary>
public class Donut2Data:BaseData
{
	public const int dataID=6160;
	public int curStep;
	/// <summary>
	/// Created when the instance is built, so a fresh instance can be written without calling
	/// initDefault. Stages are expected non-null, because the writers report null entries through
	/// nullObjError.
	/// </summary>
	public IntObjectMap<Donut2StageData> stageMap=new IntObjectMap<Donut2StageData>();
	public Donut2Data()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "Donut2Data";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_=stream.startReadObj();
		curStep=stream.readInt();
		var arr=stageMap;
		int len1 = stream.readLen();
		// Clears and reuses the current map, or allocates one sized to len1 when toRelease left it
		// null.
		if(arr!=null)
		{
			arr.clear();
			arr.ensureCapacity(len1);
		}
		else
		{
			arr=stageMap=new IntObjectMap<Donut2StageData>(len1);
		}
		var aatemp1=arr;
		for(int i1=len1-1;i1>=0;--i1)
		{
			int v2;
			Donut2StageData v3;
			v2=stream.readInt();
			// An exact Donut2StageData is kept. Otherwise a new Donut2StageData is shadow-copied
			// from the decoded object, with throwTypeReadError called first when its type is not a
			// base type of Donut2StageData.
			BaseData ddd;ddd=stream.readDataFullNotNull();if(ddd!=null){if(ddd is Donut2StageData){v3=(Donut2StageData)ddd;}else{v3=new Donut2StageData();if(!ddd.GetType().IsAssignableFrom(typeof(Donut2StageData))){stream.throwTypeReadError(typeof(Donut2StageData),ddd.GetType());} v3.shadowCopy(ddd);}}else{v3=null;};
			aatemp1.put(v2,v3);
		}
		stream.endReadObj(_off_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		stream.writeInt(curStep);
		if(stageMap!=null)
		{
			var arr=stageMap;
			stream.writeLen(arr.size());
			if(!arr.isEmpty())
			{
				// Walks the parallel key and value slot arrays from the end and skips slots
				// holding the free value, so pairs come out in slot order, not insertion order.
				int _freeValue=arr.getFreeValue();
				var v7=arr.getKeys();
				var v8=arr.getValues();
				int v5;
				Donut2StageData v6;
				for(int i2=v7.Length - 1;i2 >= 0;--i2)
				{
					if((v5=v7[i2])!=_freeValue)
					{
						v6=v8[i2];
						stream.writeInt(v5);
						if(v6!=null)
						{
							stream.writeDataFullNotNull((BaseData)v6);
						}
						else
						{
							nullObjError("stageMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("stageMap");
		}
		stream.endWriteObj(_off_);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		curStep=stream.readInt();
		var arr=stageMap;
		int len1 = stream.readLen();
		if(arr!=null)
		{
			arr.clear();
			arr.ensureCapacity(len1);
		}
		else
		{
			arr=stageMap=new IntObjectMap<Donut2StageData>(len1);
		}
		var aatemp1=arr;
		for(int i1=len1-1;i1>=0;--i1)
		{
			int v2;
			Donut2StageData v3;
			v2=stream.readInt();
			// The simple form casts the nested object directly, without the type check done by the
			// full reader.
			v3=(Donut2StageData)stream.readDataSimpleNotNull();
			aatemp1.put(v2,v3);
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(curStep);
		if(stageMap!=null)
		{
			var arr=stageMap;
			stream.writeLen(arr.size());
			if(!arr.isEmpty())
			{
				int _freeValue=arr.getFreeValue();
				var v7=arr.getKeys();
				var v8=arr.getValues();
				int v5;
				Donut2StageData v6;
				for(int i2=v7.Length - 1;i2 >= 0;--i2)
				{
					if((v5=v7[i2])!=_freeValue)
					{
						v6=v8[i2];
						stream.writeInt(v5);
						if(v6!=null)
						{
							stream.writeDataSimpleNotNull((BaseData)v6);
						}
						else
						{
							nullObjError("stageMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("stageMap");
		}
	}

	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is Donut2Data))
			return;

		Donut2Data mData=(Donut2Data)data;
		curStep=mData.curStep;
		// Shares the map reference with the source, so stage changes through either object affect
		// both.
		stageMap=mData.stageMap;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is Donut2Data))
			return;

		Donut2Data mData=(Donut2Data)data;
		curStep=mData.curStep;
		// Each stage is cloned, so later edits to stages in one object do not reach the other.
		if(mData.stageMap!=null)
		{
			var arr=stageMap;
			var arr2=mData.stageMap;
			if(arr!=null)
			{
				arr.clear();
				arr.ensureCapacity(arr2.size());
			}
			else
			{
				arr=stageMap=new IntObjectMap<Donut2StageData>(arr2.size());
			}
			var aatemp1=arr;
			if(!arr2.isEmpty())
			{
				int _freeValue1=arr2.getFreeValue();
				var v6=arr2.getKeys();
				var v7=arr2.getValues();
				int v3;
				Donut2StageData v4;
				for(int i2=v6.Length - 1;i2 >= 0;--i2)
				{
					if((v3=v6[i2])!=_freeValue1)
					{
						v4=v7[i2];
						int v2;
						v2=v3;
						Donut2StageData v5;
						if(v4!=null)
						{
							v5=(Donut2StageData)v4.clone();
						}
						else
						{
							v5=null;
							nullObjError("stageMapU");
						}
						aatemp1.put(v2,v5);
					}
				}
			}
		}
		else
		{
			stageMap=null;
			nullObjError("stageMap");
		}
	}

	protected override bool toDataEquals(BaseData data)
	{
		Donut2Data mData=(Donut2Data)data;
		if(curStep!=mData.curStep)
			return false;
		if(mData.stageMap!=null)
		{
			if(stageMap==null)
				return false;
			if(stageMap.size()!=mData.stageMap.size())
				return false;
			var arr4=mData.stageMap;
			if(!stageMap.isEmpty())
			{
				int _freeValue1=stageMap.getFreeValue();
				var v6=stageMap.getKeys();
				var v7=stageMap.getValues();
				int v4;
				Donut2StageData v5;
				for(int i2=v6.Length - 1;i2 >= 0;--i2)
				{
					if((v4=v6[i2])!=_freeValue1)
					{
						v5=v7[i2];
						// Sizes already match, so checking each local key against the other map
						// covers both directions. Stages are compared with dataEquals, and a null
						// from get matches only a null local stage.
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
		else if(stageMap!=null)
			return false;
		return true;
	}
	
	/// <summary>
	/// For curStep 2 and one stage at key 1, the output is curStep:2, then
	/// stageMap:Map&lt;int,Donut2StageData&gt;(1), then a braced block whose line reads 1: followed
	/// by that stage's own dump.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("curStep");
		writer.sb.Append(':');
		writer.sb.Append(curStep);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("stageMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,Donut2StageData>");
		if(stageMap!=null)
		{
			var arr=stageMap;
			writer.sb.Append('(');
			writer.sb.Append(arr.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!arr.isEmpty())
			{
				int _freeValue=arr.getFreeValue();
				var v7=arr.getKeys();
				var v8=arr.getValues();
				int v5;
				Donut2StageData v6;
				for(int i2=v7.Length - 1;i2 >= 0;--i2)
				{
					if((v5=v7[i2])!=_freeValue)
					{
						v6=v8[i2];
						writer.writeTabs();
						writer.sb.Append(v5);
						writer.sb.Append(':');
						if(v6!=null)
						{
							v6.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("Donut2StageData=null");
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

	public override void initDefault()
	{
		stageMap=new IntObjectMap<Donut2StageData>();
	}

	/// <summary>
	/// Nulls the map rather than clearing it; readers and initDefault recreate it.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		curStep = 0;
		stageMap = null;
	}
}
