/*
 * Keeps the merge main table in a static map keyed by id, replaced by setGDic or grown by addGDic.
 * After loading, it builds two static score lookups by handing every row's scoreSectionRewards to
 * a ScoreSectionTool. Each row carries camera, art, board, reward and score fields that
 * toReadBytesFull and toWriteBytesFull move through the stream in one fixed order, so the two
 * methods must change together. Reading reuses a top-level array when its length matches the
 * incoming length; writing sends null arrays and objects to nullObjError with the field name.
 */
using System;
using ShineEngine;

/// <summary>
/// dinnerPartyMergeMain表配置
/// </summary>
public class GDinnerPartyMergeMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// auto merge cost
	/// </summary>
	public DIntData autoMergeCost;

	/// <summary>
	/// background1
	/// </summary>
	public string background1;

	/// <summary>
	/// background2
	/// </summary>
	public string background2;

	/// <summary>
	/// build effect
	/// </summary>
	public string buildEffect;

	/// <summary>
	/// build effect scale
	/// </summary>
	public float buildEffectScale;

	/// <summary>
	/// building ids
	/// </summary>
	public int[] buildingIDs;

	/// <summary>
	/// camera path
	/// </summary>
	public string cameraPath;

	/// <summary>
	/// camera pos3
	/// </summary>
	public float[] cameraPos3;

	/// <summary>
	/// camera position
	/// </summary>
	public float[] cameraPosition;

	/// <summary>
	/// camera size1
	/// </summary>
	public float cameraSize1;

	/// <summary>
	/// camera size2
	/// </summary>
	public float cameraSize2;

	/// <summary>
	/// camera size3
	/// </summary>
	public float cameraSize3;

	/// <summary>
	/// camera y1
	/// </summary>
	public float cameraY1;

	/// <summary>
	/// camera y2
	/// </summary>
	public float cameraY2;

	/// <summary>
	/// clear spider web num
	/// </summary>
	public int clearSpiderWebNum;

	/// <summary>
	/// complete action
	/// </summary>
	public int completeAction;

	/// <summary>
	/// complete animation
	/// </summary>
	public int completeAnimation;

	/// <summary>
	/// complete video
	/// </summary>
	public string completeVideo;

	/// <summary>
	/// currency id
	/// </summary>
	public int currencyId;

	/// <summary>
	/// end action id
	/// </summary>
	public int endActionId;

	/// <summary>
	/// enter action
	/// </summary>
	public int enterAction;

	/// <summary>
	/// init checkerboard
	/// </summary>
	public int[][] initCheckerboard;

	/// <summary>
	/// makeup ids
	/// </summary>
	public int[] makeupIDs;

	/// <summary>
	/// move camera duration
	/// </summary>
	public float moveCameraDuration;

	/// <summary>
	/// npc id
	/// </summary>
	public int npcId;

	/// <summary>
	/// reward
	/// </summary>
	public DIntData[] reward;

	/// <summary>
	/// score icon
	/// </summary>
	public string scoreIcon;

	/// <summary>
	/// score icons
	/// </summary>
	public string[] scoreIcons;

	/// <summary>
	/// score spine
	/// </summary>
	public string[] scoreSpine;

	/// <summary>
	/// score spine idle
	/// </summary>
	public string[] scoreSpineIdle;

	/// <summary>
	/// score spine open
	/// </summary>
	public string[] scoreSpineOpen;

	/// <summary>
	/// spider web xy
	/// </summary>
	public int[][] spiderWebXY;

	/// <summary>
	/// wardrobe ids
	/// </summary>
	public int[] wardrobeIDs;

	/// <summary>
	/// score section rewards
	/// </summary>
	public int[][] scoreSectionRewards;

	/// <summary>
	/// 功能id->分数组
	/// </summary>
	public static IntObjectMap<SList<int>> needScoreDic=new IntObjectMap<SList<int>>();

	/// <summary>
	/// 功能id->(分数->等级段奖励)
	/// </summary>
	public static IntObjectMap<IntObjectMap<SectionTool<int>>> sectionToolDic=new IntObjectMap<IntObjectMap<SectionTool<int>>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GDinnerPartyMergeMainConfig> _dic=new IntObjectMap<GDinnerPartyMergeMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDinnerPartyMergeMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GDinnerPartyMergeMainConfig> dic)
	{
		// Stores the caller's map itself, so later addGDic calls modify that same map.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GDinnerPartyMergeMainConfig> dic)
	{
		// The increment goes in first and the removals follow, so a key listed for removal is
		// dropped even if this increment also carries it.
		_dic.putAll(dic);

		// A null array means there is nothing to remove, and the method ends after putAll.
		string[] keys=BaseC.config.getRemoveKeyArr("gDinnerPartyMergeMain");

		if(keys==null)
			return;

		// Each removal key is a string that must convert to the int id used as the map key;
		// Convert.ToInt32 throws on anything else.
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
		// A new tool on each call, so the score lookups are rebuilt from the current rows instead
		// of merged with earlier ones.
		ScoreSectionTool tool=new ScoreSectionTool();

		_dic.forEachValue(v=>
		{
			// Every row's id and reward table go in before MakeSectionTool, so the tool builds
			// from all rows at once; rows added later appear only after this method runs again.
			tool.InitOneConfig(v.id,v.scoreSectionRewards);
		});

		tool.MakeSectionTool();
		// The static fields are replaced, not merged; any reference taken before this call still
		// points at the old maps.
		needScoreDic=tool.needScoreDic;
		sectionToolDic=tool.sectionToolDic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The _off from startReadObj goes back to endReadObj at the end; every field in between is
		// read in the order toWriteBytesFull writes it.
		int _off=stream.startReadObj();

		id=stream.readInt();

		// A single object, read with no readLen here: a new DIntData each time, filled by its own
		// readBytesFull.
		autoMergeCost=new DIntData();
		autoMergeCost.readBytesFull(stream);

		background1=stream.readUTF();

		background2=stream.readUTF();

		buildEffect=stream.readUTF();

		buildEffectScale=stream.readFloat();

		{
			// Each array is a length from readLen followed by that many elements. The current
			// array is reused only when its length equals len1: 4 stored and 4 incoming reuses it
			// and overwrites all 4 slots, while 3 stored and 4 incoming allocates a new int[4].
			int len1=stream.readLen();
			if(buildingIDs==null || buildingIDs.Length!=len1)
				buildingIDs=new int[len1];
			int[] arr1=buildingIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		cameraPath=stream.readUTF();

		{
			// Same length-then-values layout as buildingIDs, with floats; cameraPos3 and
			// cameraPosition are separate arrays read back to back.
			int len1=stream.readLen();
			if(cameraPos3==null || cameraPos3.Length!=len1)
				cameraPos3=new float[len1];
			float[] arr1=cameraPos3;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(cameraPosition==null || cameraPosition.Length!=len1)
				cameraPosition=new float[len1];
			float[] arr1=cameraPosition;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		// Scalar fields have no prefix: five floats, then the ints and strings, in exactly this
		// order.
		cameraSize1=stream.readFloat();

		cameraSize2=stream.readFloat();

		cameraSize3=stream.readFloat();

		cameraY1=stream.readFloat();

		cameraY2=stream.readFloat();

		clearSpiderWebNum=stream.readInt();

		completeAction=stream.readInt();

		completeAnimation=stream.readInt();

		completeVideo=stream.readUTF();

		currencyId=stream.readInt();

		endActionId=stream.readInt();

		enterAction=stream.readInt();

		{
			// Jagged array: an outer length, then for each row its own length and ints. The outer
			// array may be reused, but every row is a new int[len2], so rows can differ in length;
			// 2 rows of 3 and 1 values read as 2,3,a,b,c,1,d.
			int len1=stream.readLen();
			if(initCheckerboard==null || initCheckerboard.Length!=len1)
				initCheckerboard=new int[len1][];
			int[][] arr1=initCheckerboard;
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
			// makeupIDs is a flat int array, read like buildingIDs.
			int len1=stream.readLen();
			if(makeupIDs==null || makeupIDs.Length!=len1)
				makeupIDs=new int[len1];
			int[] arr1=makeupIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// moveCameraDuration and npcId sit between makeupIDs and reward on the stream, so moving
		// either one shifts every later field.
		moveCameraDuration=stream.readFloat();

		npcId=stream.readInt();

		{
			// Each reward entry is a new DIntData read by its own readBytesFull with no per-entry
			// length; even a reused outer array gets new objects in every slot.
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
			// String arrays use the same layout, one readUTF per element.
			int len1=stream.readLen();
			if(scoreIcons==null || scoreIcons.Length!=len1)
				scoreIcons=new string[len1];
			string[] arr1=scoreIcons;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(scoreSpine==null || scoreSpine.Length!=len1)
				scoreSpine=new string[len1];
			string[] arr1=scoreSpine;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(scoreSpineIdle==null || scoreSpineIdle.Length!=len1)
				scoreSpineIdle=new string[len1];
			string[] arr1=scoreSpineIdle;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(scoreSpineOpen==null || scoreSpineOpen.Length!=len1)
				scoreSpineOpen=new string[len1];
			string[] arr1=scoreSpineOpen;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			// spiderWebXY uses the same two-level layout as initCheckerboard.
			int len1=stream.readLen();
			if(spiderWebXY==null || spiderWebXY.Length!=len1)
				spiderWebXY=new int[len1][];
			int[][] arr1=spiderWebXY;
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
			if(wardrobeIDs==null || wardrobeIDs.Length!=len1)
				wardrobeIDs=new int[len1];
			int[] arr1=wardrobeIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			// scoreSectionRewards is last on the stream and is the input afterReadConfigAll passes
			// to ScoreSectionTool.
			int len1=stream.readLen();
			if(scoreSectionRewards==null || scoreSectionRewards.Length!=len1)
				scoreSectionRewards=new int[len1][];
			int[][] arr1=scoreSectionRewards;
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

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Base fields go first, matching base.toReadBytesFull at the start of reading.
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(id);

		// When autoMergeCost is null, nullObjError gets the field name and this method writes
		// nothing in its place.
		if(autoMergeCost!=null)
		{
			autoMergeCost.writeBytesFull(stream);
		}
		else
		{
			nullObjError("autoMergeCost");
		}

		// Strings go straight to writeUTF with no null check, unlike the arrays and objects.
		stream.writeUTF(background1);

		stream.writeUTF(background2);

		stream.writeUTF(buildEffect);

		stream.writeFloat(buildEffectScale);

		// Arrays are written as writeLen of the length and then each element, mirroring the read
		// loops; a null array writes no length here and goes to nullObjError.
		if(buildingIDs!=null)
		{
			int[] arr1=buildingIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("buildingIDs");
		}

		stream.writeUTF(cameraPath);

		if(cameraPos3!=null)
		{
			float[] arr1=cameraPos3;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("cameraPos3");
		}

		if(cameraPosition!=null)
		{
			float[] arr1=cameraPosition;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("cameraPosition");
		}

		stream.writeFloat(cameraSize1);

		stream.writeFloat(cameraSize2);

		stream.writeFloat(cameraSize3);

		stream.writeFloat(cameraY1);

		stream.writeFloat(cameraY2);

		stream.writeInt(clearSpiderWebNum);

		stream.writeInt(completeAction);

		stream.writeInt(completeAnimation);

		stream.writeUTF(completeVideo);

		stream.writeInt(currencyId);

		stream.writeInt(endActionId);

		stream.writeInt(enterAction);

		// Both the outer array and each row are null-checked, and a null row reports under the
		// same field name as a null outer array.
		if(initCheckerboard!=null)
		{
			int[][] arr1=initCheckerboard;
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
					nullObjError("initCheckerboard");
				}
			}
		}
		else
		{
			nullObjError("initCheckerboard");
		}

		if(makeupIDs!=null)
		{
			int[] arr1=makeupIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("makeupIDs");
		}

		stream.writeFloat(moveCameraDuration);

		stream.writeInt(npcId);

		// Each non-null reward writes itself through writeBytesFull; a null slot and a null array
		// both report as reward.
		if(reward!=null)
		{
			DIntData[] arr1=reward;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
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

		if(scoreIcons!=null)
		{
			string[] arr1=scoreIcons;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("scoreIcons");
		}

		if(scoreSpine!=null)
		{
			string[] arr1=scoreSpine;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("scoreSpine");
		}

		if(scoreSpineIdle!=null)
		{
			string[] arr1=scoreSpineIdle;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("scoreSpineIdle");
		}

		if(scoreSpineOpen!=null)
		{
			string[] arr1=scoreSpineOpen;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("scoreSpineOpen");
		}

		if(spiderWebXY!=null)
		{
			int[][] arr1=spiderWebXY;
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
					nullObjError("spiderWebXY");
				}
			}
		}
		else
		{
			nullObjError("spiderWebXY");
		}

		if(wardrobeIDs!=null)
		{
			int[] arr1=wardrobeIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("wardrobeIDs");
		}

		// Written last, in the same place toReadBytesFull reads it.
		if(scoreSectionRewards!=null)
		{
			int[][] arr1=scoreSectionRewards;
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
					nullObjError("scoreSectionRewards");
				}
			}
		}
		else
		{
			nullObjError("scoreSectionRewards");
		}

		// Closes with the _off from startWriteObj, pairing with endReadObj(_off) on the read side.
		stream.endWriteObj(_off);
	}
}
