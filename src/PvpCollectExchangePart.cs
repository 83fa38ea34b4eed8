/*
 * Client-side part for a collect-and-exchange PVP activity: buying materials, cooking dishes and
 * choosing a camp. Per-function state lives in _d.funcDataMap. onActivityOpen creates or resets
 * the entry for the opened activity's function. The request methods only send messages. The
 * response handlers update the entry for FunctionType.PVPCollectExchange and dispatch events
 * carrying the received values to listeners. GetRemainMaterialParam builds an "id:count" string
 * covering every material used by any dish.
 */
using ShineEngine;
using System.Text;
using TriPeaks.Global;

/** 该文件为代码工具自动生成 重写部分功能*/
public class PvpCollectExchangePart:PlayerBasePart
{
	public HPlayer hme;
	
	private PvpCollectExchangePartData _d;

	/// <summary>
	/// Set back to 0 whenever a matching activity opens.
	/// </summary>
	public int beforeRank;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(PvpCollectExchangePartData)data;
	}
	
	public PvpCollectExchangePartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new PvpCollectExchangePartData();
	}
	
	public override void init()
	{
		
	}
	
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

	public override void onActivityOpen(int id, bool atTime)
    {
        base.onActivityOpen(id, atTime);
		
		int functionId = GActivityConfig.getG(id).functionID;
		// Activities whose function has no main config are ignored.
		if (GPvpCollectExchangeMainConfig.getG(functionId) == null)
			return;

		// An existing entry is kept across openings. Only camp, chef level and score are reset
		// below.
		PvpCollectExchangeData pvpCollectExchangeData = _d.funcDataMap.get(functionId);
        if (pvpCollectExchangeData == null)
        {
            pvpCollectExchangeData = new PvpCollectExchangeData();
			pvpCollectExchangeData.initDefault();

			_d.funcDataMap.put(functionId, pvpCollectExchangeData);
        }

		// The camp starts as none, the chef at level 1 and the score at 0 for each opening.
		pvpCollectExchangeData.campType = GameDefine.PVPCollectExchange_NoneCamp;
		pvpCollectExchangeData.chefLevel = 1;
		pvpCollectExchangeData.curScore = 0;

		beforeRank = 0;
    }

	#region 向服务器发送获取信息协议

	public void BuyMaterialRequest(int functionId, int materialId)
	{
		me.send(ReceivePvpCollectExchangeBuyMaterialRequest.create(functionId, materialId));
	}

	public void CookingRequest(int functionId, int dishId, int num)
	{
		me.send(ReceivePvpCollectExchangeCookingRequest.create(functionId, dishId, num));
	}

	public void SelectingCampRequest(int functionId, int campType)
	{
		me.send(ReceivePvpCollectExchangeSelectCampRequest.create(functionId, campType));
	}

	public void GetInfosRequest(int functionId)
	{
		me.send(ReceivePvpCollectExchangeGetInfosRequest.create(functionId));
	}

	#endregion

	#region 从服务器收到的消息

	public void onCookingResponse(int dishesId, int num)
	{
		// Listeners receive an int array in the order [dishesId, num].
		me.dispatch(GameEventType.PvpCollectExchangeGetCookingInfo, new int[] { dishesId, num });
	}

	public void onGetInfoResponse(int leftCampScore, int rightCampScore, int chefLevel, int curScore, int leftCampNumber, int rightCampNumber)
	{
		// Always targets the fixed PVPCollectExchange function. The entry exists only once
		// onActivityOpen has created it.
		PvpCollectExchangeData pvpCollectExchangeData = GetCurrentFunctionMapData();
		pvpCollectExchangeData.curScore = curScore;
		pvpCollectExchangeData.chefLevel = chefLevel;

		// Array order for listeners: left camp score, right camp score, chef level, current score,
		// left camp count, right camp count.
		int[] receiveData = new int[] { leftCampScore, rightCampScore, chefLevel, curScore, leftCampNumber, rightCampNumber };
		me.dispatch(GameEventType.PvpCollectExchangeGetBaseInfo, receiveData);
	}

	public void onSelectingCampResponse(int campType)
	{
		GetCurrentFunctionMapData().campType = campType;
		me.dispatch(GameEventType.PvpCollectExchangeGetCampInfo);
	}

	#endregion


	#region 活动数据相关

	public PvpCollectExchangeData GetCurrentFunctionMapData()
    {
        int functionId = FunctionType.PVPCollectExchange;
        // Reads the map through hme.pvpCollectExchange rather than through this part's own field.
        return hme.pvpCollectExchange._d.funcDataMap.get(functionId);
    }

	// 最高等级返回 -1
	public int getNextChefLevel(int curChefLevel)
	{
		// Returns -1 when no menu config exists for the next level. For example, level 3 looks up
		// key 4.
		int nextChefLevel = -1;
		GPvpCollectExchangeMenusConfig config = GPvpCollectExchangeMenusConfig.getG(curChefLevel+1);
		if(config != null)
			nextChefLevel = config.chefLevel;
		return nextChefLevel;
	}

	public string GetRemainMaterialParam()
	{
		SList<int> enableIds = new SList<int>();
		// Gathers every distinct material id across all dish configs. The contains check skips
		// repeats.
		foreach (GPvpCollectExchangeDishesConfig config in GPvpCollectExchangeDishesConfig.getGDic())
        {
            foreach (var pair in config.materials)
            {
                if (!enableIds.contains(pair.key))
                {
					enableIds.add(pair.key);
                }
            }
        }	

		// Sorting makes the output list material ids in ascending order.
		enableIds.sort();

		var sb = new StringBuilder();

		foreach (int remainId in enableIds)
		{
			int itemId = GPvpCollectExchangeMaterialConfig.getG(remainId).itemId;
			int num = hme.hbag.getBagNumByItemId(itemId);

			// For example, materials 2 and 5 with counts 3 and 0 build "2:3,5:0,".
			sb.Append(string.Format("{0}:{1},", remainId, num));
		}

		// Drops the trailing comma, turning "2:3,5:0," into "2:3,5:0".
		sb.Remove(sb.Length - 1, 1);

		return sb.ToString();
	}

	#endregion
}
