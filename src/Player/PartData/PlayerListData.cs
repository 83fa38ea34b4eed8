/*
 * Gathers fourteen per-feature part objects of a player into one record and serializes, copies,
 * compares and prints them as a unit. Every method visits the parts in one fixed order, system
 * first and union last, and the read methods take parts purely by position, so that order must
 * match between each read and write pair. Each part is handled through its own object: byte forms
 * through the stream's nested data calls, deep copies through clone, equality through dataEquals
 * and text through writeDataString. initDefault and initListData both create a fresh object for
 * every part, but only initDefault also calls initDefault on each one.
 */
using ShineEngine;

/// <summary>
/// 玩家列表数据(所有部件数据的集合)
/// </summary>
public class PlayerListData:BaseData
{
	/// <summary>
	/// 系统
	/// </summary>
	public SystemPartData system;

	/// <summary>
	/// 功能
	/// </summary>
	public FuncPartData func;

	/// <summary>
	/// 活动
	/// </summary>
	public ActivityPartData activity;

	/// <summary>
	/// 角色
	/// </summary>
	public RolePartData role;

	/// <summary>
	/// 场景
	/// </summary>
	public ScenePartData scene;

	/// <summary>
	/// 主角
	/// </summary>
	public CharacterPartData character;

	/// <summary>
	/// 社交
	/// </summary>
	public SocialPartData social;

	/// <summary>
	/// 背包
	/// </summary>
	public SingleBagPartData bag;

	/// <summary>
	/// 邮件
	/// </summary>
	public MailPartData mail;

	/// <summary>
	/// 任务
	/// </summary>
	public QuestPartData quest;

	/// <summary>
	/// 引导
	/// </summary>
	public GuidePartData guide;

	/// <summary>
	/// 好友
	/// </summary>
	public FriendPartData friend;

	/// <summary>
	/// 成就
	/// </summary>
	public AchievementPartData achievement;

	/// <summary>
	/// 工会
	/// </summary>
	public UnionPartData union;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2001;

	public PlayerListData()
	{
		// Stores the type ID 2001 in the inherited _dataID field.
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "PlayerListData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset is paired with the endReadObj call that closes this method; the fourteen
		// nested reads between them make up this object's body.
		int _off=stream.startReadObj();

		{
			// First of fourteen identical blocks. An object that already is a SystemPartData is
			// kept as it is; any other non-null object gets a new SystemPartData shadow-copied
			// from it after the type check; a null result leaves the field null.
			BaseData system_b=stream.readDataFullNotNull();
			if(system_b!=null)
			{
				if(system_b is SystemPartData)
				{
					system=(SystemPartData)system_b;
				}
				else
				{
					system=new SystemPartData();
					// True when the read type is SystemPartData or one of its base classes, so for
					// example an object of plain type BaseData passes; a type outside that chain
					// is reported through throwTypeReadError.
					if(!system_b.GetType().IsAssignableFrom(typeof(SystemPartData)))
					{
						stream.throwTypeReadError(typeof(SystemPartData),system_b.GetType());
					}
					// What moves from the read object into the new one is decided by
					// SystemPartData's own shadow-copy code.
					system.shadowCopy(system_b);
				}
			}
			else
			{
				// A null here is accepted without any report, unlike the write side, which passes
				// null parts to nullObjError.
				system=null;
			}
		}
		{
			// func is second; moving any block changes which bytes each later part consumes.
			BaseData func_b=stream.readDataFullNotNull();
			if(func_b!=null)
			{
				if(func_b is FuncPartData)
				{
					func=(FuncPartData)func_b;
				}
				else
				{
					func=new FuncPartData();
					if(!func_b.GetType().IsAssignableFrom(typeof(FuncPartData)))
					{
						stream.throwTypeReadError(typeof(FuncPartData),func_b.GetType());
					}
					func.shadowCopy(func_b);
				}
			}
			else
			{
				func=null;
			}
		}
		{
			// activity is third.
			BaseData activity_b=stream.readDataFullNotNull();
			if(activity_b!=null)
			{
				if(activity_b is ActivityPartData)
				{
					activity=(ActivityPartData)activity_b;
				}
				else
				{
					activity=new ActivityPartData();
					if(!activity_b.GetType().IsAssignableFrom(typeof(ActivityPartData)))
					{
						stream.throwTypeReadError(typeof(ActivityPartData),activity_b.GetType());
					}
					activity.shadowCopy(activity_b);
				}
			}
			else
			{
				activity=null;
			}
		}
		{
			// role is fourth.
			BaseData role_b=stream.readDataFullNotNull();
			if(role_b!=null)
			{
				if(role_b is RolePartData)
				{
					role=(RolePartData)role_b;
				}
				else
				{
					role=new RolePartData();
					if(!role_b.GetType().IsAssignableFrom(typeof(RolePartData)))
					{
						stream.throwTypeReadError(typeof(RolePartData),role_b.GetType());
					}
					role.shadowCopy(role_b);
				}
			}
			else
			{
				role=null;
			}
		}
		{
			// scene is fifth.
			BaseData scene_b=stream.readDataFullNotNull();
			if(scene_b!=null)
			{
				if(scene_b is ScenePartData)
				{
					scene=(ScenePartData)scene_b;
				}
				else
				{
					scene=new ScenePartData();
					if(!scene_b.GetType().IsAssignableFrom(typeof(ScenePartData)))
					{
						stream.throwTypeReadError(typeof(ScenePartData),scene_b.GetType());
					}
					scene.shadowCopy(scene_b);
				}
			}
			else
			{
				scene=null;
			}
		}
		{
			// character is sixth.
			BaseData character_b=stream.readDataFullNotNull();
			if(character_b!=null)
			{
				if(character_b is CharacterPartData)
				{
					character=(CharacterPartData)character_b;
				}
				else
				{
					character=new CharacterPartData();
					if(!character_b.GetType().IsAssignableFrom(typeof(CharacterPartData)))
					{
						stream.throwTypeReadError(typeof(CharacterPartData),character_b.GetType());
					}
					character.shadowCopy(character_b);
				}
			}
			else
			{
				character=null;
			}
		}
		{
			// social is seventh.
			BaseData social_b=stream.readDataFullNotNull();
			if(social_b!=null)
			{
				if(social_b is SocialPartData)
				{
					social=(SocialPartData)social_b;
				}
				else
				{
					social=new SocialPartData();
					if(!social_b.GetType().IsAssignableFrom(typeof(SocialPartData)))
					{
						stream.throwTypeReadError(typeof(SocialPartData),social_b.GetType());
					}
					social.shadowCopy(social_b);
				}
			}
			else
			{
				social=null;
			}
		}
		{
			// bag is eighth; its type is SingleBagPartData, which the check and the new object
			// both use.
			BaseData bag_b=stream.readDataFullNotNull();
			if(bag_b!=null)
			{
				if(bag_b is SingleBagPartData)
				{
					bag=(SingleBagPartData)bag_b;
				}
				else
				{
					bag=new SingleBagPartData();
					if(!bag_b.GetType().IsAssignableFrom(typeof(SingleBagPartData)))
					{
						stream.throwTypeReadError(typeof(SingleBagPartData),bag_b.GetType());
					}
					bag.shadowCopy(bag_b);
				}
			}
			else
			{
				bag=null;
			}
		}
		{
			// mail is ninth.
			BaseData mail_b=stream.readDataFullNotNull();
			if(mail_b!=null)
			{
				if(mail_b is MailPartData)
				{
					mail=(MailPartData)mail_b;
				}
				else
				{
					// Example: if mail_b is a plain BaseData the check passes, but MailPartData's
					// own toShadowCopy ignores any argument that is not a MailPartData, so it
					// copies nothing from such an object.
					mail=new MailPartData();
					if(!mail_b.GetType().IsAssignableFrom(typeof(MailPartData)))
					{
						stream.throwTypeReadError(typeof(MailPartData),mail_b.GetType());
					}
					mail.shadowCopy(mail_b);
				}
			}
			else
			{
				mail=null;
			}
		}
		{
			// quest is tenth.
			BaseData quest_b=stream.readDataFullNotNull();
			if(quest_b!=null)
			{
				if(quest_b is QuestPartData)
				{
					quest=(QuestPartData)quest_b;
				}
				else
				{
					quest=new QuestPartData();
					if(!quest_b.GetType().IsAssignableFrom(typeof(QuestPartData)))
					{
						stream.throwTypeReadError(typeof(QuestPartData),quest_b.GetType());
					}
					quest.shadowCopy(quest_b);
				}
			}
			else
			{
				quest=null;
			}
		}
		{
			// guide is eleventh.
			BaseData guide_b=stream.readDataFullNotNull();
			if(guide_b!=null)
			{
				if(guide_b is GuidePartData)
				{
					guide=(GuidePartData)guide_b;
				}
				else
				{
					guide=new GuidePartData();
					if(!guide_b.GetType().IsAssignableFrom(typeof(GuidePartData)))
					{
						stream.throwTypeReadError(typeof(GuidePartData),guide_b.GetType());
					}
					guide.shadowCopy(guide_b);
				}
			}
			else
			{
				guide=null;
			}
		}
		{
			// friend is twelfth.
			BaseData friend_b=stream.readDataFullNotNull();
			if(friend_b!=null)
			{
				if(friend_b is FriendPartData)
				{
					friend=(FriendPartData)friend_b;
				}
				else
				{
					friend=new FriendPartData();
					if(!friend_b.GetType().IsAssignableFrom(typeof(FriendPartData)))
					{
						stream.throwTypeReadError(typeof(FriendPartData),friend_b.GetType());
					}
					friend.shadowCopy(friend_b);
				}
			}
			else
			{
				friend=null;
			}
		}
		{
			// achievement is thirteenth.
			BaseData achievement_b=stream.readDataFullNotNull();
			if(achievement_b!=null)
			{
				if(achievement_b is AchievementPartData)
				{
					achievement=(AchievementPartData)achievement_b;
				}
				else
				{
					achievement=new AchievementPartData();
					if(!achievement_b.GetType().IsAssignableFrom(typeof(AchievementPartData)))
					{
						stream.throwTypeReadError(typeof(AchievementPartData),achievement_b.GetType());
					}
					achievement.shadowCopy(achievement_b);
				}
			}
			else
			{
				achievement=null;
			}
		}
		{
			// union is the last of the fourteen parts.
			BaseData union_b=stream.readDataFullNotNull();
			if(union_b!=null)
			{
				if(union_b is UnionPartData)
				{
					union=(UnionPartData)union_b;
				}
				else
				{
					union=new UnionPartData();
					if(!union_b.GetType().IsAssignableFrom(typeof(UnionPartData)))
					{
						stream.throwTypeReadError(typeof(UnionPartData),union_b.GetType());
					}
					union.shadowCopy(union_b);
				}
			}
			else
			{
				union=null;
			}
		}

		// Closes the object opened at the start of the method, using the saved offset.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The write order here, system through union, is the order toReadBytesFull consumes.
		int _off=stream.startWriteObj();

		if(system!=null)
		{
			stream.writeDataFullNotNull(system);
		}
		else
		{
			// For a null part the name goes to nullObjError and this method emits no bytes for
			// that part.
			nullObjError("system");
		}
		if(func!=null)
		{
			stream.writeDataFullNotNull(func);
		}
		else
		{
			nullObjError("func");
		}
		if(activity!=null)
		{
			stream.writeDataFullNotNull(activity);
		}
		else
		{
			nullObjError("activity");
		}
		if(role!=null)
		{
			stream.writeDataFullNotNull(role);
		}
		else
		{
			nullObjError("role");
		}
		if(scene!=null)
		{
			stream.writeDataFullNotNull(scene);
		}
		else
		{
			nullObjError("scene");
		}
		if(character!=null)
		{
			stream.writeDataFullNotNull(character);
		}
		else
		{
			nullObjError("character");
		}
		if(social!=null)
		{
			stream.writeDataFullNotNull(social);
		}
		else
		{
			nullObjError("social");
		}
		if(bag!=null)
		{
			stream.writeDataFullNotNull(bag);
		}
		else
		{
			nullObjError("bag");
		}
		if(mail!=null)
		{
			// Ninth position, between bag and quest, as the full read expects.
			stream.writeDataFullNotNull(mail);
		}
		else
		{
			nullObjError("mail");
		}
		if(quest!=null)
		{
			stream.writeDataFullNotNull(quest);
		}
		else
		{
			nullObjError("quest");
		}
		if(guide!=null)
		{
			stream.writeDataFullNotNull(guide);
		}
		else
		{
			nullObjError("guide");
		}
		if(friend!=null)
		{
			stream.writeDataFullNotNull(friend);
		}
		else
		{
			nullObjError("friend");
		}
		if(achievement!=null)
		{
			stream.writeDataFullNotNull(achievement);
		}
		else
		{
			nullObjError("achievement");
		}
		if(union!=null)
		{
			// union is written last, just before the object is closed.
			stream.writeDataFullNotNull(union);
		}
		else
		{
			nullObjError("union");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple form has no object markers and no base-type conversion: each plain cast keeps
		// a null as null and throws InvalidCastException for any object of the wrong type.
		system=(SystemPartData)stream.readDataSimpleNotNull();
		func=(FuncPartData)stream.readDataSimpleNotNull();
		activity=(ActivityPartData)stream.readDataSimpleNotNull();
		role=(RolePartData)stream.readDataSimpleNotNull();
		scene=(ScenePartData)stream.readDataSimpleNotNull();
		character=(CharacterPartData)stream.readDataSimpleNotNull();
		social=(SocialPartData)stream.readDataSimpleNotNull();
		bag=(SingleBagPartData)stream.readDataSimpleNotNull();
		mail=(MailPartData)stream.readDataSimpleNotNull();
		quest=(QuestPartData)stream.readDataSimpleNotNull();
		guide=(GuidePartData)stream.readDataSimpleNotNull();
		friend=(FriendPartData)stream.readDataSimpleNotNull();
		achievement=(AchievementPartData)stream.readDataSimpleNotNull();
		union=(UnionPartData)stream.readDataSimpleNotNull();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Same fourteen-part order as toReadBytesSimple; each part goes through
		// writeDataSimpleNotNull, not the full variant.
		if(system!=null)
		{
			stream.writeDataSimpleNotNull(system);
		}
		else
		{
			nullObjError("system");
		}
		if(func!=null)
		{
			stream.writeDataSimpleNotNull(func);
		}
		else
		{
			nullObjError("func");
		}
		if(activity!=null)
		{
			stream.writeDataSimpleNotNull(activity);
		}
		else
		{
			nullObjError("activity");
		}
		if(role!=null)
		{
			stream.writeDataSimpleNotNull(role);
		}
		else
		{
			nullObjError("role");
		}
		if(scene!=null)
		{
			stream.writeDataSimpleNotNull(scene);
		}
		else
		{
			nullObjError("scene");
		}
		if(character!=null)
		{
			stream.writeDataSimpleNotNull(character);
		}
		else
		{
			nullObjError("character");
		}
		if(social!=null)
		{
			stream.writeDataSimpleNotNull(social);
		}
		else
		{
			nullObjError("social");
		}
		if(bag!=null)
		{
			stream.writeDataSimpleNotNull(bag);
		}
		else
		{
			nullObjError("bag");
		}
		if(mail!=null)
		{
			// Ninth, matching the cast to MailPartData in the simple read.
			stream.writeDataSimpleNotNull(mail);
		}
		else
		{
			nullObjError("mail");
		}
		if(quest!=null)
		{
			stream.writeDataSimpleNotNull(quest);
		}
		else
		{
			nullObjError("quest");
		}
		if(guide!=null)
		{
			stream.writeDataSimpleNotNull(guide);
		}
		else
		{
			nullObjError("guide");
		}
		if(friend!=null)
		{
			stream.writeDataSimpleNotNull(friend);
		}
		else
		{
			nullObjError("friend");
		}
		if(achievement!=null)
		{
			stream.writeDataSimpleNotNull(achievement);
		}
		else
		{
			nullObjError("achievement");
		}
		if(union!=null)
		{
			stream.writeDataSimpleNotNull(union);
		}
		else
		{
			nullObjError("union");
		}
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// An argument of any other type is ignored and every field keeps its value.
		if(!(data is PlayerListData))
			return;

		PlayerListData mData=(PlayerListData)data;

		// All fourteen references are shared, not duplicated; for example, after this both records
		// hold the same MailPartData and through it the same mails list.
		system=mData.system;
		func=mData.func;
		activity=mData.activity;
		role=mData.role;
		scene=mData.scene;
		character=mData.character;
		social=mData.social;
		bag=mData.bag;
		mail=mData.mail;
		quest=mData.quest;
		guide=mData.guide;
		friend=mData.friend;
		achievement=mData.achievement;
		union=mData.union;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is PlayerListData))
			return;

		PlayerListData mData=(PlayerListData)data;

		if(mData.system!=null)
		{
			// clone gives each part its own copy, so later changes to the source's parts do not
			// reach this record.
			system=(SystemPartData)mData.system.clone();
		}
		else
		{
			// A null source part leaves this part null as well and is reported to nullObjError by
			// name.
			system=null;
			nullObjError("system");
		}
		if(mData.func!=null)
		{
			func=(FuncPartData)mData.func.clone();
		}
		else
		{
			func=null;
			nullObjError("func");
		}
		if(mData.activity!=null)
		{
			activity=(ActivityPartData)mData.activity.clone();
		}
		else
		{
			activity=null;
			nullObjError("activity");
		}
		if(mData.role!=null)
		{
			role=(RolePartData)mData.role.clone();
		}
		else
		{
			role=null;
			nullObjError("role");
		}
		if(mData.scene!=null)
		{
			scene=(ScenePartData)mData.scene.clone();
		}
		else
		{
			scene=null;
			nullObjError("scene");
		}
		if(mData.character!=null)
		{
			character=(CharacterPartData)mData.character.clone();
		}
		else
		{
			character=null;
			nullObjError("character");
		}
		if(mData.social!=null)
		{
			social=(SocialPartData)mData.social.clone();
		}
		else
		{
			social=null;
			nullObjError("social");
		}
		if(mData.bag!=null)
		{
			bag=(SingleBagPartData)mData.bag.clone();
		}
		else
		{
			bag=null;
			nullObjError("bag");
		}
		if(mData.mail!=null)
		{
			// Each part's deep copy is its own concern; MailPartData's toCopy, for example, clones
			// every MailData in its list.
			mail=(MailPartData)mData.mail.clone();
		}
		else
		{
			mail=null;
			nullObjError("mail");
		}
		if(mData.quest!=null)
		{
			quest=(QuestPartData)mData.quest.clone();
		}
		else
		{
			quest=null;
			nullObjError("quest");
		}
		if(mData.guide!=null)
		{
			guide=(GuidePartData)mData.guide.clone();
		}
		else
		{
			guide=null;
			nullObjError("guide");
		}
		if(mData.friend!=null)
		{
			friend=(FriendPartData)mData.friend.clone();
		}
		else
		{
			friend=null;
			nullObjError("friend");
		}
		if(mData.achievement!=null)
		{
			achievement=(AchievementPartData)mData.achievement.clone();
		}
		else
		{
			achievement=null;
			nullObjError("achievement");
		}
		if(mData.union!=null)
		{
			union=(UnionPartData)mData.union.clone();
		}
		else
		{
			union=null;
			nullObjError("union");
		}
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast assumes data is a PlayerListData; any other type throws InvalidCastException.
		PlayerListData mData=(PlayerListData)data;

		// Parts are compared in field order and the method returns false at the first mismatch;
		// two nulls in the same slot count as equal.
		if(mData.system!=null)
		{
			if(system==null)
				return false;
			if(!system.dataEquals(mData.system))
				return false;
		}
		else if(system!=null)
			return false;
		if(mData.func!=null)
		{
			if(func==null)
				return false;
			if(!func.dataEquals(mData.func))
				return false;
		}
		else if(func!=null)
			return false;
		if(mData.activity!=null)
		{
			if(activity==null)
				return false;
			if(!activity.dataEquals(mData.activity))
				return false;
		}
		else if(activity!=null)
			return false;
		if(mData.role!=null)
		{
			if(role==null)
				return false;
			if(!role.dataEquals(mData.role))
				return false;
		}
		else if(role!=null)
			return false;
		if(mData.scene!=null)
		{
			if(scene==null)
				return false;
			if(!scene.dataEquals(mData.scene))
				return false;
		}
		else if(scene!=null)
			return false;
		if(mData.character!=null)
		{
			if(character==null)
				return false;
			if(!character.dataEquals(mData.character))
				return false;
		}
		else if(character!=null)
			return false;
		if(mData.social!=null)
		{
			if(social==null)
				return false;
			if(!social.dataEquals(mData.social))
				return false;
		}
		else if(social!=null)
			return false;
		if(mData.bag!=null)
		{
			if(bag==null)
				return false;
			if(!bag.dataEquals(mData.bag))
				return false;
		}
		else if(bag!=null)
			return false;
		// MailPartData defines its comparison in toDataEquals, covering the mails list entry by
		// entry and both counters.
		if(mData.mail!=null)
		{
			if(mail==null)
				return false;
			if(!mail.dataEquals(mData.mail))
				return false;
		}
		else if(mail!=null)
			return false;
		if(mData.quest!=null)
		{
			if(quest==null)
				return false;
			if(!quest.dataEquals(mData.quest))
				return false;
		}
		else if(quest!=null)
			return false;
		if(mData.guide!=null)
		{
			if(guide==null)
				return false;
			if(!guide.dataEquals(mData.guide))
				return false;
		}
		else if(guide!=null)
			return false;
		if(mData.friend!=null)
		{
			if(friend==null)
				return false;
			if(!friend.dataEquals(mData.friend))
				return false;
		}
		else if(friend!=null)
			return false;
		if(mData.achievement!=null)
		{
			if(achievement==null)
				return false;
			if(!achievement.dataEquals(mData.achievement))
				return false;
		}
		else if(achievement!=null)
			return false;
		if(mData.union!=null)
		{
			if(union==null)
				return false;
			if(!union.dataEquals(mData.union))
				return false;
		}
		else if(union!=null)
			return false;

		// Reached only when all fourteen parts matched.
		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each part prints as its name and a colon, then either the part's own text or
		// "TypeName=null", then a line break; for example a null system gives
		// "system:SystemPartData=null".
		writer.writeTabs();
		writer.sb.Append("system");
		writer.sb.Append(':');
		if(system!=null)
		{
			system.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("SystemPartData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("func");
		writer.sb.Append(':');
		if(func!=null)
		{
			func.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("FuncPartData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("activity");
		writer.sb.Append(':');
		if(activity!=null)
		{
			activity.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("ActivityPartData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("role");
		writer.sb.Append(':');
		if(role!=null)
		{
			role.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("RolePartData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("scene");
		writer.sb.Append(':');
		if(scene!=null)
		{
			scene.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("ScenePartData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("character");
		writer.sb.Append(':');
		if(character!=null)
		{
			character.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("CharacterPartData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("social");
		writer.sb.Append(':');
		if(social!=null)
		{
			social.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("SocialPartData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("bag");
		writer.sb.Append(':');
		if(bag!=null)
		{
			bag.writeDataString(writer);
		}
		else
		{
			// The null marker uses the type name SingleBagPartData, not the field name bag.
			writer.sb.Append("SingleBagPartData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("mail");
		writer.sb.Append(':');
		if(mail!=null)
		{
			mail.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("MailPartData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("quest");
		writer.sb.Append(':');
		if(quest!=null)
		{
			quest.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("QuestPartData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("guide");
		writer.sb.Append(':');
		if(guide!=null)
		{
			guide.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("GuidePartData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("friend");
		writer.sb.Append(':');
		if(friend!=null)
		{
			friend.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("FriendPartData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("achievement");
		writer.sb.Append(':');
		if(achievement!=null)
		{
			achievement.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("AchievementPartData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("union");
		writer.sb.Append(':');
		if(union!=null)
		{
			union.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("UnionPartData=null");
		}
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Each part is created and then initialized, so, for example, mail gets an empty mails
		// list from MailPartData.initDefault.
		system=new SystemPartData();
		system.initDefault();
		func=new FuncPartData();
		func.initDefault();
		activity=new ActivityPartData();
		activity.initDefault();
		role=new RolePartData();
		role.initDefault();
		scene=new ScenePartData();
		scene.initDefault();
		character=new CharacterPartData();
		character.initDefault();
		social=new SocialPartData();
		social.initDefault();
		bag=new SingleBagPartData();
		bag.initDefault();
		mail=new MailPartData();
		mail.initDefault();
		quest=new QuestPartData();
		quest.initDefault();
		guide=new GuidePartData();
		guide.initDefault();
		friend=new FriendPartData();
		friend.initDefault();
		achievement=new AchievementPartData();
		achievement.initDefault();
		union=new UnionPartData();
		union.initDefault();
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Drops the references only; nothing here releases or resets the parts themselves.
		system=null;
		func=null;
		activity=null;
		role=null;
		scene=null;
		character=null;
		social=null;
		bag=null;
		mail=null;
		quest=null;
		guide=null;
		friend=null;
		achievement=null;
		union=null;
	}

	/// <summary>
	/// 初始化列表数据(创建每个部件的数据对象)
	/// </summary>
	public virtual void initListData()
	{
		// Creates each part without calling its initDefault, so for example mail.mails stays null
		// here, whereas initDefault would have given it an empty list.
		system=new SystemPartData();
		func=new FuncPartData();
		activity=new ActivityPartData();
		role=new RolePartData();
		scene=new ScenePartData();
		character=new CharacterPartData();
		social=new SocialPartData();
		bag=new SingleBagPartData();
		mail=new MailPartData();
		quest=new QuestPartData();
		guide=new GuidePartData();
		friend=new FriendPartData();
		achievement=new AchievementPartData();
		union=new UnionPartData();
	}
}
