/*
 * Client part for the guess color activity: it stores per-function round data pushed by the server
 * and sends a single-guess request after checking the token balance and the size of the guess.
 */
using ShineEngine;

/// <summary>
/// 猜颜色部件(logic)
/// </summary>
public class GuessColorPart:PlayerBasePart
{
	public HPlayer hme;

	GuessColorPartData _d;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(GuessColorPartData)data;
	}

	/// <summary>获取部件数据</summary>
	public GuessColorPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new GuessColorPartData();
	}

	public override void init()
	{
	}

	public override void dispose()
	{
	}

	//read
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

	public void onRefreshGuessColorOneData(int functionID,GuessColorFunOneData oneData)
	{
		// Storing replaces any earlier data for the function; listeners are notified, then the
		// saved temporary input is cleared.
		_d.funcDataMap.put(functionID,oneData);
		hme.dispatch(GameEventType.GuessColor_refreshDatas);

		HGameC.player.system.saveKeepString(SaveLocalKeyType.GuessColor_tmpInput,"");
	}

	/// <summary>发起单局猜颜色</summary>
	public void StartOnce(IntList result)
	{
		GActivityGuessColorConfig actConfig = GActivityGuessColorConfig.getG(ActivityType.guessColor);
		// Checks the token cost from the activity config first, then that exactly three values
		// were given. Either failure only logs a warning, and nothing is sent.
		if(!hme.hrole.hasCurrency(CurrencyType.guessColor,actConfig.guessCost))
		{
			hme.warnLog("猜颜色活动，代币数量不足",HGameC.player.hrole.getCurrency(CurrencyType.guessColor));
			return;
		}

		if(result == null || result.Count != 3)
		{
			hme.warnLog("猜颜色活动，传入的结果格式不正确");
			return;
		}
		
		GuessColorOnceRequest.create(ActivityType.guessColor,result).send();
	}
}
