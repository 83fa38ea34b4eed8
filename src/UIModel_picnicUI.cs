/*
 * Binds the exported elements of a prefab instance to typed wrapper fields, so other code can
 * reach the buttons, texts, image loaders and grouping objects by field instead of searching the
 * hierarchy. init first runs the base setup and reads the exports array from the root's
 * UIElementComponent. Then, for each field, it creates a wrapper, names it after the field,
 * initialises it on the export at a fixed index and registers it as a child. The fields hold null
 * until init has run.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 野餐界面
/// </summary>
public class UIModel_picnicUI:UIModel
{
	/// <summary>
	/// Fields are filled in the same order as their export indices, from 0 for this one through 15
	/// for colletText.
	/// </summary>
	public UIButton Button_collect;
	public UIText Text_word;
	public UIObject item1;
	public UIImageLoader item1_Image0;
	public UIObject item2;
	public UIImageLoader item2_Image0;
	public UIImageLoader item2_Image1;
	public UIObject item3;
	public UIImageLoader item3_Image0;
	public UIImageLoader item3_Image1;
	public UIImageLoader item3_Image2;
	public UIText timeText;
	public UIImageLoader link1_Image1;
	public UIImageLoader link2_Image2;
	public UIImageLoader link3_Image3;
	public UIText colletText;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Each wrapper takes the export at a hard-coded position, so this array must list the
		// sixteen elements in exactly the order below. Reordering the exports shifts every later
		// binding, and a shorter array throws IndexOutOfRangeException at the first missing index.
		ElementInfo[] _eis=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Button_collect=new UIButton();
		Button_collect.name="Button_collect";
		Button_collect.init(_eis[0].obj);
		registChild(Button_collect);
		
		Text_word=new UIText();
		Text_word.name="Text_word";
		Text_word.init(_eis[1].obj);
		registChild(Text_word);
		
		item1=new UIObject();
		item1.name="item1";
		item1.init(_eis[2].obj);
		registChild(item1);
		
		item1_Image0=new UIImageLoader();
		item1_Image0.name="item1_Image0";
		item1_Image0.init(_eis[3].obj);
		registChild(item1_Image0);
		
		item2=new UIObject();
		item2.name="item2";
		item2.init(_eis[4].obj);
		registChild(item2);
		
		item2_Image0=new UIImageLoader();
		item2_Image0.name="item2_Image0";
		item2_Image0.init(_eis[5].obj);
		registChild(item2_Image0);
		
		item2_Image1=new UIImageLoader();
		item2_Image1.name="item2_Image1";
		item2_Image1.init(_eis[6].obj);
		registChild(item2_Image1);
		
		item3=new UIObject();
		item3.name="item3";
		item3.init(_eis[7].obj);
		registChild(item3);
		
		item3_Image0=new UIImageLoader();
		item3_Image0.name="item3_Image0";
		item3_Image0.init(_eis[8].obj);
		registChild(item3_Image0);
		
		item3_Image1=new UIImageLoader();
		item3_Image1.name="item3_Image1";
		item3_Image1.init(_eis[9].obj);
		registChild(item3_Image1);
		
		item3_Image2=new UIImageLoader();
		item3_Image2.name="item3_Image2";
		item3_Image2.init(_eis[10].obj);
		registChild(item3_Image2);
		
		timeText=new UIText();
		timeText.name="timeText";
		timeText.init(_eis[11].obj);
		registChild(timeText);
		
		link1_Image1=new UIImageLoader();
		link1_Image1.name="link1_Image1";
		link1_Image1.init(_eis[12].obj);
		registChild(link1_Image1);
		
		link2_Image2=new UIImageLoader();
		link2_Image2.name="link2_Image2";
		link2_Image2.init(_eis[13].obj);
		registChild(link2_Image2);
		
		link3_Image3=new UIImageLoader();
		link3_Image3.name="link3_Image3";
		link3_Image3.init(_eis[14].obj);
		registChild(link3_Image3);
		
		colletText=new UIText();
		colletText.name="colletText";
		colletText.init(_eis[15].obj);
		registChild(colletText);
	}
}
