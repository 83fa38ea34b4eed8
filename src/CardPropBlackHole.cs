/// <summary>
/// Can be used on any clicked card. Both onUsePre and onUseStreakRank reward black hole cards
/// through the scene.
/// </summary>
public class CardPropBlackHole : CardBaseProp
{
	public override bool checkCanUseProp(CardBaseNode clickCard)
	{
		return true;
	}

	public override void onUsePre()
	{
		_scene.rewardBlackHoleCards();
	}

	public override void onUseStreakRank()
	{
		onUsePre();
	}
}
