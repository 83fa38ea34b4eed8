/*
 * Registers the base data makers, then adds the hotfix, player-part and player-list makers.
 */
using Tripeaks.HGameData;

public class HGameDataRegister : GGameDataRegister
{
	public override void regist()
	{
		base.regist();
		
		//hotfix
		add(new HotfixDataMaker());
		add(new HPlayerPartDataMaker());
		add(new HPlayerListDataMaker());
	}
}
