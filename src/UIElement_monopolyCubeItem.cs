/*
 * Binds the five exports of this cube item in order: a floating image loader, floating and
 * forward-step texts, and two effect containers at slots 3 and 4. Fewer than five entries throws
 * on the missing index.
 */
using ShineEngine;


public class UIElement_monopolyCubeItem:UIElement
{
	/** 浮动棋子 */
	public UIImageLoader Image_float;
	/** 浮动文本 */
	public UIText Text_float;
	/** 前进几格 */
	public UIText Text_forward;
	/** 这是个容器 */
	public UIObject effect;
	/// <summary>
	/// Bound from slot 4, after effect at slot 3, so the two containers depend on that export
	/// order.
	/// </summary>
	public UIObject randomEffect;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_float=new UIImageLoader();
		Image_float.name="Image_float";
		Image_float.init(list[0].obj);
		registChild(Image_float);
		Text_float=new UIText();
		Text_float.name="Text_float";
		Text_float.init(list[1].obj);
		registChild(Text_float);
		Text_forward=new UIText();
		Text_forward.name="Text_forward";
		Text_forward.init(list[2].obj);
		registChild(Text_forward);
		effect=new UIObject();
		effect.name="effect";
		effect.init(list[3].obj);
		registChild(effect);
		randomEffect=new UIObject();
		randomEffect.name="randomEffect";
		randomEffect.init(list[4].obj);
		registChild(randomEffect);
	}
}
