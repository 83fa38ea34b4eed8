/*
 * Binds a star screen with a scrolling building list to typed fields. init reads the root's
 * UIElementComponent exports and wraps indices 0 through 6 in order, registering each wrapper as a
 * child under its field name. buildingList is the only field that needs an extra step, a factory
 * for its item elements.
 */
using UnityEngine;
using ShineEngine;

public class UIModel_lteFbToStarUI:UIModel
{
	/** 关闭 */
	public ShineEngine.UIButton Button_close;
	/** 货币栏 */
	public UIElement_commonResourceColumn commonResourceColumn;
	public ShineEngine.UIImage Image_star;
	public ShineEngine.UIText Text_star;
	public ShineEngine.UIText Text_work;
	public ShineEngine.UIButton Button_ok;
	public ShineEngine.UISScrollView<UIElement_lteFbToStarItem> buildingList;
	
	/// <summary>
	/// Calls base.init first; at least 7 exports must exist, and a shorter array throws at the
	/// first missing index.
	/// </summary>
	public override void init(GameObject obj)
	{
		//base
		base.init(obj);
		ShineEngine.ElementInfo[] exports=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		
		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		
		commonResourceColumn=new UIElement_commonResourceColumn();
		commonResourceColumn.name="commonResourceColumn";
		commonResourceColumn.init(exports[1].obj);
		registChild(commonResourceColumn);
		
		Image_star=new ShineEngine.UIImage();
		Image_star.name="Image_star";
		Image_star.init(exports[2].obj);
		registChild(Image_star);
		
		Text_star=new ShineEngine.UIText();
		Text_star.name="Text_star";
		Text_star.init(exports[3].obj);
		registChild(Text_star);
		
		Text_work=new ShineEngine.UIText();
		Text_work.name="Text_work";
		Text_work.init(exports[4].obj);
		registChild(Text_work);
		
		Button_ok=new ShineEngine.UIButton();
		Button_ok.name="Button_ok";
		Button_ok.init(exports[5].obj);
		registChild(Button_ok);
		
		buildingList=new ShineEngine.UISScrollView<UIElement_lteFbToStarItem>();
		// setCreateFunc gives the list a lambda that returns a fresh UIElement_lteFbToStarItem on
		// each call. Here it is set right after construction, before name, init and registChild.
		buildingList.setCreateFunc(()=>
		{
			return new UIElement_lteFbToStarItem();
		});
		buildingList.name="buildingList";
		buildingList.init(exports[6].obj);
		registChild(buildingList);
	}
}
