/*
 * Binds a signing panel that has two parallel option blocks, one for a single task and one for all
 * tasks, plus a close button and a title. init reads fourteen exported objects and builds each
 * wrapper at its fixed index, then names, initializes and registers it as a child in turn. The two
 * blocks mirror each other. Text, icon loader, count, button and cost image sit at indices 2–6 for
 * the single option and at 7–11 for the all option. Both button labels come last, at 12 and 13.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// UIElement_gridTaskSigningItem
/// </summary>
public class UIElement_gridTaskSigningItem:UIElement
{
	public UIButton Button_closeSigning;
	public UIText Text_title;
	public UIText Text_oneTaskSigning;
	public UIImageLoader Image_oneTaskIcon;
	public UITextTmp Text_oneTaskNum;
	public UIButton Button_oneSigning;
	public UIImage Image_oneCost;
	public UIText Text_allTaskSigning;
	public UIImageLoader Image_allTaskIcon;
	public UITextTmp Text_allTaskNum;
	public UIButton Button_allSigning;
	public UIImage Image_allCost;
	public UIText Button_oneSigning_Text;
	public UIText Button_allSigning_Text;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Requires at least fourteen exports. Every read here is positional, so adding a field
		// means placing its object in the prefab's exports at the matching index.
		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		Button_closeSigning=new UIButton();
		Button_closeSigning.name="Button_closeSigning";
		Button_closeSigning.init(list[0].obj);
		registChild(Button_closeSigning);

		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(list[1].obj);
		registChild(Text_title);

		Text_oneTaskSigning=new UIText();
		Text_oneTaskSigning.name="Text_oneTaskSigning";
		Text_oneTaskSigning.init(list[2].obj);
		registChild(Text_oneTaskSigning);

		Image_oneTaskIcon=new UIImageLoader();
		Image_oneTaskIcon.name="Image_oneTaskIcon";
		Image_oneTaskIcon.init(list[3].obj);
		registChild(Image_oneTaskIcon);

		// The count texts use UITextTmp rather than UIText, so the objects at indices 4 and 9 are
		// wrapped with that type.
		Text_oneTaskNum=new UITextTmp();
		Text_oneTaskNum.name="Text_oneTaskNum";
		Text_oneTaskNum.init(list[4].obj);
		registChild(Text_oneTaskNum);

		Button_oneSigning=new UIButton();
		Button_oneSigning.name="Button_oneSigning";
		Button_oneSigning.init(list[5].obj);
		registChild(Button_oneSigning);

		Image_oneCost=new UIImage();
		Image_oneCost.name="Image_oneCost";
		Image_oneCost.init(list[6].obj);
		registChild(Image_oneCost);

		Text_allTaskSigning=new UIText();
		Text_allTaskSigning.name="Text_allTaskSigning";
		Text_allTaskSigning.init(list[7].obj);
		registChild(Text_allTaskSigning);

		Image_allTaskIcon=new UIImageLoader();
		Image_allTaskIcon.name="Image_allTaskIcon";
		Image_allTaskIcon.init(list[8].obj);
		registChild(Image_allTaskIcon);

		Text_allTaskNum=new UITextTmp();
		Text_allTaskNum.name="Text_allTaskNum";
		Text_allTaskNum.init(list[9].obj);
		registChild(Text_allTaskNum);

		Button_allSigning=new UIButton();
		Button_allSigning.name="Button_allSigning";
		Button_allSigning.init(list[10].obj);
		registChild(Button_allSigning);

		Image_allCost=new UIImage();
		Image_allCost.name="Image_allCost";
		Image_allCost.init(list[11].obj);
		registChild(Image_allCost);

		Button_oneSigning_Text=new UIText();
		Button_oneSigning_Text.name="Button_oneSigning_Text";
		Button_oneSigning_Text.init(list[12].obj);
		registChild(Button_oneSigning_Text);

		Button_allSigning_Text=new UIText();
		Button_allSigning_Text.name="Button_allSigning_Text";
		Button_allSigning_Text.init(list[13].obj);
		registChild(Button_allSigning_Text);
	}
}
