/// <summary>
/// Binds four exported children of a head badge: an image loader for the head at index 0, a text at
/// index 1, and two border images at indices 2 and 3. Each wrapper is named, initialised on its
/// exported object and registered as a child, in export order.
/// </summary>
public class UIElement_newEmigratedCompetionHead:ShineEngine.UIElement
{
	/// <summary>
	/// Image_head
	/// </summary>
	public ShineEngine.UIImageLoader Image_head;
	/// <summary>
	/// Text_rank
	/// </summary>
	public ShineEngine.UIText Text_rank;
	/// <summary>
	/// other_Image_border
	/// </summary>
	public ShineEngine.UIImage other_Image_border;
	/// <summary>
	/// Image_border
	/// </summary>
	public ShineEngine.UIImage Image_border;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] items=((UnityEngine.Component)obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
		Image_head=new ShineEngine.UIImageLoader();
		Image_head.name="Image_head";
		((ShineEngine.UIObject)Image_head).init(items[0].obj);
		registChild((ShineEngine.UIObject)Image_head);
		Text_rank=new ShineEngine.UIText();
		Text_rank.name="Text_rank";
		((ShineEngine.UIObject)Text_rank).init(items[1].obj);
		registChild((ShineEngine.UIObject)Text_rank);
		// other_Image_border and Image_border are both plain images and differ only by export
		// index, 2 and 3, so swapping them in the prefab swaps the fields.
		other_Image_border=new ShineEngine.UIImage();
		other_Image_border.name="other_Image_border";
		((ShineEngine.UIObject)other_Image_border).init(items[2].obj);
		registChild((ShineEngine.UIObject)other_Image_border);
		Image_border=new ShineEngine.UIImage();
		Image_border.name="Image_border";
		((ShineEngine.UIObject)Image_border).init(items[3].obj);
		registChild((ShineEngine.UIObject)Image_border);
	}
}
