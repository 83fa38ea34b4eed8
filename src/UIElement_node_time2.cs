/// <summary>
/// Same shape as UIElement_node_time: init wraps export slot 0 as the UIText Text_time and
/// registers it.
/// </summary>
public class UIElement_node_time2:ShineEngine.UIElement
{
	public ShineEngine.UIText Text_time;
	
	public override void init(UnityEngine.GameObject obj)
	{
	base.init(obj);
	
	ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
	
	Text_time=new ShineEngine.UIText();
	Text_time.name= "Text_time";
	Text_time.init(infos[0].obj);
	registChild(Text_time);
	
	}
}
