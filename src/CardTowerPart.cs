/*
 * Holds the card tower state for the player: setData keeps the data object, and OnRefreshTower
 * writes the progress received into it. getGPartData and getHPartData return that same object.
 */
using ShineEngine;

/// <summary>
/// 卡牌塔部件(hot,host)
/// </summary>
public class CardTowerPart:PlayerBasePart
{
	/** 那边的me */
	public HPlayer gme;

	/** 数据 */
	private CardTowerPartData _d;

	public HPlayer hme;

	public override void setMe(Player player)
	{
		base.setMe(player);
		// Only hme is assigned here; gme is never set in this class.
		hme = (HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d = (CardTowerPartData)data;
	}

	public CardTowerPartData getGPartData()
	{
		return _d;
	}

	public override void construct()
	{
	}
	protected override void beforeMakeData()
	{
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
	
	public override void onFunctionOpen(int id)
	{
	}
	
	public override void onFunctionClose(int id)
	{
	}

	public void OnRefreshTower(int progress)
	{
		// Replaces the stored progress outright with no range check.
		_d.progress = progress;
	}
	
	public CardTowerPartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new CardTowerPartData();
	}
}
