/*
 * Binds five widgets from exports 0 to 4 after the base setup: a number text, a button, a reward
 * image loader, a spine graphic and an effect node. Each is named after its field, initialized and
 * registered as a child. The fields start null until init fills them.
 */
using ShineEngine;

/// <summary>
/// 自动生成
/// </summary>
public class UIElement_puzzleScoreGift:UIElement
{
	///<summary>
	///数量
	///</summary>
	public UIText Text_number;
	///<summary>
	///Button
	///</summary>
	public UIButton Button;
	///<summary>
	///奖励
	///</summary>
	public UIImageLoader Image;
	///<summary>
	///动特效spine
	///</summary>
	public UISkeletonGraphic libao;
	///<summary>
	///未完成出现的特效
	///</summary>
	public UIObject eff;
	///<summary>
	///初始化
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// The prefab needs at least five exports, in this order.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Text_number=new UIText();
		Text_number.name="Text_number";
		Text_number.init(infos[0].obj);
		registChild(Text_number);
		
		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[1].obj);
		registChild(Button);
		
		Image=new UIImageLoader();
		Image.name="Image";
		Image.init(infos[2].obj);
		registChild(Image);
		
		libao=new UISkeletonGraphic();
		libao.name="libao";
		libao.init(infos[3].obj);
		registChild(libao);
		
		eff=new UIObject();
		eff.name="eff";
		eff.init(infos[4].obj);
		registChild(eff);
		
	}
}
