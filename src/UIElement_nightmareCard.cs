/// <summary>
/// Binds four exported slots of a prefab, 0 to 3, to wrapper fields, building each with its
/// declared type, naming it, initialising it and registering it as a child.
/// </summary>
public class UIElement_nightmareCard:ShineEngine.UIElement
{
	public ShineEngine.UIObject Button_card;
	public ShineEngine.UIImage front;
	public ShineEngine.UIImageLoader Image;
	public ShineEngine.UIButton back;
	
	public override void init(UnityEngine.GameObject obj)
	{
	base.init(obj);
	
	ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
	
	// Button_card is built as a plain UIObject; back is this element's only UIButton.
	Button_card=new ShineEngine.UIObject();
	Button_card.name= "Button_card";
	Button_card.init(infos[0].obj);
	registChild(Button_card);
	
	front=new ShineEngine.UIImage();
	front.name= "front";
	front.init(infos[1].obj);
	registChild(front);
	
	Image=new ShineEngine.UIImageLoader();
	Image.name= "Image";
	Image.init(infos[2].obj);
	registChild(Image);
	
	back=new ShineEngine.UIButton();
	back.name= "back";
	back.init(infos[3].obj);
	registChild(back);
	
	}
}
