/*
 * Parses the binary config stream into one map per table, then installs those maps into the static
 * lookups of the config classes. readBytes consumes the header and then a count of tables, each a
 * type number followed by that table's rows. readBytesOne routes each type to a reader that builds
 * a fresh map keyed by id or by string key, and _typeList records the order seen. Afterwards
 * setToConfig replaces each class's map, or a caller merges with addToConfigOne, and refreshData
 * and afterReadConfigAll run the follow-up passes. The per-table steps are virtual so a subclass
 * can add tables or work.
 */
using System;
using ShineEngine;

/// <summary>
/// 配置读取数据(config.bin)
/// 文件格式(BytesWriteStream写):
/// int 结构版本(ShineGlobal.configVersion),int 配置版本,int db数据版本,int 消息数据版本(与GConfigControl给出的版本比对),
/// 之后由readBytes读:
/// len 热更字段开关表数 { utf 表名,len 数,int... }, len 删除键表数 { utf 表名,len 数,utf... },
/// len 表数 { int 配置类型(ConfigType), 表数据 },
/// 表数据: len 条数 { 每条配置的writeBytesFull },数组存储的表在条数后再写 len 数组长度(id须在[0,长度)内);
/// 全局表(ConfigType.Global)只有一条:全局读取数据(GGlobalReadData,热更层为HGlobalReadData)的writeBytesFull
/// </summary>
public class ConfigReadData
{
	/// <summary>
	/// 已读到的配置类型(按读取顺序)
	/// </summary>
	protected IntList _typeList=new IntList();

	/// <summary>
	/// achievement
	/// </summary>
	public IntObjectMap<AchievementConfig> achievementDic;

	/// <summary>
	/// activity
	/// </summary>
	public IntObjectMap<ActivityConfig> activityDic;

	/// <summary>
	/// bundleHotfixInfo
	/// </summary>
	public IntObjectMap<BundleHotfixInfoConfig> bundleHotfixInfoDic;

	/// <summary>
	/// cost
	/// </summary>
	public IntObjectMap<CostConfig> costDic;

	/// <summary>
	/// currency
	/// </summary>
	public IntObjectMap<CurrencyConfig> currencyDic;

	/// <summary>
	/// exchange
	/// </summary>
	public IntObjectMap<ExchangeConfig> exchangeDic;

	/// <summary>
	/// function
	/// </summary>
	public IntObjectMap<FunctionConfig> functionDic;

	/// <summary>
	/// internationalResource
	/// </summary>
	public SMap<string,InternationalResourceConfig> internationalResourceDic;

	/// <summary>
	/// item
	/// </summary>
	public IntObjectMap<ItemConfig> itemDic;

	/// <summary>
	/// language
	/// </summary>
	public SMap<string,LanguageConfig> languageDic;

	/// <summary>
	/// languageType
	/// </summary>
	public IntObjectMap<LanguageTypeConfig> languageTypeDic;

	/// <summary>
	/// normalRankInfo
	/// </summary>
	public IntObjectMap<NormalRankInfoConfig> normalRankInfoDic;

	/// <summary>
	/// pushTopicType
	/// </summary>
	public IntObjectMap<PushTopicTypeConfig> pushTopicTypeDic;

	/// <summary>
	/// randomItem
	/// </summary>
	public IntObjectMap<RandomItemConfig> randomItemDic;

	/// <summary>
	/// randomItemList
	/// </summary>
	public IntObjectMap<RandomItemListConfig> randomItemListDic;

	/// <summary>
	/// reward
	/// </summary>
	public IntObjectMap<RewardConfig> rewardDic;

	/// <summary>
	/// scene
	/// </summary>
	public IntObjectMap<SceneConfig> sceneDic;

	/// <summary>
	/// subsectionRank
	/// </summary>
	public IntObjectMap<SubsectionRankConfig> subsectionRankDic;

	/// <summary>
	/// task
	/// </summary>
	public IntObjectMap<TaskConfig> taskDic;

	/// <summary>
	/// text
	/// </summary>
	public SMap<string,TextConfig> textDic;

	/// <summary>
	/// ui
	/// </summary>
	public IntObjectMap<UIConfig> uiDic;

	/// <summary>
	/// uiLogic
	/// </summary>
	public UILogicConfig[] uiLogicDic;


	/// <summary>
	/// 读取字节流(头部与各表)
	/// </summary>
	public void readBytes(BytesReadStream stream)
	{
		// readHead consumes everything that precedes the table count, so it must run first or the
		// count below would be taken from the wrong bytes.
		BaseC.config.readHead(stream);

		int num=stream.readLen();

		// num counts tables, not rows; each iteration reads one type int and then a whole table.
		for(int i=0;i<num;++i)
		{
			int type=stream.readInt();
			// The type is recorded before its table is read so that setToConfig and refreshData
			// later visit tables in the order they appeared in the stream; a type read twice is
			// recorded twice.
			_typeList.add(type);
			readBytesOne(type,stream);
		}
	}

	/// <summary>
	/// 读取一个表
	/// </summary>
	protected virtual void readBytesOne(int type,BytesReadStream stream)
	{
		// Each reader must consume exactly its own table's bytes, because the next table's type
		// number is read straight after it returns. A type with no case here reads nothing from
		// the stream.
		switch(type)
		{
			case ConfigType.Achievement:
			{
				readAchievement(stream);
			}
				break;
			case ConfigType.Activity:
			{
				readActivity(stream);
			}
				break;
			case ConfigType.BundleHotfixInfo:
			{
				readBundleHotfixInfo(stream);
			}
				break;
			case ConfigType.Cost:
			{
				readCost(stream);
			}
				break;
			case ConfigType.Currency:
			{
				readCurrency(stream);
			}
				break;
			case ConfigType.Exchange:
			{
				readExchange(stream);
			}
				break;
			case ConfigType.Function:
			{
				readFunction(stream);
			}
				break;
			case ConfigType.InternationalResource:
			{
				readInternationalResource(stream);
			}
				break;
			case ConfigType.Item:
			{
				readItem(stream);
			}
				break;
			case ConfigType.Language:
			{
				readLanguage(stream);
			}
				break;
			case ConfigType.LanguageType:
			{
				readLanguageType(stream);
			}
				break;
			case ConfigType.NormalRankInfo:
			{
				readNormalRankInfo(stream);
			}
				break;
			case ConfigType.PushTopicType:
			{
				readPushTopicType(stream);
			}
				break;
			case ConfigType.RandomItem:
			{
				readRandomItem(stream);
			}
				break;
			case ConfigType.RandomItemList:
			{
				readRandomItemList(stream);
			}
				break;
			case ConfigType.Reward:
			{
				readReward(stream);
			}
				break;
			case ConfigType.Scene:
			{
				readScene(stream);
			}
				break;
			case ConfigType.SubsectionRank:
			{
				readSubsectionRank(stream);
			}
				break;
			case ConfigType.Task:
			{
				readTask(stream);
			}
				break;
			case ConfigType.Text:
			{
				readText(stream);
			}
				break;
			case ConfigType.UI:
			{
				readUI(stream);
			}
				break;
			case ConfigType.UILogic:
			{
				readUILogic(stream);
			}
				break;
		}
	}

	/// <summary>
	/// 读取achievement
	/// </summary>
	protected virtual void readAchievement(BytesReadStream stream)
	{
		// The row count both sizes the map and drives the loop; a count of zero leaves an empty
		// but non-null map, which setToConfigOne still passes to setDic.
		int num=stream.readLen();

		achievementDic=new IntObjectMap<AchievementConfig>(num);

		AchievementConfig obj;

		for(int i=0;i<num;i++)
		{
			// A new object is built for every row because each instance is stored in the map by
			// reference; readBytesFull fills its fields and the id it read becomes the key.
			obj=new AchievementConfig();
			obj.readBytesFull(stream);
			achievementDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取activity
	/// </summary>
	protected virtual void readActivity(BytesReadStream stream)
	{
		int num=stream.readLen();

		// A table absent from the stream never reaches this method, so activityDic stays null, and
		// setToConfig skips it because its type is not in _typeList.
		activityDic=new IntObjectMap<ActivityConfig>(num);

		ActivityConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new ActivityConfig();
			obj.readBytesFull(stream);
			activityDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取bundleHotfixInfo
	/// </summary>
	protected virtual void readBundleHotfixInfo(BytesReadStream stream)
	{
		int num=stream.readLen();

		// A fresh map is created on every call rather than cleared, so a map already handed to
		// BundleHotfixInfoConfig through setDic is left untouched by a later read.
		bundleHotfixInfoDic=new IntObjectMap<BundleHotfixInfoConfig>(num);

		BundleHotfixInfoConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new BundleHotfixInfoConfig();
			obj.readBytesFull(stream);
			bundleHotfixInfoDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取cost
	/// </summary>
	protected virtual void readCost(BytesReadStream stream)
	{
		int num=stream.readLen();

		costDic=new IntObjectMap<CostConfig>(num);

		CostConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new CostConfig();
			obj.readBytesFull(stream);
			costDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取currency
	/// </summary>
	protected virtual void readCurrency(BytesReadStream stream)
	{
		int num=stream.readLen();

		currencyDic=new IntObjectMap<CurrencyConfig>(num);

		CurrencyConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new CurrencyConfig();
			obj.readBytesFull(stream);
			currencyDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取exchange
	/// </summary>
	protected virtual void readExchange(BytesReadStream stream)
	{
		int num=stream.readLen();

		exchangeDic=new IntObjectMap<ExchangeConfig>(num);

		ExchangeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new ExchangeConfig();
			obj.readBytesFull(stream);
			exchangeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取function
	/// </summary>
	protected virtual void readFunction(BytesReadStream stream)
	{
		int num=stream.readLen();

		functionDic=new IntObjectMap<FunctionConfig>(num);

		FunctionConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new FunctionConfig();
			obj.readBytesFull(stream);
			functionDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取internationalResource
	/// </summary>
	protected virtual void readInternationalResource(BytesReadStream stream)
	{
		// Unlike the int-keyed tables, this one is keyed by the string key field each row reads,
		// so it is stored in an SMap rather than an IntObjectMap.
		int num=stream.readLen();

		internationalResourceDic=new SMap<string,InternationalResourceConfig>(num);

		InternationalResourceConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new InternationalResourceConfig();
			obj.readBytesFull(stream);
			internationalResourceDic.put(obj.key,obj);
		}
	}

	/// <summary>
	/// 读取item
	/// </summary>
	protected virtual void readItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		itemDic=new IntObjectMap<ItemConfig>(num);

		ItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new ItemConfig();
			obj.readBytesFull(stream);
			itemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取language
	/// </summary>
	protected virtual void readLanguage(BytesReadStream stream)
	{
		int num=stream.readLen();

		languageDic=new SMap<string,LanguageConfig>(num);

		LanguageConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new LanguageConfig();
			obj.readBytesFull(stream);
			languageDic.put(obj.key,obj);
		}
	}

	/// <summary>
	/// 读取languageType
	/// </summary>
	protected virtual void readLanguageType(BytesReadStream stream)
	{
		int num=stream.readLen();

		languageTypeDic=new IntObjectMap<LanguageTypeConfig>(num);

		LanguageTypeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new LanguageTypeConfig();
			obj.readBytesFull(stream);
			languageTypeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取normalRankInfo
	/// </summary>
	protected virtual void readNormalRankInfo(BytesReadStream stream)
	{
		int num=stream.readLen();

		normalRankInfoDic=new IntObjectMap<NormalRankInfoConfig>(num);

		NormalRankInfoConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new NormalRankInfoConfig();
			obj.readBytesFull(stream);
			normalRankInfoDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取pushTopicType
	/// </summary>
	protected virtual void readPushTopicType(BytesReadStream stream)
	{
		int num=stream.readLen();

		pushTopicTypeDic=new IntObjectMap<PushTopicTypeConfig>(num);

		PushTopicTypeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new PushTopicTypeConfig();
			obj.readBytesFull(stream);
			pushTopicTypeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取randomItem
	/// </summary>
	protected virtual void readRandomItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		randomItemDic=new IntObjectMap<RandomItemConfig>(num);

		RandomItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new RandomItemConfig();
			obj.readBytesFull(stream);
			randomItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取randomItemList
	/// </summary>
	protected virtual void readRandomItemList(BytesReadStream stream)
	{
		int num=stream.readLen();

		randomItemListDic=new IntObjectMap<RandomItemListConfig>(num);

		RandomItemListConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new RandomItemListConfig();
			obj.readBytesFull(stream);
			randomItemListDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取reward
	/// </summary>
	protected virtual void readReward(BytesReadStream stream)
	{
		int num=stream.readLen();

		rewardDic=new IntObjectMap<RewardConfig>(num);

		RewardConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new RewardConfig();
			obj.readBytesFull(stream);
			rewardDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取scene
	/// </summary>
	protected virtual void readScene(BytesReadStream stream)
	{
		int num=stream.readLen();

		sceneDic=new IntObjectMap<SceneConfig>(num);

		SceneConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new SceneConfig();
			obj.readBytesFull(stream);
			sceneDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取subsectionRank
	/// </summary>
	protected virtual void readSubsectionRank(BytesReadStream stream)
	{
		int num=stream.readLen();

		subsectionRankDic=new IntObjectMap<SubsectionRankConfig>(num);

		SubsectionRankConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new SubsectionRankConfig();
			obj.readBytesFull(stream);
			subsectionRankDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取task
	/// </summary>
	protected virtual void readTask(BytesReadStream stream)
	{
		int num=stream.readLen();

		taskDic=new IntObjectMap<TaskConfig>(num);

		TaskConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new TaskConfig();
			obj.readBytesFull(stream);
			taskDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取text
	/// </summary>
	protected virtual void readText(BytesReadStream stream)
	{
		// Keyed by each row's string key, like internationalResource and language.
		int num=stream.readLen();

		textDic=new SMap<string,TextConfig>(num);

		TextConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new TextConfig();
			obj.readBytesFull(stream);
			textDic.put(obj.key,obj);
		}
	}

	/// <summary>
	/// 读取ui
	/// </summary>
	protected virtual void readUI(BytesReadStream stream)
	{
		int num=stream.readLen();

		uiDic=new IntObjectMap<UIConfig>(num);

		UIConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new UIConfig();
			obj.readBytesFull(stream);
			uiDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取uiLogic
	/// </summary>
	protected virtual void readUILogic(BytesReadStream stream)
	{
		// Array-stored tables carry two lengths: the row count first, then the array length. Rows
		// are placed at index id, so every id must lie in [0, len); with num 3 and len 10 the
		// array has 10 slots, 3 filled and 7 left null, and an id of 10 would throw
		// IndexOutOfRangeException.
		int num=stream.readLen();
		int len=stream.readLen();

		uiLogicDic=new UILogicConfig[len];

		UILogicConfig obj;

		// The loop runs num times, not len times, so slots whose ids never appear stay null.
		for(int i=0;i<num;i++)
		{
			obj=new UILogicConfig();
			obj.readBytesFull(stream);
			uiLogicDic[obj.id]=obj;
		}
	}

	/// <summary>
	/// 把读到的表设置到各配置类
	/// </summary>
	public void setToConfig()
	{
		// Only types recorded in _typeList are installed, in read order; tables missing from the
		// stream keep whatever map their class already holds.
		for(int i=0,len=_typeList.size();i<len;++i)
		{
			setToConfigOne(_typeList.get(i));
		}
	}

	/// <summary>
	/// 设置一个表
	/// </summary>
	public virtual void setToConfigOne(int type)
	{
		// Each case hands the map read for that type to the class's static setDic, replacing its
		// previous contents wholesale; for the shown config classes setDic just reassigns the
		// static field, so the class then holds this very map object.
		switch(type)
		{
			case ConfigType.Achievement:
			{
				AchievementConfig.setDic(achievementDic);
			}
				break;
			case ConfigType.Activity:
			{
				ActivityConfig.setDic(activityDic);
			}
				break;
			case ConfigType.BundleHotfixInfo:
			{
				BundleHotfixInfoConfig.setDic(bundleHotfixInfoDic);
			}
				break;
			case ConfigType.Cost:
			{
				CostConfig.setDic(costDic);
			}
				break;
			case ConfigType.Currency:
			{
				CurrencyConfig.setDic(currencyDic);
			}
				break;
			case ConfigType.Exchange:
			{
				ExchangeConfig.setDic(exchangeDic);
			}
				break;
			case ConfigType.Function:
			{
				FunctionConfig.setDic(functionDic);
			}
				break;
			case ConfigType.InternationalResource:
			{
				InternationalResourceConfig.setDic(internationalResourceDic);
			}
				break;
			case ConfigType.Item:
			{
				ItemConfig.setDic(itemDic);
			}
				break;
			case ConfigType.Language:
			{
				LanguageConfig.setDic(languageDic);
			}
				break;
			case ConfigType.LanguageType:
			{
				LanguageTypeConfig.setDic(languageTypeDic);
			}
				break;
			case ConfigType.NormalRankInfo:
			{
				NormalRankInfoConfig.setDic(normalRankInfoDic);
			}
				break;
			case ConfigType.PushTopicType:
			{
				PushTopicTypeConfig.setDic(pushTopicTypeDic);
			}
				break;
			case ConfigType.RandomItem:
			{
				RandomItemConfig.setDic(randomItemDic);
			}
				break;
			case ConfigType.RandomItemList:
			{
				RandomItemListConfig.setDic(randomItemListDic);
			}
				break;
			case ConfigType.Reward:
			{
				RewardConfig.setDic(rewardDic);
			}
				break;
			case ConfigType.Scene:
			{
				SceneConfig.setDic(sceneDic);
			}
				break;
			case ConfigType.SubsectionRank:
			{
				SubsectionRankConfig.setDic(subsectionRankDic);
			}
				break;
			case ConfigType.Task:
			{
				TaskConfig.setDic(taskDic);
			}
				break;
			case ConfigType.Text:
			{
				TextConfig.setDic(textDic);
			}
				break;
			case ConfigType.UI:
			{
				UIConfig.setDic(uiDic);
			}
				break;
			case ConfigType.UILogic:
			{
				UILogicConfig.setDic(uiLogicDic);
			}
				break;
		}
	}

	/// <summary>
	/// 增量添加一个表
	/// </summary>
	public virtual void addToConfigOne(int type)
	{
		// Merges rather than replaces: for the shown config classes addDic puts the new rows into
		// the existing map and then removes the keys that BaseC.config lists as deleted for that
		// table. No loop in this class calls it, so the caller chooses which types to merge.
		switch(type)
		{
			case ConfigType.Achievement:
			{
				AchievementConfig.addDic(achievementDic);
			}
				break;
			case ConfigType.Activity:
			{
				ActivityConfig.addDic(activityDic);
			}
				break;
			case ConfigType.BundleHotfixInfo:
			{
				BundleHotfixInfoConfig.addDic(bundleHotfixInfoDic);
			}
				break;
			case ConfigType.Cost:
			{
				CostConfig.addDic(costDic);
			}
				break;
			case ConfigType.Currency:
			{
				CurrencyConfig.addDic(currencyDic);
			}
				break;
			case ConfigType.Exchange:
			{
				ExchangeConfig.addDic(exchangeDic);
			}
				break;
			case ConfigType.Function:
			{
				FunctionConfig.addDic(functionDic);
			}
				break;
			case ConfigType.InternationalResource:
			{
				InternationalResourceConfig.addDic(internationalResourceDic);
			}
				break;
			case ConfigType.Item:
			{
				ItemConfig.addDic(itemDic);
			}
				break;
			case ConfigType.Language:
			{
				LanguageConfig.addDic(languageDic);
			}
				break;
			case ConfigType.LanguageType:
			{
				LanguageTypeConfig.addDic(languageTypeDic);
			}
				break;
			case ConfigType.NormalRankInfo:
			{
				NormalRankInfoConfig.addDic(normalRankInfoDic);
			}
				break;
			case ConfigType.PushTopicType:
			{
				PushTopicTypeConfig.addDic(pushTopicTypeDic);
			}
				break;
			case ConfigType.RandomItem:
			{
				RandomItemConfig.addDic(randomItemDic);
			}
				break;
			case ConfigType.RandomItemList:
			{
				RandomItemListConfig.addDic(randomItemListDic);
			}
				break;
			case ConfigType.Reward:
			{
				RewardConfig.addDic(rewardDic);
			}
				break;
			case ConfigType.Scene:
			{
				SceneConfig.addDic(sceneDic);
			}
				break;
			case ConfigType.SubsectionRank:
			{
				SubsectionRankConfig.addDic(subsectionRankDic);
			}
				break;
			case ConfigType.Task:
			{
				TaskConfig.addDic(taskDic);
			}
				break;
			case ConfigType.Text:
			{
				TextConfig.addDic(textDic);
			}
				break;
			case ConfigType.UI:
			{
				UIConfig.addDic(uiDic);
			}
				break;
			case ConfigType.UILogic:
			{
				// UILogic passes its array, not a map, to addDic.
				UILogicConfig.addDic(uiLogicDic);
			}
				break;
		}
	}

	/// <summary>
	/// 刷新数据(设置完成后,逐表)
	/// </summary>
	public void refreshData()
	{
		// Follows _typeList order like setToConfig and is meant to run after it; the base
		// refreshDataOne is empty, so without an override this loop has no effect.
		for(int i=0,len=_typeList.size();i<len;++i)
		{
			refreshDataOne(_typeList.get(i));
		}
	}

	/// <summary>
	/// 刷新一个表的数据(基础表没有需要刷新的,子类按需覆写)
	/// </summary>
	public virtual void refreshDataOne(int type)
	{

	}

	/// <summary>
	/// 读完全部配置后(先定常量尺寸,再逐表构造索引;未读到的表也构造,得到空索引)
	/// </summary>
	public void afterReadConfigAll()
	{
		// The base makeConstSize is empty, so in this class only afterReadConfigAllEvery does any
		// work here.
		makeConstSize();

		afterReadConfigAllEvery();
	}

	/// <summary>
	/// 定常量尺寸(基础层没有,子类按需覆写)
	/// </summary>
	public virtual void makeConstSize()
	{

	}

	/// <summary>
	/// 逐表调用读完全部配置后
	/// </summary>
	protected virtual void afterReadConfigAllEvery()
	{
		// Every table type is listed here whether or not it was read, unlike setToConfig which
		// follows _typeList; a new table has to be added both here and to the switches above.
		// ConfigType.Global has no entry.
		afterReadConfigAllOne(ConfigType.Achievement);
		afterReadConfigAllOne(ConfigType.Activity);
		afterReadConfigAllOne(ConfigType.BundleHotfixInfo);
		afterReadConfigAllOne(ConfigType.Cost);
		afterReadConfigAllOne(ConfigType.Currency);
		afterReadConfigAllOne(ConfigType.Exchange);
		afterReadConfigAllOne(ConfigType.Function);
		afterReadConfigAllOne(ConfigType.InternationalResource);
		afterReadConfigAllOne(ConfigType.Item);
		afterReadConfigAllOne(ConfigType.Language);
		afterReadConfigAllOne(ConfigType.LanguageType);
		afterReadConfigAllOne(ConfigType.NormalRankInfo);
		afterReadConfigAllOne(ConfigType.PushTopicType);
		afterReadConfigAllOne(ConfigType.RandomItem);
		afterReadConfigAllOne(ConfigType.RandomItemList);
		afterReadConfigAllOne(ConfigType.Reward);
		afterReadConfigAllOne(ConfigType.Scene);
		afterReadConfigAllOne(ConfigType.SubsectionRank);
		afterReadConfigAllOne(ConfigType.Task);
		afterReadConfigAllOne(ConfigType.Text);
		afterReadConfigAllOne(ConfigType.UI);
		afterReadConfigAllOne(ConfigType.UILogic);
	}

	/// <summary>
	/// 读完全部配置后(一个表)
	/// </summary>
	public virtual void afterReadConfigAllOne(int type)
	{
		// Only UI has post-read work in this base class: UIConfig.afterReadConfigAll runs even
		// when no UI table was read, and every other type falls through the switch unchanged.
		switch(type)
		{
			case ConfigType.UI:
			{
				UIConfig.afterReadConfigAll();
			}
				break;
		}
	}
}
