using System;
using ShineEngine;

/// <summary>
/// npcBranchChapter表配置
/// </summary>
public class GNPCBranchChapterConfig:BaseConfig
{
	/// <summary>
	/// bg sound id
	/// </summary>
	public int bgSoundId;

	/// <summary>
	/// bundle hotfix info id
	/// </summary>
	public int bundleHotfixInfoID;

	/// <summary>
	/// chapter icon
	/// </summary>
	public string chapterIcon;

	/// <summary>
	/// chapter score icon
	/// </summary>
	public string chapterScoreIcon;

	/// <summary>
	/// chapter name
	/// </summary>
	public string chapter_name;

	/// <summary>
	/// dialog id
	/// </summary>
	public int dialogId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// pre chapter
	/// </summary>
	public int preChapter;

	/// <summary>
	/// prosperity
	/// </summary>
	public long prosperity;

	/// <summary>
	/// score min
	/// </summary>
	public int scoreMin;

	/// <summary>
	/// scorer min
	/// </summary>
	public int scorerMin;

	/// <summary>
	/// start time
	/// </summary>
	public string startTime;

	/// <summary>
	/// start time t
	/// </summary>
	public TimeExpression startTimeT;

	/// <summary>
	/// tag
	/// </summary>
	public string[] tag;

	/// <summary>
	/// unlock lv
	/// </summary>
	public int unlockLv;

	/// <summary>
	/// unlock star
	/// </summary>
	public int unlockStar;

	/// <summary>
	/// 开始对话id->章节
	/// </summary>
	private static IntObjectMap<GNPCBranchChapterConfig> _dialogDic=new IntObjectMap<GNPCBranchChapterConfig>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GNPCBranchChapterConfig> _dic=new IntObjectMap<GNPCBranchChapterConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GNPCBranchChapterConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GNPCBranchChapterConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GNPCBranchChapterConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gnpcBranchChapter");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GNPCBranchChapterConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		_dialogDic=new IntObjectMap<GNPCBranchChapterConfig>();

		_dic.forEachValue(v=>
		{
			_dialogDic.put(v.dialogId,v);
		});
	}

	/// <summary>
	/// 按对话id取章节
	/// </summary>
	public static GNPCBranchChapterConfig GetCnfByDialogId(int dialogId)
	{
		return _dialogDic.get(dialogId);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		bgSoundId=stream.readInt();

		bundleHotfixInfoID=stream.readInt();

		chapterIcon=stream.readUTF();

		chapterScoreIcon=stream.readUTF();

		chapter_name=stream.readUTF();

		dialogId=stream.readInt();

		id=stream.readInt();

		preChapter=stream.readInt();

		prosperity=stream.readLong();

		scoreMin=stream.readInt();

		scorerMin=stream.readInt();

		startTime=stream.readUTF();

		{
			int len1=stream.readLen();
			if(tag==null || tag.Length!=len1)
				tag=new string[len1];
			string[] arr1=tag;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		unlockLv=stream.readInt();

		unlockStar=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(bgSoundId);

		stream.writeInt(bundleHotfixInfoID);

		stream.writeUTF(chapterIcon);

		stream.writeUTF(chapterScoreIcon);

		stream.writeUTF(chapter_name);

		stream.writeInt(dialogId);

		stream.writeInt(id);

		stream.writeInt(preChapter);

		stream.writeLong(prosperity);

		stream.writeInt(scoreMin);

		stream.writeInt(scorerMin);

		stream.writeUTF(startTime);

		if(tag!=null)
		{
			string[] arr1=tag;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("tag");
		}

		stream.writeInt(unlockLv);

		stream.writeInt(unlockStar);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读完后构造派生字段
	/// </summary>
	protected override void afterRead()
	{
		base.afterRead();

		startTimeT=new TimeExpression(startTime);
	}
}
