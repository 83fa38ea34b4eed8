/*
 * Binds a star screen of eight exported objects, indices 0 through 7, to typed fields. It has the
 * same layout as the list screen minus buildingList, plus Image_lte and Text_lte at 2 and 3, which
 * push the star, work and ok fields two slots later than there.
 */
using UnityEngine;
using ShineEngine;

public class UIModel_lteToStarUI:UIModel
{
	/** 关闭 */
	public ShineEngine.UIButton Button_close;
	/** 货币栏 */
	public UIElement_commonResourceColumn commonResourceColumn;
	public ShineEngine.UIImage Image_lte;
	public ShineEngine.UIText Text_lte;
	public ShineEngine.UIImage Image_star;
	public ShineEngine.UIText Text_star;
	public ShineEngine.UIText Text_work;
	public ShineEngine.UIButton Button_ok;
	
	/// <summary>
	/// Calls base.init first and reads exports[0] to exports[7]; fewer than 8 exports throw at the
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
		
		// commonResourceColumn is a project element type, yet it is constructed, named,
		// initialized and registered the same way as the engine wrappers.
		commonResourceColumn=new UIElement_commonResourceColumn();
		commonResourceColumn.name="commonResourceColumn";
		commonResourceColumn.init(exports[1].obj);
		registChild(commonResourceColumn);
		
		Image_lte=new ShineEngine.UIImage();
		Image_lte.name="Image_lte";
		Image_lte.init(exports[2].obj);
		registChild(Image_lte);
		
		Text_lte=new ShineEngine.UIText();
		Text_lte.name="Text_lte";
		Text_lte.init(exports[3].obj);
		registChild(Text_lte);
		
		Image_star=new ShineEngine.UIImage();
		Image_star.name="Image_star";
		Image_star.init(exports[4].obj);
		registChild(Image_star);
		
		Text_star=new ShineEngine.UIText();
		Text_star.name="Text_star";
		Text_star.init(exports[5].obj);
		registChild(Text_star);
		
		Text_work=new ShineEngine.UIText();
		Text_work.name="Text_work";
		Text_work.init(exports[6].obj);
		registChild(Text_work);
		
		Button_ok=new ShineEngine.UIButton();
		Button_ok.name="Button_ok";
		Button_ok.init(exports[7].obj);
		registChild(Button_ok);
	}
}
