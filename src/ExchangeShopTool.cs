/// <summary>
/// Keeps per-exchange-id counts for the player's exchange shop function, once toSetData has stored
/// the data as ExchangeShopToolData. refreshData overwrites times and exchangeTime for an id,
/// creating its entry if absent. exchangeTimes reads times back and gives 0 for an id with no
/// entry.
/// </summary>
public class ExchangeShopTool : PlayerFuncTool
{
	public ExchangeShopTool(int funcID):base(FuncToolType.PlayerType_ExchangeShop, funcID)
	{
		
	}
	public HPlayer hme;
	protected override void toSetData(FuncToolData data)
	{
		base.toSetData(data);
		_data = (ExchangeShopToolData) data;
	}

	private ExchangeShopToolData _data;

	public void refreshData(int id, int times, long exchangeTime)
	{
		ExchangeShopChildToolData childToolData = _data.dataDic.get(id);
		if (childToolData != null)
		{
			childToolData.exchangeTime = exchangeTime;
			childToolData.times = times;
		}
		else
		{
			childToolData = new ExchangeShopChildToolData();
			childToolData.id = id;
			childToolData.exchangeTime = exchangeTime;
			childToolData.times = times;
			_data.dataDic.put(id, childToolData);
		}
	}

	public int exchangeTimes(int exchangeId)
	{
		if (_data.dataDic.contains(exchangeId))
		{
			return _data.dataDic.get(exchangeId).times;
		}

		return 0;
	}
}
