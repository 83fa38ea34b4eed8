/// <summary>
/// Binds the ten exported children of a rank view: three head image loaders, three head buttons, a
/// background button, two plain objects and a skeleton graphic. init reads the UIElementComponent
/// exports and assigns indices 0 through 9 in order. Each wrapper is named after its field,
/// initialised on its exported GameObject and registered as a child.
/// </summary>
public class UIElement_newEmigratedCompetitionRankView:ShineEngine.UIElement
{
	/// <summary>
	/// Image_head_1
	/// </summary>
	public ShineEngine.UIImageLoader Image_head_1;
	/// <summary>
	/// Image_head_2
	/// </summary>
	public ShineEngine.UIImageLoader Image_head_2;
	/// <summary>
	/// Image_head_3
	/// </summary>
	public ShineEngine.UIImageLoader Image_head_3;
	/// <summary>
	/// Node_head1
	/// </summary>
	public ShineEngine.UIButton Node_head1;
	/// <summary>
	/// Node_head2
	/// </summary>
	public ShineEngine.UIButton Node_head2;
	/// <summary>
	/// Node_head3
	/// </summary>
	public ShineEngine.UIButton Node_head3;
	/// <summary>
	/// Button_bg
	/// </summary>
	public ShineEngine.UIButton Button_bg;
	/// <summary>
	/// effect
	/// </summary>
	public ShineEngine.UIObject effect;
	/// <summary>
	/// rankRoot
	/// </summary>
	public ShineEngine.UIObject rankRoot;
	/// <summary>
	/// spine_title
	/// </summary>
	public ShineEngine.UISkeletonGraphic spine_title;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// There must be at least ten exports; a shorter list throws on the first missing index,
		// with the earlier children already registered.
		ShineEngine.ElementInfo[] items=((UnityEngine.Component)obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
		Image_head_1=new ShineEngine.UIImageLoader();
		Image_head_1.name="Image_head_1";
		((ShineEngine.UIObject)Image_head_1).init(items[0].obj);
		registChild((ShineEngine.UIObject)Image_head_1);
		Image_head_2=new ShineEngine.UIImageLoader();
		Image_head_2.name="Image_head_2";
		((ShineEngine.UIObject)Image_head_2).init(items[1].obj);
		registChild((ShineEngine.UIObject)Image_head_2);
		Image_head_3=new ShineEngine.UIImageLoader();
		Image_head_3.name="Image_head_3";
		((ShineEngine.UIObject)Image_head_3).init(items[2].obj);
		registChild((ShineEngine.UIObject)Image_head_3);
		// The head images and head buttons are numbered independently. Image_head_N reads
		// items[N-1] and Node_headN reads items[N+2], so Image_head_2 is index 1 and Node_head2 is
		// index 4.
		Node_head1=new ShineEngine.UIButton();
		Node_head1.name="Node_head1";
		((ShineEngine.UIObject)Node_head1).init(items[3].obj);
		registChild((ShineEngine.UIObject)Node_head1);
		Node_head2=new ShineEngine.UIButton();
		Node_head2.name="Node_head2";
		((ShineEngine.UIObject)Node_head2).init(items[4].obj);
		registChild((ShineEngine.UIObject)Node_head2);
		Node_head3=new ShineEngine.UIButton();
		Node_head3.name="Node_head3";
		((ShineEngine.UIObject)Node_head3).init(items[5].obj);
		registChild((ShineEngine.UIObject)Node_head3);
		Button_bg=new ShineEngine.UIButton();
		Button_bg.name="Button_bg";
		((ShineEngine.UIObject)Button_bg).init(items[6].obj);
		registChild((ShineEngine.UIObject)Button_bg);
		// effect and rankRoot, at indices 7 and 8, are plain objects passed to init and
		// registChild without a cast.
		effect=new ShineEngine.UIObject();
		effect.name="effect";
		effect.init(items[7].obj);
		registChild(effect);
		rankRoot=new ShineEngine.UIObject();
		rankRoot.name="rankRoot";
		rankRoot.init(items[8].obj);
		registChild(rankRoot);
		// spine_title is a UISkeletonGraphic wrapper, the only one in this element, and is bound
		// to the last export, index 9.
		spine_title=new ShineEngine.UISkeletonGraphic();
		spine_title.name="spine_title";
		((ShineEngine.UIObject)spine_title).init(items[9].obj);
		registChild((ShineEngine.UIObject)spine_title);
	}
}
