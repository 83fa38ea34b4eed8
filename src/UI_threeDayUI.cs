/*
 * Holds a named public reference to each widget of the three-day event layout, including separate
 * join and no-join groups, the countdown node and the progress slider. Dispose releases all of
 * them at teardown, so the layout objects are no longer held through these fields.
 */
using ShineEngine;

public class UI_threeDayUI:UIDicObject
{
	public UIImage mask;
	public UIImage joinBg;
	public UIImage image_title;
	public UIText Text_title;
	public UIList itemRoot;
	public UIElement_itemCommon2 itemCommon0;
	public UIElement_itemCommon2 itemCommon1;
	public UIText rewardTipsText;
	public UIImage dir;
	public UIImage addicon;
	public UIImage Image_coin;
	public UIImage Image_diamond;
	public UIText Text_total;
	public UIList list;
	public UIButton Button_bg;
	public UIButton Button_level;
	public UIText Text_desc;
	public UIImage nojoinBg;
	public UIImage nojoinPic;
	public UIText Text_desc_nojoin;
	public UIImage joinRoot;
	public UIImage Image_title;
	public UIImage Image_bg;
	public UIImage Image_check;
	public UIImage Image_time;
	public UIText Text_time_desc;
	public UIElement_itemCommon2 item0;
	public UIElement_itemCommon2 item1;
	public UIButton Button_readmore;
	/// <summary>
	/// The fields after nojoinRoot mostly end in _0 and repeat the names of the group declared
	/// after joinRoot.
	/// </summary>
	public UIImage nojoinRoot;
	public UIImage Image_title_0;
	public UIImage Image_bg_0;
	public UIImage Image_check_0;
	public UIImage Image_time_0;
	public UIText Text_time_desc_0;
	public UIText Text_desc_nojoin_0;
	public UIElement_itemCommon2 item0_0;
	public UIElement_itemCommon2 item1_0;
	public UIElement_itemCommon2 item2;
	public UIButton Button_readmore_0;
	public UIElement_node_time0 node_time;
	public UIImage bg;
	public UIImage icon;
	public UIButton Button_close;
	public UISlider Slider;
	/// <summary>
	/// Returns at once when isDisposeAll is set. Otherwise base.Dispose runs first, and then every
	/// field is set to null.
	/// </summary>
	public override void Dispose()
	{
	 	if(isDisposeAll)
		{
			return;
		}
		base.Dispose();
		mask=null;
		joinBg=null;
		image_title=null;
		Text_title=null;
		itemRoot=null;
		itemCommon0=null;
		itemCommon1=null;
		rewardTipsText=null;
		dir=null;
		addicon=null;
		Image_coin=null;
		Image_diamond=null;
		Text_total=null;
		list=null;
		Button_bg=null;
		Button_level=null;
		Text_desc=null;
		nojoinBg=null;
		nojoinPic=null;
		Text_desc_nojoin=null;
		joinRoot=null;
		Image_title=null;
		Image_bg=null;
		Image_check=null;
		Image_time=null;
		Text_time_desc=null;
		item0=null;
		item1=null;
		Button_readmore=null;
		nojoinRoot=null;
		Image_title_0=null;
		Image_bg_0=null;
		Image_check_0=null;
		Image_time_0=null;
		Text_time_desc_0=null;
		Text_desc_nojoin_0=null;
		item0_0=null;
		item1_0=null;
		item2=null;
		Button_readmore_0=null;
		node_time=null;
		bg=null;
		icon=null;
		Button_close=null;
		Slider=null;
	}
}
