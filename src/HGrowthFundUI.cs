/// <summary>
/// A UI panel that holds the current player reference and passes every lifecycle hook to its base
/// class with no added behaviour.
/// </summary>
public class HGrowthFundUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
	}

	protected override void onExit()
	{
		base.onExit();
	}
}
