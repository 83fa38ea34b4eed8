/// <summary>
/// Binds eight exported children of a player marker: three plain objects, one head image loader,
/// two images and two texts. init pulls the exports list from the object's UIElementComponent and
/// walks indices 0 to 7 in a fixed order. It names each wrapper after its field, initialises it on
/// its exported GameObject and registers it as a child.
/// </summary>
public class UIElement_newEmigratedCompetitionPlayer:ShineEngine.UIElement
{
	/// <summary>
	/// playerRoot
	/// </summary>
	public ShineEngine.UIObject playerRoot;
	/// <summary>
	/// Image_head
	/// </summary>
	public ShineEngine.UIImageLoader Image_head;
	/// <summary>
	/// root
	/// </summary>
	public ShineEngine.UIObject root;
	/// <summary>
	/// player_other
	/// </summary>
	public ShineEngine.UIImage player_other;
	/// <summary>
	/// Text_num
	/// </summary>
	public ShineEngine.UIText Text_num;
	/// <summary>
	/// player
	/// </summary>
	public ShineEngine.UIImage player;
	/// <summary>
	/// other_Text_num
	/// </summary>
	public ShineEngine.UIText other_Text_num;
	/// <summary>
	/// effect_jumpEnd
	/// </summary>
	public ShineEngine.UIObject effect_jumpEnd;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] items=((UnityEngine.Component)obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
		playerRoot=new ShineEngine.UIObject();
		playerRoot.name="playerRoot";
		playerRoot.init(items[0].obj);
		registChild(playerRoot);
		Image_head=new ShineEngine.UIImageLoader();
		Image_head.name="Image_head";
		((ShineEngine.UIObject)Image_head).init(items[1].obj);
		registChild((ShineEngine.UIObject)Image_head);
		// root at index 2 is distinct from playerRoot at index 0; both are plain objects, so only
		// the export position tells them apart.
		root=new ShineEngine.UIObject();
		root.name="root";
		root.init(items[2].obj);
		registChild(root);
		player_other=new ShineEngine.UIImage();
		player_other.name="player_other";
		((ShineEngine.UIObject)player_other).init(items[3].obj);
		registChild((ShineEngine.UIObject)player_other);
		Text_num=new ShineEngine.UIText();
		Text_num.name="Text_num";
		((ShineEngine.UIObject)Text_num).init(items[4].obj);
		registChild((ShineEngine.UIObject)Text_num);
		player=new ShineEngine.UIImage();
		player.name="player";
		((ShineEngine.UIObject)player).init(items[5].obj);
		registChild((ShineEngine.UIObject)player);
		// The paired widgets alternate in the list: player_other is 3, Text_num 4, player 5 and
		// other_Text_num 6. Reordering the exports in the prefab therefore silently rebinds them.
		other_Text_num=new ShineEngine.UIText();
		other_Text_num.name="other_Text_num";
		((ShineEngine.UIObject)other_Text_num).init(items[6].obj);
		registChild((ShineEngine.UIObject)other_Text_num);
		effect_jumpEnd=new ShineEngine.UIObject();
		effect_jumpEnd.name="effect_jumpEnd";
		effect_jumpEnd.init(items[7].obj);
		registChild(effect_jumpEnd);
	}
}
