/*
 * Holds one row of a large level table in a static id-keyed map, plus TypeNightmareDic, an index
 * from nightmareType to the ids of that type. Rows arrive through setGDic (replace) or addGDic
 * (merge, then drop removal keys), and afterReadConfigAll must run after that so the index matches
 * the map. toReadBytesFull and toWriteBytesFull walk the fields in one fixed order, which is the
 * byte layout. Arrays are a length followed by their elements, nested arrays repeat that per row,
 * and againCurrency is a nested DIntData.
 */
using System;
using ShineEngine;

/// <summary>
/// gameNightmare表配置
/// </summary>
public class GGameNightmareConfig:BaseConfig
{
	/// <summary>
	/// again ad type
	/// </summary>
	public int againAdType;

	/// <summary>
	/// again currency
	/// </summary>
	public DIntData againCurrency;

	/// <summary>
	/// again time
	/// </summary>
	public int againTime;

	/// <summary>
	/// aim pos
	/// </summary>
	public float[] aimPos;

	/// <summary>
	/// body background
	/// </summary>
	public string bodyBackground;

	/// <summary>
	/// body makeup
	/// </summary>
	public int[] bodyMakeup;

	/// <summary>
	/// body wardrobe
	/// </summary>
	public int[] bodyWardrobe;

	/// <summary>
	/// bundle id
	/// </summary>
	public int bundleId;

	/// <summary>
	/// card group num
	/// </summary>
	public int cardGroupNum;

	/// <summary>
	/// card num
	/// </summary>
	public int cardNum;

	/// <summary>
	/// choose aim
	/// </summary>
	public string chooseAim;

	/// <summary>
	/// choose video
	/// </summary>
	public string chooseVideo;

	/// <summary>
	/// choose video question
	/// </summary>
	public int[] chooseVideoQuestion;

	/// <summary>
	/// choose video result
	/// </summary>
	public int[][] chooseVideoResult;

	/// <summary>
	/// choose video time
	/// </summary>
	public int[] chooseVideoTime;

	/// <summary>
	/// countdown
	/// </summary>
	public int countdown;

	/// <summary>
	/// enter bg
	/// </summary>
	public string enterBg;

	/// <summary>
	/// enter front
	/// </summary>
	public string enterFront;

	/// <summary>
	/// face background
	/// </summary>
	public string faceBackground;

	/// <summary>
	/// face makeup
	/// </summary>
	public int[] faceMakeup;

	/// <summary>
	/// face wardrobe
	/// </summary>
	public int[] faceWardrobe;

	/// <summary>
	/// fail countdown
	/// </summary>
	public int failCountdown;

	/// <summary>
	/// fly rotation
	/// </summary>
	public float flyRotation;

	/// <summary>
	/// fly time
	/// </summary>
	public float flyTime;

	/// <summary>
	/// going back time
	/// </summary>
	public int goingBackTime;

	/// <summary>
	/// hair wardrobe
	/// </summary>
	public int[] hairWardrobe;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// level id
	/// </summary>
	public int levelId;

	/// <summary>
	/// mv pause
	/// </summary>
	public float mvPause;

	/// <summary>
	/// nightmare type
	/// </summary>
	public int nightmareType;

	/// <summary>
	/// npc id
	/// </summary>
	public int npcId;

	/// <summary>
	/// outside level
	/// </summary>
	public int outsideLevel;

	/// <summary>
	/// resources
	/// </summary>
	public int resources;

	/// <summary>
	/// sheep grass weight
	/// </summary>
	public int sheepGrassWeight;

	/// <summary>
	/// start mv
	/// </summary>
	public string startMV;

	/// <summary>
	/// step ratio
	/// </summary>
	public int[] stepRatio;

	/// <summary>
	/// streak countdown
	/// </summary>
	public int streakCountdown;

	/// <summary>
	/// 噩梦类型->按id排的噩梦id
	/// </summary>
	public static IntObjectMap<SList<int>> TypeNightmareDic=new IntObjectMap<SList<int>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GGameNightmareConfig> _dic=new IntObjectMap<GGameNightmareConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameNightmareConfig getG(int id)
	{
		// Reads whatever map is current, so a later setGDic call changes what this returns.
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GGameNightmareConfig> dic)
	{
		// Only the reference is replaced; TypeNightmareDic is left as it was until
		// afterReadConfigAll runs again.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GGameNightmareConfig> dic)
	{
		// Rows in dic overwrite existing rows with the same id before any removals are applied.
		_dic.putAll(dic);

		// Removal keys are looked up under this table's name. Each must parse as an int, since
		// Convert.ToInt32 throws on other text. Because removal runs after the merge, a key also
		// present in dic is removed.
		string[] keys=BaseC.config.getRemoveKeyArr("gGameNightmare");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// A fresh map is built instead of clearing the old one, so a caller still holding the
		// previous TypeNightmareDic keeps the old snapshot unchanged.
		TypeNightmareDic=new IntObjectMap<SList<int>>();

		// Walking keys in sorted order makes each type's list ascending by id. For example, ids 7,
		// 3 and 5, all of type 2, give the list [3, 5, 7].
		IntList keys=_dic.getSortedKeyList();

		for(int i=0,len=keys.size();i<len;++i)
		{
			GGameNightmareConfig config=_dic.get(keys.get(i));
			// computeIfAbsent creates the list the first time a type is seen, so only types that
			// occur in the map get an entry.
			TypeNightmareDic.computeIfAbsent(config.nightmareType,k=>new SList<int>()).add(config.id);
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Base fields come first in the stream, so this call must precede the class's own reads,
		// mirroring toWriteBytesFull.
		base.toReadBytesFull(stream);

		// The offset returned here is handed back to endReadObj to close this object's block.
		int _off=stream.startReadObj();

		againAdType=stream.readInt();

		// A new DIntData is made on every read, so an againCurrency object held elsewhere is not
		// updated in place.
		againCurrency=new DIntData();
		againCurrency.readBytesFull(stream);

		againTime=stream.readInt();

		{
			// Each array is a length prefix followed by that many elements. The existing array is
			// reused when its length already matches and replaced otherwise, so a zero length
			// yields an empty array rather than null.
			int len1=stream.readLen();
			if(aimPos==null || aimPos.Length!=len1)
				aimPos=new float[len1];
			float[] arr1=aimPos;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		bodyBackground=stream.readUTF();

		{
			int len1=stream.readLen();
			if(bodyMakeup==null || bodyMakeup.Length!=len1)
				bodyMakeup=new int[len1];
			int[] arr1=bodyMakeup;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(bodyWardrobe==null || bodyWardrobe.Length!=len1)
				bodyWardrobe=new int[len1];
			int[] arr1=bodyWardrobe;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		bundleId=stream.readInt();

		cardGroupNum=stream.readInt();

		cardNum=stream.readInt();

		chooseAim=stream.readUTF();

		chooseVideo=stream.readUTF();

		{
			int len1=stream.readLen();
			if(chooseVideoQuestion==null || chooseVideoQuestion.Length!=len1)
				chooseVideoQuestion=new int[len1];
			int[] arr1=chooseVideoQuestion;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			// In this jagged array the outer array is reused only on a matching length, but each
			// inner row is always newly allocated from its own length prefix, so rows may differ
			// in size.
			int len1=stream.readLen();
			if(chooseVideoResult==null || chooseVideoResult.Length!=len1)
				chooseVideoResult=new int[len1][];
			int[][] arr1=chooseVideoResult;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				int[] arr2=new int[len2];
				for(int i2=0;i2<len2;++i2)
				{
					int val2;
					val2=stream.readInt();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(chooseVideoTime==null || chooseVideoTime.Length!=len1)
				chooseVideoTime=new int[len1];
			int[] arr1=chooseVideoTime;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		countdown=stream.readInt();

		enterBg=stream.readUTF();

		enterFront=stream.readUTF();

		faceBackground=stream.readUTF();

		{
			int len1=stream.readLen();
			if(faceMakeup==null || faceMakeup.Length!=len1)
				faceMakeup=new int[len1];
			int[] arr1=faceMakeup;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(faceWardrobe==null || faceWardrobe.Length!=len1)
				faceWardrobe=new int[len1];
			int[] arr1=faceWardrobe;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		failCountdown=stream.readInt();

		flyRotation=stream.readFloat();

		flyTime=stream.readFloat();

		goingBackTime=stream.readInt();

		{
			int len1=stream.readLen();
			if(hairWardrobe==null || hairWardrobe.Length!=len1)
				hairWardrobe=new int[len1];
			int[] arr1=hairWardrobe;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// id sits in the middle of the record, not first. Its position follows the fixed field
		// order and must stay in step with toWriteBytesFull.
		id=stream.readInt();

		levelId=stream.readInt();

		mvPause=stream.readFloat();

		// nightmareType is the value afterReadConfigAll groups rows by.
		nightmareType=stream.readInt();

		npcId=stream.readInt();

		outsideLevel=stream.readInt();

		resources=stream.readInt();

		sheepGrassWeight=stream.readInt();

		startMV=stream.readUTF();

		{
			int len1=stream.readLen();
			if(stepRatio==null || stepRatio.Length!=len1)
				stepRatio=new int[len1];
			int[] arr1=stepRatio;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		streakCountdown=stream.readInt();

		// Closes the block opened by startReadObj, using its offset.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The write order mirrors toReadBytesFull field by field; reordering either side breaks
		// reading of existing bytes.
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(againAdType);

		// Reference fields are checked before writing, and a null one is reported through
		// nullObjError with the field name instead of being written.
		if(againCurrency!=null)
		{
			againCurrency.writeBytesFull(stream);
		}
		else
		{
			nullObjError("againCurrency");
		}

		stream.writeInt(againTime);

		if(aimPos!=null)
		{
			float[] arr1=aimPos;
			// The length goes first so the reader can size the array before reading its elements.
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("aimPos");
		}

		stream.writeUTF(bodyBackground);

		if(bodyMakeup!=null)
		{
			int[] arr1=bodyMakeup;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("bodyMakeup");
		}

		if(bodyWardrobe!=null)
		{
			int[] arr1=bodyWardrobe;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("bodyWardrobe");
		}

		stream.writeInt(bundleId);

		stream.writeInt(cardGroupNum);

		stream.writeInt(cardNum);

		stream.writeUTF(chooseAim);

		stream.writeUTF(chooseVideo);

		if(chooseVideoQuestion!=null)
		{
			int[] arr1=chooseVideoQuestion;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("chooseVideoQuestion");
		}

		// The outer array and each inner row are checked separately, and both report under the
		// same field name.
		if(chooseVideoResult!=null)
		{
			int[][] arr1=chooseVideoResult;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				if(val1!=null)
				{
					int[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int val2=arr2[i2];
						stream.writeInt(val2);
					}
				}
				else
				{
					nullObjError("chooseVideoResult");
				}
			}
		}
		else
		{
			nullObjError("chooseVideoResult");
		}

		if(chooseVideoTime!=null)
		{
			int[] arr1=chooseVideoTime;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("chooseVideoTime");
		}

		stream.writeInt(countdown);

		stream.writeUTF(enterBg);

		stream.writeUTF(enterFront);

		stream.writeUTF(faceBackground);

		if(faceMakeup!=null)
		{
			int[] arr1=faceMakeup;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("faceMakeup");
		}

		if(faceWardrobe!=null)
		{
			int[] arr1=faceWardrobe;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("faceWardrobe");
		}

		stream.writeInt(failCountdown);

		stream.writeFloat(flyRotation);

		stream.writeFloat(flyTime);

		stream.writeInt(goingBackTime);

		if(hairWardrobe!=null)
		{
			int[] arr1=hairWardrobe;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("hairWardrobe");
		}

		stream.writeInt(id);

		stream.writeInt(levelId);

		stream.writeFloat(mvPause);

		stream.writeInt(nightmareType);

		stream.writeInt(npcId);

		stream.writeInt(outsideLevel);

		stream.writeInt(resources);

		stream.writeInt(sheepGrassWeight);

		stream.writeUTF(startMV);

		if(stepRatio!=null)
		{
			int[] arr1=stepRatio;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("stepRatio");
		}

		stream.writeInt(streakCountdown);

		// Closes the block opened by startWriteObj, using its offset.
		stream.endWriteObj(_off);
	}
}
