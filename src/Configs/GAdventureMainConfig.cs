/*
 * Holds one adventureMain row, the largest record here. It covers the score currency and icons,
 * camera range and size, cloud ids, grand prize texts, hall data and NPC ids, score thresholds and
 * phased rewards, package display settings, action ids, and a single DIntData cost beside a
 * DIntData reward array. Rows sit in a static int-keyed map that setGDic replaces, addGDic extends
 * and prunes, getG reads by id and getGDic returns whole. Both byte methods must list fields in
 * identical order and type, because every value is read by position; adding or moving a field
 * means editing both together.
 */
using System;
using ShineEngine;

/// <summary>
/// adventureMain表配置
/// </summary>
public class GAdventureMainConfig:BaseConfig
{
	/// <summary>
	/// adventure score currency id
	/// </summary>
	public int adventureScoreCurrencyId;

	/// <summary>
	/// adventure score outer icon
	/// </summary>
	public string adventureScoreOuterIcon;

	/// <summary>
	/// adventure tigger fade in out distance
	/// </summary>
	public float adventureTiggerFadeInOutDistance;

	/// <summary>
	/// audio bgm id
	/// </summary>
	public int audioBgmId;

	/// <summary>
	/// auto find cost
	/// </summary>
	public DIntData autoFindCost;

	/// <summary>
	/// auto find unlock
	/// </summary>
	public int autoFindUnlock;

	/// <summary>
	/// build id
	/// </summary>
	public int buildId;

	/// <summary>
	/// camera range
	/// </summary>
	public float[][] cameraRange;

	/// <summary>
	/// camera size
	/// </summary>
	public float[] cameraSize;

	/// <summary>
	/// clear cloud
	/// </summary>
	public int[] clearCloud;

	/// <summary>
	/// complete map stage
	/// </summary>
	public int completeMapStage;

	/// <summary>
	/// currency id
	/// </summary>
	public int currencyId;

	/// <summary>
	/// fail action id
	/// </summary>
	public int failActionId;

	/// <summary>
	/// grand prize icon
	/// </summary>
	public string grandPrizeIcon;

	/// <summary>
	/// grand prize image
	/// </summary>
	public string grandPrizeImage;

	/// <summary>
	/// grand prize reward
	/// </summary>
	public string grandPrizeReward;

	/// <summary>
	/// grand prize title
	/// </summary>
	public string grandPrizeTitle;

	/// <summary>
	/// hall init data id
	/// </summary>
	public int[] hallInitDataId;

	/// <summary>
	/// hall npc id
	/// </summary>
	public int[] hallNpcId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// item type icon
	/// </summary>
	public string[] itemTypeIcon;

	/// <summary>
	/// need score
	/// </summary>
	public int[] needScore;

	/// <summary>
	/// package day count
	/// </summary>
	public int packageDayCount;

	/// <summary>
	/// package show count not enough
	/// </summary>
	public int packageShowCountNotEnough;

	/// <summary>
	/// package show when not enough
	/// </summary>
	public bool packageShowWhenNotEnough;

	/// <summary>
	/// phased icons
	/// </summary>
	public string[] phasedIcons;

	/// <summary>
	/// phased need scores
	/// </summary>
	public int[] phasedNeedScores;

	/// <summary>
	/// phased reward ids
	/// </summary>
	public int[] phasedRewardIDs;

	/// <summary>
	/// phased score icon
	/// </summary>
	public string phasedScoreIcon;

	/// <summary>
	/// phased show item ids
	/// </summary>
	public int[] phasedShowItemIDs;

	/// <summary>
	/// pre unlock background
	/// </summary>
	public string preUnlockBackground;

	/// <summary>
	/// reward
	/// </summary>
	public DIntData[] reward;

	/// <summary>
	/// score icon
	/// </summary>
	public string scoreIcon;

	/// <summary>
	/// score reward ids
	/// </summary>
	public int[] scoreRewardIDs;

	/// <summary>
	/// start action id
	/// </summary>
	public int startActionId;

	/// <summary>
	/// success action id
	/// </summary>
	public int successActionId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GAdventureMainConfig> _dic=new IntObjectMap<GAdventureMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GAdventureMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GAdventureMainConfig> dic)
	{
		// The given map is stored as is, so later addGDic calls mutate that same object.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GAdventureMainConfig> dic)
	{
		// Entries are merged before the removal keys under "gAdventureMain" are applied, so a key
		// present in both ends up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gAdventureMain");

		if(keys==null)
			return;

		// Each removal key is a string parsed with Convert.ToInt32; a non-numeric key throws
		// FormatException and leaves the later keys in place.
		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GAdventureMainConfig> getGDic()
	{
		// Hands out the live map itself, so changes made through it are visible to getG.
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Base class fields come first in the stream, before the startReadObj bracket.
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		adventureScoreCurrencyId=stream.readInt();

		adventureScoreOuterIcon=stream.readUTF();

		// Read with readFloat to match writeFloat in toWriteBytesFull; changing either side alone
		// shifts every later field.
		adventureTiggerFadeInOutDistance=stream.readFloat();

		audioBgmId=stream.readInt();

		// autoFindCost is always a new DIntData on read, unlike the array fields, which may reuse
		// an existing array. It consumes whatever DIntData.writeBytesFull produced.
		autoFindCost=new DIntData();
		autoFindCost.readBytesFull(stream);

		autoFindUnlock=stream.readInt();

		buildId=stream.readInt();

		{
			int len1=stream.readLen();
			// The outer float array is reused when its length matches, but each row is rebuilt as
			// a new float[len2]. For example, outer length 2 with inner lengths 2 and 2 gives two
			// new float[2] rows.
			if(cameraRange==null || cameraRange.Length!=len1)
				cameraRange=new float[len1][];
			float[][] arr1=cameraRange;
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
			// cameraSize is a flat float array: one length, then that many floats.
			if(cameraSize==null || cameraSize.Length!=len1)
				cameraSize=new float[len1];
			float[] arr1=cameraSize;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			// Here clearCloud is an int array, unlike the float array of the same name in
			// GAdventureItemConfig, so these reads must stay readInt.
			if(clearCloud==null || clearCloud.Length!=len1)
				clearCloud=new int[len1];
			int[] arr1=clearCloud;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		completeMapStage=stream.readInt();

		currencyId=stream.readInt();

		failActionId=stream.readInt();

		// Four prize strings are read one after another in this fixed order.
		grandPrizeIcon=stream.readUTF();

		grandPrizeImage=stream.readUTF();

		grandPrizeReward=stream.readUTF();

		grandPrizeTitle=stream.readUTF();

		{
			// hallInitDataId and hallNpcId are consecutive int arrays. Each keeps its existing
			// array when the incoming length matches and overwrites the old values in place.
			int len1=stream.readLen();
			if(hallInitDataId==null || hallInitDataId.Length!=len1)
				hallInitDataId=new int[len1];
			int[] arr1=hallInitDataId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(hallNpcId==null || hallNpcId.Length!=len1)
				hallNpcId=new int[len1];
			int[] arr1=hallNpcId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// id is read mid-record, after the hall arrays, so it is not available until the earlier
		// fields have been consumed.
		id=stream.readInt();

		{
			// String arrays follow the same pattern: a length, then one readUTF per element.
			int len1=stream.readLen();
			if(itemTypeIcon==null || itemTypeIcon.Length!=len1)
				itemTypeIcon=new string[len1];
			string[] arr1=itemTypeIcon;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(needScore==null || needScore.Length!=len1)
				needScore=new int[len1];
			int[] arr1=needScore;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// packageDayCount and packageShowCountNotEnough are plain ints read before the boolean
		// flag.
		packageDayCount=stream.readInt();

		packageShowCountNotEnough=stream.readInt();

		// A single boolean, read with readBoolean to match writeBoolean.
		packageShowWhenNotEnough=stream.readBoolean();

		{
			int len1=stream.readLen();
			if(phasedIcons==null || phasedIcons.Length!=len1)
				phasedIcons=new string[len1];
			string[] arr1=phasedIcons;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			// phasedIcons, phasedNeedScores, phasedRewardIDs and phasedShowItemIDs are read as
			// separate arrays, each with its own length, so nothing here forces them to be equally
			// long.
			int len1=stream.readLen();
			if(phasedNeedScores==null || phasedNeedScores.Length!=len1)
				phasedNeedScores=new int[len1];
			int[] arr1=phasedNeedScores;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(phasedRewardIDs==null || phasedRewardIDs.Length!=len1)
				phasedRewardIDs=new int[len1];
			int[] arr1=phasedRewardIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// A lone string sits between phasedRewardIDs and phasedShowItemIDs, so these arrays cannot
		// be regrouped on one side only.
		phasedScoreIcon=stream.readUTF();

		{
			int len1=stream.readLen();
			if(phasedShowItemIDs==null || phasedShowItemIDs.Length!=len1)
				phasedShowItemIDs=new int[len1];
			int[] arr1=phasedShowItemIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		preUnlockBackground=stream.readUTF();

		{
			// Each reward entry is a fresh DIntData, even when the array itself is reused.
			int len1=stream.readLen();
			if(reward==null || reward.Length!=len1)
				reward=new DIntData[len1];
			DIntData[] arr1=reward;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		scoreIcon=stream.readUTF();

		{
			// An incoming length of zero yields an empty array rather than null, so scoreRewardIDs
			// is non-null after a read.
			int len1=stream.readLen();
			if(scoreRewardIDs==null || scoreRewardIDs.Length!=len1)
				scoreRewardIDs=new int[len1];
			int[] arr1=scoreRewardIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// The two action ids close the record; startActionId must precede successActionId on both
		// sides.
		startActionId=stream.readInt();

		successActionId=stream.readInt();

		// endReadObj receives the offset returned by startReadObj at the top of the method.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Base fields are written first so the read side, which calls base.toReadBytesFull first,
		// finds them in the same place.
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(adventureScoreCurrencyId);

		stream.writeUTF(adventureScoreOuterIcon);

		stream.writeFloat(adventureTiggerFadeInOutDistance);

		stream.writeInt(audioBgmId);

		// A null autoFindCost is reported through nullObjError instead of being written.
		if(autoFindCost!=null)
		{
			autoFindCost.writeBytesFull(stream);
		}
		else
		{
			nullObjError("autoFindCost");
		}

		stream.writeInt(autoFindUnlock);

		stream.writeInt(buildId);

		if(cameraRange!=null)
		{
			float[][] arr1=cameraRange;
			// Writes the outer length first, then for each row its own length and its floats.
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float[] val1=arr1[i1];
				// A null row is reported under the field name cameraRange.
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
					nullObjError("cameraRange");
				}
			}
		}
		else
		{
			nullObjError("cameraRange");
		}

		if(cameraSize!=null)
		{
			float[] arr1=cameraSize;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("cameraSize");
		}

		if(clearCloud!=null)
		{
			int[] arr1=clearCloud;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("clearCloud");
		}

		stream.writeInt(completeMapStage);

		stream.writeInt(currencyId);

		stream.writeInt(failActionId);

		// Strings go through writeUTF in the same order they are read.
		stream.writeUTF(grandPrizeIcon);

		stream.writeUTF(grandPrizeImage);

		stream.writeUTF(grandPrizeReward);

		stream.writeUTF(grandPrizeTitle);

		// Each int array writes its Length via writeLen before the values, and readLen on the
		// other side sizes the array from it.
		if(hallInitDataId!=null)
		{
			int[] arr1=hallInitDataId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("hallInitDataId");
		}

		if(hallNpcId!=null)
		{
			int[] arr1=hallNpcId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("hallNpcId");
		}

		// id is written at its place in the sequence, not first, mirroring the read.
		stream.writeInt(id);

		if(itemTypeIcon!=null)
		{
			string[] arr1=itemTypeIcon;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("itemTypeIcon");
		}

		if(needScore!=null)
		{
			int[] arr1=needScore;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("needScore");
		}

		stream.writeInt(packageDayCount);

		stream.writeInt(packageShowCountNotEnough);

		// Written between the two package ints and phasedIcons, exactly where readBoolean expects
		// it.
		stream.writeBoolean(packageShowWhenNotEnough);

		if(phasedIcons!=null)
		{
			string[] arr1=phasedIcons;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("phasedIcons");
		}

		if(phasedNeedScores!=null)
		{
			int[] arr1=phasedNeedScores;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("phasedNeedScores");
		}

		if(phasedRewardIDs!=null)
		{
			int[] arr1=phasedRewardIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("phasedRewardIDs");
		}

		stream.writeUTF(phasedScoreIcon);

		if(phasedShowItemIDs!=null)
		{
			int[] arr1=phasedShowItemIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("phasedShowItemIDs");
		}

		stream.writeUTF(preUnlockBackground);

		if(reward!=null)
		{
			DIntData[] arr1=reward;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				// Each non-null reward entry serializes itself with writeBytesFull; a null one is
				// reported under "reward".
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("reward");
				}
			}
		}
		else
		{
			nullObjError("reward");
		}

		stream.writeUTF(scoreIcon);

		if(scoreRewardIDs!=null)
		{
			int[] arr1=scoreRewardIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("scoreRewardIDs");
		}

		stream.writeInt(startActionId);

		stream.writeInt(successActionId);

		// Closes the bracket opened by startWriteObj, using its offset.
		stream.endWriteObj(_off);
	}
}
