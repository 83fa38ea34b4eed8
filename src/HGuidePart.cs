/*
 * Keeps the guide part's steps and a key-to-value guide map, saving changes locally and queueing
 * each one as offline work for the server. The level-completion stage uses a separate in-memory
 * map for value 1, which is never queued. getLevelComStage combines both maps, with a persisted 3
 * taking priority.
 */
using ShineEngine;

/// <summary>
/// 引导部件(玩家数据)
/// </summary>
public class HGuidePart:GuidePart
{
	public HPlayer hme;
	private HGuidePartData _d;
	
	public override void setMainStep(int value)
	{
		// The step is applied locally first and then queued through the offline system, so it is
		// kept even when sent later.
		_d.mainStep=value;
		
		SetMainGuideStepCWData data=new SetMainGuideStepCWData();
		data.value=value;
		GameC.offline.addOfflineWork(data);
	}
	
	public void setDefineGuideMap(int key,int value)
	{
		_d.defineGuideMap.put(key,value);
		
		SetDefineGuideMapCWData data=new SetDefineGuideMapCWData();
		data.key=key;
		data.value=value;
		
		GameC.offline.addOfflineWork(data);
	}

	private IntIntMap _levelComStageDefineGuideMap=new IntIntMap();
	
	public void setLevelComStage(int key,int value)
	{
		// Any value other than 1 goes to the persisted, queued guide map. A value of 1 stays only
		// in this part's memory.
		if(value!=1)
		{
			setDefineGuideMap(key,value);
			return;
		}

		_levelComStageDefineGuideMap.put(key,value);
		
	}
	
	public int getLevelComStage(int key)
	{
		// A persisted value of 3 always wins. For example, if key 7 has 3 in defineGuideMap and 1
		// in the local map, the result is 3. If it has 2 persisted and 1 locally, the result is 1.
		// If it has 2 persisted and nothing locally, the result is 2. With neither, it is 0.
		if (_d.defineGuideMap.contains(key) && _d.defineGuideMap.get(key)==3)
		{
			return 3;
		}
		
		if (_levelComStageDefineGuideMap.contains(key))
		{
			return _levelComStageDefineGuideMap.get(key);
		}
		
		return _d.defineGuideMap.contains(key)
			? getDefineGuideMapValue(key)
			: 0;
	}
	
	public int getDefineGuideMapValue(int key)
	{
		// Returns -1 for a missing key, unlike getLevelComStage, which returns 0.
		return _d.defineGuideMap.contains(key)
			? _d.defineGuideMap.get(key)
			: -1;
	}

	public bool isGuideMapContainKey(int key) =>
		_d.defineGuideMap.contains(key);

	/** 设置数据 */
	public override void setMe(Player player)
	{
		base.setMe(player);

		hme=(HPlayer)player;
	}
	
	/** 设置数据 */
	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(HGuidePartData)data;
	}
	
	/** 获取数据显示接口 */
	public HGuidePartData getHPartData()
	{
		return _d;
	}
	
	/** 创建部件数据 */
	protected override BaseData createPartData() {return new HGuidePartData();}
	
	public override void init()
	{
		base.init();
	}
	
	public override void dispose()
	{
		base.dispose();
	}
	
	public override void afterReadData()
	{
		base.afterReadData();
	}
	
	public override void construct()
	{
		base.construct();
	}
	
	protected override void beforeMakeData()
	{
		base.beforeMakeData();
	}
	
	public override void onFunctionOpen(int id)
	{
		base.onFunctionOpen(id);
	}
	
	public override void onFunctionClose(int id)
	{
		base.onFunctionClose(id);


	}
}
