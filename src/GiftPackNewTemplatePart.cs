/*
 * Creates and resets the player's per-function gift-pack entries in funOneDataMap. Activity
 * openings and charge updates both start the same way: they create the entry if it is missing and
 * call initDefault. After that, each sets the charge flag, the cooldown start time and the receive
 * set in its own way.
 */
using ShineEngine;

/// <summary>
/// 新版礼包部分 
/// </summary>
public class GiftPackNewTemplatePart:PlayerBasePart
{
	public HPlayer hme;

	private GiftPackNewTemplatePartData _d;

	//override

	public override void setMe(Player player)
	{
		base.setMe(player);

		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(GiftPackNewTemplatePartData)data;
	}

	public GiftPackNewTemplatePartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new GiftPackNewTemplatePartData();
	}

	/** 构造(创建用) */
	public override void init()
	{
		
	}
	/** 析构 */
	public override void dispose()
	{

	}

	public override void afterReadData()
	{
		
	}
	
	public override void construct()
	{
		
	}

	protected override void beforeMakeData()
	{
	}

	public override void onFunctionOpen(int id)
	{

	}

	public override void onFunctionClose(int id)
	{
		
	}

	public override void onActivityOpen(int id,bool atTime)
	{
		base.onActivityOpen(id, atTime);
		var functionID = GActivityConfig.getG(id).functionID;
		// An activity opens a gift pack only when its configured function ID is positive and
		// appears in the relation IDs of the gift-pack template function.
		if(functionID>0 && GFunctionConfig.getG(GGlobal.FunctionID_GiftPackNewTemplate).relationIDsSet.contains(functionID))
		{
			openEventFunction(functionID);
		}
	}

	/** 使开启某个新版礼包 */
	public void openEventFunction(int functionID)
	{
		if(!_d.funOneDataMap.contains(functionID))
		{
			_d.funOneDataMap.put(functionID,new GiftPackNewTemplateFunOneData());
		}
		var oneData = _d.funOneDataMap.get(functionID);
		oneData.initDefault();
		oneData.endCharge = false;
		//开启时cd立刻生效，倒推3天
		oneData.startTime = me.getTimeMillis() - TimeUtils.dayTime * 3L;
		oneData.receiveSet.clear();
	}

	public void onRefreshGiftPackNewTemplateCharge(int functionID,bool endCharge)
	{
		if(!_d.funOneDataMap.contains(functionID))
		{
			_d.funOneDataMap.put(functionID,new GiftPackNewTemplateFunOneData());
		}
		var oneData = _d.funOneDataMap.get(functionID);
		// initDefault runs on every call. When endCharge is false, nothing after it changes.
		oneData.initDefault();
		if(endCharge)
		{
			oneData.endCharge = true;
			//触发cd
			oneData.startTime = me.getTimeMillis();
			oneData.receiveSet.clear();
			// Dispatched only after a charge ends, once the cooldown start and the cleared receive
			// set are in place.
			hme.dispatch(GamePlayEventType.CurrencyEvent, null);
		}
	}
}
