using ShineEngine;

/// <summary>
/// 游戏UI基类(由GameUIControl按ID管理)
/// </summary>
public class GameUIBase:UIBase
{
	protected override void afterEnter()
	{
		base.afterEnter();

		if(GameC.ui!=null)
			GameC.ui.onUIShow(this);
	}

	protected override void afterExit()
	{
		base.afterExit();

		if(GameC.ui!=null)
			GameC.ui.onUIHide(this);
	}
}
