/*
 * Holds one row of the npcCharater table in a static IntObjectMap keyed by id. setGDic replaces
 * the map, addGDic merges rows and then deletes the keys listed under "gnpcCharater", and getG and
 * getGDic read the current map. toReadBytesFull and toWriteBytesFull visit the fields in one fixed
 * order: first the two jagged float arrays, then three int arrays, then the scalars. A field added
 * or moved in one method must be matched in the other.
 */
using System;
using ShineEngine;

/// <summary>
/// npcCharater表配置
/// </summary>
public class GNPCCharaterConfig:BaseConfig
{
	/// <summary>
	/// birth position
	/// </summary>
	public float[][] birthPosition;

	/// <summary>
	/// birth rotate
	/// </summary>
	public float[][] birthRotate;

	/// <summary>
	/// click anim ids
	/// </summary>
	public int[] clickAnimIds;

	/// <summary>
	/// default accessory
	/// </summary>
	public int[] defaultAccessory;

	/// <summary>
	/// default skin
	/// </summary>
	public int[] defaultSkin;

	/// <summary>
	/// half icon
	/// </summary>
	public string halfIcon;

	/// <summary>
	/// head bone root
	/// </summary>
	public string headBoneRoot;

	/// <summary>
	/// heigh
	/// </summary>
	public float heigh;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// idle anim name
	/// </summary>
	public string idleAnimName;

	/// <summary>
	/// max head angle
	/// </summary>
	public float maxHeadAngle;

	/// <summary>
	/// max speed
	/// </summary>
	public float maxSpeed;

	/// <summary>
	/// min head angle
	/// </summary>
	public float minHeadAngle;

	/// <summary>
	/// min speed
	/// </summary>
	public float minSpeed;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// res id
	/// </summary>
	public int resId;

	/// <summary>
	/// run anim name
	/// </summary>
	public string runAnimName;

	/// <summary>
	/// sex
	/// </summary>
	public int sex;

	/// <summary>
	/// unlock task id
	/// </summary>
	public int unlockTaskId;

	/// <summary>
	/// ward robe heigh
	/// </summary>
	public float wardRobeHeigh;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GNPCCharaterConfig> _dic=new IntObjectMap<GNPCCharaterConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GNPCCharaterConfig getG(int id)
	{
		// Reads from the current map. Until a map is set or merged, this is the empty map created
		// with the field.
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GNPCCharaterConfig> dic)
	{
		// Takes the caller's map by reference without copying it.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GNPCCharaterConfig> dic)
	{
		// Rows in dic overwrite rows with the same id, and the removals run afterwards, so a key
		// that is both added and listed for removal is absent at the end.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gnpcCharater");

		// With no removal keys, the merge alone is the result.
		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Convert.ToInt32 parses each key, so "1001" becomes 1001. A non-numeric key throws
			// FormatException and stops the loop.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GNPCCharaterConfig> getGDic()
	{
		// Hands out the live map, not a copy.
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The offset from startReadObj must be passed to endReadObj once the last field has been
		// read.
		int _off=stream.startReadObj();

		{
			int len1=stream.readLen();
			// The outer array is reused if its length matches the count just read; otherwise it is
			// reallocated.
			if(birthPosition==null || birthPosition.Length!=len1)
				birthPosition=new float[len1][];
			float[][] arr1=birthPosition;
			for(int i1=0;i1<len1;++i1)
			{
				float[] val1;
				// Each inner array has its own length prefix and is always newly allocated, so
				// rows may differ in length. For example, an outer count of 2 followed by inner
				// counts of 3 and 3 gives two rows of three floats each.
				int len2=stream.readLen();
				float[] arr2=new float[len2];
				for(int i2=0;i2<len2;++i2)
				{
					float val2;
					val2=stream.readFloat();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(birthRotate==null || birthRotate.Length!=len1)
				birthRotate=new float[len1][];
			float[][] arr1=birthRotate;
			for(int i1=0;i1<len1;++i1)
			{
				float[] val1;
				int len2=stream.readLen();
				float[] arr2=new float[len2];
				for(int i2=0;i2<len2;++i2)
				{
					float val2;
					val2=stream.readFloat();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(clickAnimIds==null || clickAnimIds.Length!=len1)
				clickAnimIds=new int[len1];
			int[] arr1=clickAnimIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(defaultAccessory==null || defaultAccessory.Length!=len1)
				defaultAccessory=new int[len1];
			int[] arr1=defaultAccessory;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(defaultSkin==null || defaultSkin.Length!=len1)
				defaultSkin=new int[len1];
			int[] arr1=defaultSkin;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// The scalar fields follow the array fields in exactly the order that toWriteBytesFull
		// writes them.
		halfIcon=stream.readUTF();

		headBoneRoot=stream.readUTF();

		heigh=stream.readFloat();

		id=stream.readInt();

		idleAnimName=stream.readUTF();

		maxHeadAngle=stream.readFloat();

		maxSpeed=stream.readFloat();

		minHeadAngle=stream.readFloat();

		minSpeed=stream.readFloat();

		name=stream.readUTF();

		resId=stream.readInt();

		runAnimName=stream.readUTF();

		sex=stream.readInt();

		unlockTaskId=stream.readInt();

		wardRobeHeigh=stream.readFloat();

		// Pairs with the startReadObj call above; the read must end here.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// A null outer array goes to nullObjError and no length is written for it. An empty array
		// writes a count of 0.
		if(birthPosition!=null)
		{
			float[][] arr1=birthPosition;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float[] val1=arr1[i1];
				// Each inner array is written as its own length followed by its floats, which
				// mirrors the nested read. A null inner array goes to nullObjError.
				if(val1!=null)
				{
					float[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						float val2=arr2[i2];
						stream.writeFloat(val2);
					}
				}
				else
				{
					nullObjError("birthPosition");
				}
			}
		}
		else
		{
			nullObjError("birthPosition");
		}

		if(birthRotate!=null)
		{
			float[][] arr1=birthRotate;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float[] val1=arr1[i1];
				if(val1!=null)
				{
					float[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						float val2=arr2[i2];
						stream.writeFloat(val2);
					}
				}
				else
				{
					nullObjError("birthRotate");
				}
			}
		}
		else
		{
			nullObjError("birthRotate");
		}

		if(clickAnimIds!=null)
		{
			int[] arr1=clickAnimIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("clickAnimIds");
		}

		if(defaultAccessory!=null)
		{
			int[] arr1=defaultAccessory;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("defaultAccessory");
		}

		if(defaultSkin!=null)
		{
			int[] arr1=defaultSkin;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("defaultSkin");
		}

		// From here on, the scalar fields are written in the same sequence in which
		// toReadBytesFull reads them.
		stream.writeUTF(halfIcon);

		stream.writeUTF(headBoneRoot);

		stream.writeFloat(heigh);

		stream.writeInt(id);

		stream.writeUTF(idleAnimName);

		stream.writeFloat(maxHeadAngle);

		stream.writeFloat(maxSpeed);

		stream.writeFloat(minHeadAngle);

		stream.writeFloat(minSpeed);

		stream.writeUTF(name);

		stream.writeInt(resId);

		stream.writeUTF(runAnimName);

		stream.writeInt(sex);

		stream.writeInt(unlockTaskId);

		stream.writeFloat(wardRobeHeigh);

		// Closes the object begun by startWriteObj, using the value that call returned.
		stream.endWriteObj(_off);
	}
}
