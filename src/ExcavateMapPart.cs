/*
 * Holds the client's dig-map state for each function id: the grid layout, which cells are dug, the
 * round count and the rounds whose reward has been granted. Server results are passed on to the
 * excavate map UI. An item covers a rectangle of itemSize cells from a top-left cell (X, Y).
 * IsItemCom and IsCurrXy test the cells of that rectangle.
 */
using proto.hf;
using ShineEngine;

public class ExcavateMapPart:PlayerBasePart
{
	public HPlayer hme;
	
	ExcavateMapPartData _d;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(ExcavateMapPartData)data;
	}
	
	public ExcavateMapPartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new ExcavateMapPartData();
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

	public void OnExcavateResult(int funcID,DIntData pos)
	{
		// The cell is marked as dug before the UI is told, so the UI sees the updated grid.
		getHPartData().funcMap[funcID].excavatedS[pos.key][pos.value] = true;
		HGameUI.excavateMap.OnExcavateBack(pos,false);
	}

	public bool IsItemCom(int func,int id,int X,int Y)
	{
		GExcavateMapItemConfig config = GExcavateMapItemConfig.getG(id);
		bool isCom = true;
		ExcavateMapData data = getHPartData().funcMap[func];
		// An item is complete only when every cell from X to X+width and from Y to Y+height is
		// dug. For example, a 2x1 item at (3,4) checks (3,4) and (4,4). Cells outside the grid
		// count as not complete and are logged with the round.
		for (var i = X; i < X+config.itemSize.key; i++)
		{
			for (var j = Y; j < Y+config.itemSize.value; j++)
			{
				if (i >= data.excavatedS.Length || j>=data.excavatedS[i].Length)
				{
					isCom = false;
					Ctrl.localLog(" excavateMapError rounds="+data.rounds);
					continue;
				}

				if (!data.excavatedS[i][j])
				{
					isCom = false;
					break;
				}
			}
		}

		return isCom;
	}

	public bool IsCurrXy(int func,int id, int X,int Y,int gridX, int gridY)
	{
		GExcavateMapItemConfig config = GExcavateMapItemConfig.getG(id);
		ExcavateMapData data = getHPartData().funcMap[func];

		// True when the grid cell (gridX, gridY) lies inside the item's rectangle.
		for (var i = X; i < X+config.itemSize.key; i++)
		{
			for (var j = Y; j < Y+config.itemSize.value; j++)
			{
				if (i == gridX && gridY == j)
				{
					return true;
				}
			}
		}
		return false;
	}

	public void setReward(int funcId, int round, int rewardId)
	{
		// The round is recorded as rewarded before the UI shows the reward.
		getHPartData().funcMap[funcId].roundsRewardList.add(round);
		HGameUI.excavateMap.RushReward(round, rewardId);
	}

	public void ChangeGridData(int funcId, int[][] gridS, bool[][] excavatedS,bool isOpen,int selectIndex)
	{
		var data = getHPartData().funcMap[funcId];
		data.gridS = gridS;
		data.excavatedS = excavatedS;
		data.isOpen = isOpen;
		data.selectIndex = selectIndex;
		
		// The round count grows only when isOpen is true.
		if(isOpen)
			data.rounds++;
	}
    public override void onActivityOpen(int id, bool atTime)
    {
        base.onActivityOpen(id, atTime);
        // Only functions with an excavate map main config are handled. Each activity open resets
        // their round count and reward list, and creates the data if it is missing.
        int funcId = GActivityConfig.getG(id).functionID;
        if (!GExcavateMapMainConfig.getGDic().contains(funcId))
        {
	        return;
        }
        ExcavateMapData data = getHPartData().funcMap[funcId];
        if (data == null)
        {
            data = new ExcavateMapData();
            data.initDefault();
            getHPartData().funcMap.put(funcId, data);
        }
        data.rounds = 0;
        data.roundsRewardList.clear();
    }

}
