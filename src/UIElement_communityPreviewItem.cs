/*
 * Binds a preview item prefab to typed wrappers. After base.init, the exports array on the
 * GameObject's UIElementComponent is read, and entries 0 to 4 are wrapped in order as a badges
 * view, a button and three texts. Fields are matched by position only, so the prefab needs at
 * least five exports in this order.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElement_communityPreviewItem:ShineEngine.UIElement
{
	public UIElement_communityBadgesView communityBadgesView;
	public ShineEngine.UIButton Button;
	public ShineEngine.UIText Text_Name;
	public ShineEngine.UIText Text_Num;
    public ShineEngine.UIText Text_help;
    public override void init(GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        communityBadgesView=new UIElement_communityBadgesView();
        communityBadgesView.name= "communityBadgesView";
        // Entry 0 goes whole to the nested UIElement_communityBadgesView, which is created, named
        // and registered like the plain widgets.
        communityBadgesView.init(infos[0].obj);
        registChild(communityBadgesView);
        Button=new ShineEngine.UIButton();
        Button.name= "Button";
        Button.init(infos[1].obj);
        registChild(Button);
        Text_Name=new ShineEngine.UIText();
        Text_Name.name= "Text_Name";
        Text_Name.init(infos[2].obj);
        registChild(Text_Name);
        Text_Num=new ShineEngine.UIText();
        Text_Num.name="Text_Num";
        Text_Num.init(infos[3].obj);
        registChild(Text_Num);
        Text_help=new ShineEngine.UIText();
        Text_help.name="Text_help";
        Text_help.init(infos[4].obj);
        registChild(Text_help);
    }
}
