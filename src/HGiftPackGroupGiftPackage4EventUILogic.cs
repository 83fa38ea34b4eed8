/*
 * Screen logic whose lifecycle overrides only call the base implementations, so all behavior comes
 * from GameUILogicBase; it keeps the current player reference.
 */
using Cysharp.Threading.Tasks;
using TriPeaks.Config;
using ShineEngine;
using src.utils.analysts;
using UnityEngine;

/** 大转盘界面*/
public class HGiftPackGroupGiftPackage4EventUILogic:GameUILogicBase
{
	/** 自己 */
	public HPlayer hme=HGameC.player;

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
