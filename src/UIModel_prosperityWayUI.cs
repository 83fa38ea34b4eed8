/*
 * Binds ten exported elements, slots 0 to 9, for an upgrade panel. These are a container, a custom
 * scroll view of UIElement_prosperityJumpItem entries, a close button, title and content texts, a
 * bar shown as both text and image, and two level texts with an image beside the second.
 */
using ShineEngine;

/// <summary>
/// 繁荣度获取途径界面
///</summary>
public class UIModel_prosperityWayUI:UIModel
{
	public UIObject upgrade;
	public UISCustomScrollView<UIElement_prosperityJumpItem> upgrade_scroll;
	public UIButton upgrade_close;
	public UIText upgrade_title;
	public UIText upgrade_content;
	public UIText upgrade_txtBar;
	public UIImage upgrade_imgBar;
	public UIText upgrade_level1;
	public UIText upgrade_level2;
	public UIImage upgrade_imgLevel2;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Every es[i] below must exist. An export list shorter than ten entries throws
		// IndexOutOfRangeException partway through, leaving earlier fields set and later ones
		// null.
		ElementInfo[] es=obj.transform.GetComponent<UIElementComponent>().exports;

		upgrade=new UIObject();
		upgrade.name="upgrade";
		upgrade.init(es[0].obj);
		registChild(upgrade);

		upgrade_scroll=new UISCustomScrollView<UIElement_prosperityJumpItem>();
		// Unlike the other wrappers here, this view gets a factory before init, so it can create a
		// new UIElement_prosperityJumpItem for each entry it shows.
		upgrade_scroll.setCreateFunc(()=>new UIElement_prosperityJumpItem());
		upgrade_scroll.name="upgrade_scroll";
		upgrade_scroll.init(es[1].obj);
		registChild(upgrade_scroll);

		upgrade_close=new UIButton();
		upgrade_close.name="upgrade_close";
		upgrade_close.init(es[2].obj);
		registChild(upgrade_close);

		upgrade_title=new UIText();
		upgrade_title.name="upgrade_title";
		upgrade_title.init(es[3].obj);
		registChild(upgrade_title);

		upgrade_content=new UIText();
		upgrade_content.name="upgrade_content";
		upgrade_content.init(es[4].obj);
		registChild(upgrade_content);

		upgrade_txtBar=new UIText();
		upgrade_txtBar.name="upgrade_txtBar";
		upgrade_txtBar.init(es[5].obj);
		registChild(upgrade_txtBar);

		upgrade_imgBar=new UIImage();
		upgrade_imgBar.name="upgrade_imgBar";
		upgrade_imgBar.init(es[6].obj);
		registChild(upgrade_imgBar);

		upgrade_level1=new UIText();
		upgrade_level1.name="upgrade_level1";
		upgrade_level1.init(es[7].obj);
		registChild(upgrade_level1);

		upgrade_level2=new UIText();
		upgrade_level2.name="upgrade_level2";
		upgrade_level2.init(es[8].obj);
		registChild(upgrade_level2);

		upgrade_imgLevel2=new UIImage();
		upgrade_imgLevel2.name="upgrade_imgLevel2";
		upgrade_imgLevel2.init(es[9].obj);
		registChild(upgrade_imgLevel2);
	}
}
