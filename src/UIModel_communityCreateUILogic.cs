/*
 * Binds the creation form's eleven exports, slots 0 to 10, to wrappers: a badge view, two input
 * fields, two buttons, two nested join-item elements, and text and image-loader fields. init
 * creates each wrapper, sets its name, initialises it on the exported GameObject and registers it
 * as a child, in the order the fields are declared. Composite elements such as communityBadgesView
 * and the two UIElement_communityJoinItem fields are initialised on their own exported subtrees.
 * The indices have to stay in step with the prefab's export list.
 */
using UnityEngine;using UnityEngine.UI;using System.Collections;using System.Collections.Generic;using ShineEngine;
/// <summary>
/// 社团创建
/// </summary>
public class UIModel_communityCreateUILogic:UIModel
{
	public UIElement_communityBadgesView communityBadgesView;
	public UIInputField InputField_Name;
	public UIInputField InputField_Des;
	public UIButton Button_Badges;
	public UIButton Button_Create;
	public UIElement_communityJoinItem community_type;
	public UIElement_communityJoinItem community_level;
	public UIText Text_Name;
	public UIText Text_Des;
	public UIImageLoader Image_Consume;
	public UIText Text_Consume;
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		communityBadgesView=new UIElement_communityBadgesView();
		communityBadgesView.name="communityBadgesView";
		communityBadgesView.init(arr[0].obj);
		registChild(communityBadgesView);
		InputField_Name=new UIInputField();
		InputField_Name.name="InputField_Name";
		InputField_Name.init(arr[1].obj);
		registChild(InputField_Name);
		InputField_Des=new UIInputField();
		InputField_Des.name="InputField_Des";
		InputField_Des.init(arr[2].obj);
		registChild(InputField_Des);
		Button_Badges=new UIButton();
		Button_Badges.name="Button_Badges";
		Button_Badges.init(arr[3].obj);
		registChild(Button_Badges);
		Button_Create=new UIButton();
		Button_Create.name="Button_Create";
		Button_Create.init(arr[4].obj);
		registChild(Button_Create);
		// community_type and community_level share one element type but are separate instances
		// bound to slots 5 and 6.
		community_type=new UIElement_communityJoinItem();
		community_type.name="community_type";
		community_type.init(arr[5].obj);
		registChild(community_type);
		community_level=new UIElement_communityJoinItem();
		community_level.name="community_level";
		community_level.init(arr[6].obj);
		registChild(community_level);
		Text_Name=new UIText();
		Text_Name.name="Text_Name";
		Text_Name.init(arr[7].obj);
		registChild(Text_Name);
		Text_Des=new UIText();
		Text_Des.name="Text_Des";
		Text_Des.init(arr[8].obj);
		registChild(Text_Des);
		Image_Consume=new UIImageLoader();
		Image_Consume.name="Image_Consume";
		Image_Consume.init(arr[9].obj);
		registChild(Image_Consume);
		Text_Consume=new UIText();
		Text_Consume.name="Text_Consume";
		Text_Consume.init(arr[10].obj);
		registChild(Text_Consume);
	}
}
