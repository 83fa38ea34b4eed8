/// <summary>
/// Binds three exported slots to wrappers after the base init: 0 to root, 1 to the UIText content,
/// 2 to the UIImage contentBg, each named, initialised on its slot's object and registered as a
/// child.
/// </summary>
public class UIElement_notifyVerticalView:ShineEngine.UIElement
{
	public ShineEngine.UIObject root;
	public ShineEngine.UIText content;
	public ShineEngine.UIImage contentBg;
	
	public override void init(UnityEngine.GameObject obj)
	{
	base.init(obj);
	
	ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
	
	root=new ShineEngine.UIObject();
	root.name= "root";
	root.init(infos[0].obj);
	registChild(root);
	
	content=new ShineEngine.UIText();
	content.name= "content";
	content.init(infos[1].obj);
	registChild(content);
	
	contentBg=new ShineEngine.UIImage();
	contentBg.name= "contentBg";
	contentBg.init(infos[2].obj);
	registChild(contentBg);
	
	}
}
