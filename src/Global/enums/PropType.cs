/// <summary>
/// 牌桌道具: 道具的使用类型(GamePropPart.useOneProp/getUsePropTimes的键,即物品useActions[0][0]),
/// 以及局前道具的展示类型(物品的prePropShowType)
/// </summary>
public class PropType
{
	/// <summary>
	/// 局前道具的展示类型: 开局时可选的道具(代码里没有给出数值)
	/// </summary>
	public const int Start=1;
	
	/// <summary>
	/// 百变牌(CardPropWild)
	/// </summary>
	public const int Wild=100;
	
	/// <summary>
	/// 加五张牌(CardPropAddSpare,同PropEnum.END_AD_REVOME)
	/// </summary>
	public const int AddFiveCard=111;
	
	/// <summary>
	/// 撤回一步(CardPropUndo)
	/// </summary>
	public const int BackOne=120;
	
	/// <summary>
	/// 看广告加三张牌(HGameInnerBottomUILogic.AdAddCard)
	/// </summary>
	public const int AddThreeCard=137;
	
	/// <summary>
	/// 正在使用中的道具(GamePropPart.getItemToolStatus的键)
	/// </summary>
	public class PropTypeEnum
	{
		/// <summary>
		/// 百变牌
		/// </summary>
		public const int Wild=PropType.Wild;
	}
}
