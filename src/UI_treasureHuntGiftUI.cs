/*
 * Holds a named public reference to each widget of the treasure-hunt gift popup, such as its
 * buttons, price text, currency icons and countdown node.
 */
using ShineEngine;

public class UI_treasureHuntGiftUI:UIDicObject
{
	public UIButton Button_bg;
	public UIImage image_bg;
	public UIImage image_title;
	public UIText Text_title;
	public UIImage image_content;
	public UIText Text_content;
	public UIImage image_item_di;
	public UIElement_itemCommon2 item;
	public UIText Text_limitedTime;
	public UIImage limitedTimeImage1;
	public UIText Text_limitedTime_tex;
	public UIImage limitedTimeImage2;
	public UIImage image_button_di;
	public UIButton Button_buy;
	public UIText Text_buy;
	public UIImage Image_coin;
	public UIImage Image_rmb;
	public UIImage pointerImg;
	public UIButton Button_close;
	public UIElement_node_time0 node_time;
	/// <summary>
	/// Returns early when isDisposeAll is set; otherwise the base dispose runs and every field is
	/// cleared to null.
	/// </summary>
	public override void Dispose()
	{
	 	if(isDisposeAll)
		{
			return;
		}
		base.Dispose();
		Button_bg=null;
		image_bg=null;
		image_title=null;
		Text_title=null;
		image_content=null;
		Text_content=null;
		image_item_di=null;
		item=null;
		Text_limitedTime=null;
		limitedTimeImage1=null;
		Text_limitedTime_tex=null;
		limitedTimeImage2=null;
		image_button_di=null;
		Button_buy=null;
		Text_buy=null;
		Image_coin=null;
		Image_rmb=null;
		pointerImg=null;
		Button_close=null;
		node_time=null;
	}
}
