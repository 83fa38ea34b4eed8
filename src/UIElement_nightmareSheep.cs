/// <summary>
/// Binds nine exported objects of a prefab, slots 0 to 8, to public wrapper fields. After the base
/// init it reads exports from the GameObject's UIElementComponent and, in slot order, creates,
/// names, initialises and registers each wrapper as a child. A shorter exports array throws at the
/// first missing slot.
/// </summary>
public class UIElement_nightmareSheep:ShineEngine.UIElement
{
	public ShineEngine.UIImage Image_grass;
	public ShineEngine.UIObject grassRoot;
	public ShineEngine.UIObject targetPoint;
	public ShineEngine.UISkeletonGraphic spine_grass;
	public ShineEngine.UIObject grassBigRoot;
	public ShineEngine.UIObject grassRowItem;
	public ShineEngine.UIObject otherRoot;
	public ShineEngine.UIText Text_add10;
	public ShineEngine.UIObject bigGrassBornPoint;
	
	public override void init(UnityEngine.GameObject obj)
	{
	base.init(obj);
	
	ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
	
	Image_grass=new ShineEngine.UIImage();
	Image_grass.name= "Image_grass";
	Image_grass.init(infos[0].obj);
	registChild(Image_grass);
	
	grassRoot=new ShineEngine.UIObject();
	grassRoot.name= "grassRoot";
	grassRoot.init(infos[1].obj);
	registChild(grassRoot);
	
	targetPoint=new ShineEngine.UIObject();
	targetPoint.name= "targetPoint";
	targetPoint.init(infos[2].obj);
	registChild(targetPoint);
	
	// spine_grass is the one UISkeletonGraphic here; the other parts are UIImage, UIObject or
	// UIText wrappers.
	spine_grass=new ShineEngine.UISkeletonGraphic();
	spine_grass.name= "spine_grass";
	spine_grass.init(infos[3].obj);
	registChild(spine_grass);
	
	grassBigRoot=new ShineEngine.UIObject();
	grassBigRoot.name= "grassBigRoot";
	grassBigRoot.init(infos[4].obj);
	registChild(grassBigRoot);
	
	grassRowItem=new ShineEngine.UIObject();
	grassRowItem.name= "grassRowItem";
	grassRowItem.init(infos[5].obj);
	registChild(grassRowItem);
	
	otherRoot=new ShineEngine.UIObject();
	otherRoot.name= "otherRoot";
	otherRoot.init(infos[6].obj);
	registChild(otherRoot);
	
	Text_add10=new ShineEngine.UIText();
	Text_add10.name= "Text_add10";
	Text_add10.init(infos[7].obj);
	registChild(Text_add10);
	
	// Slot 8 is read last, so exports needs at least nine entries.
	bigGrassBornPoint=new ShineEngine.UIObject();
	bigGrassBornPoint.name= "bigGrassBornPoint";
	bigGrassBornPoint.init(infos[8].obj);
	registChild(bigGrassBornPoint);
	
	}
}
