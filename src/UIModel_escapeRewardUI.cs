/// <summary>
/// 这个是自动生成的，不要直接修改这里
/// </summary>
public class UIModel_escapeRewardUI : ShineEngine.UIModel
{
	/// <summary>
	/// The 21 fields below are null until init runs. Each field's position in this list is its
	/// exports index, from inject_anim at 0 to flyCoin at 20.
	/// </summary>
	public ShineEngine.UIRawImage inject_anim;
	public ShineEngine.UIText Text_tap;
	public ShineEngine.UIObject animator;
	public ShineEngine.UISkeletonGraphic title;
	public ShineEngine.UIObject box;
	public ShineEngine.UISkeletonGraphic finishTitle;
	public ShineEngine.UIObject finishReward;
	public ShineEngine.UIText rightText;
	public ShineEngine.UIButton nextBtn;
	public ShineEngine.UIObject leftReward;
	public ShineEngine.UIObject rightReward;
	public ShineEngine.UIImageLoader head;
	public ShineEngine.UIImageLoader itemIcon;
	public ShineEngine.UIText itemCount;
	public ShineEngine.UIObject leftTextEffect;
	public ShineEngine.UIText leftRewardText;
	public ShineEngine.UISkeletonGraphic boxSpine;
	public ShineEngine.UIObject boxSpine_0;
	public ShineEngine.UIText boxNum;
	public UIElement_escapeGoldView escapeGoldView;
	public ShineEngine.UIObject flyCoin;

	/// <summary>
	/// Follows the same sequence as the other generated models: call base.init on obj, read exports
	/// from the UIElementComponent on obj, then create, name, init and register each child in index
	/// order. An exports array shorter than 21 entries throws IndexOutOfRangeException partway
	/// through and leaves the remaining fields null.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] exports=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		
		inject_anim=new ShineEngine.UIRawImage();
		inject_anim.name="inject_anim";
		inject_anim.init(exports[0].obj);
		registChild(inject_anim);
		
		Text_tap=new ShineEngine.UIText();
		Text_tap.name="Text_tap";
		Text_tap.init(exports[1].obj);
		registChild(Text_tap);
		// The field name animator also appears in the enter-level model. Each model holds its own
		// instance, bound from its own exports array, and here it comes from index 2.
		animator=new ShineEngine.UIObject();
		animator.name="animator";
		animator.init(exports[2].obj);
		registChild(animator);
		
		title=new ShineEngine.UISkeletonGraphic();
		title.name="title";
		title.init(exports[3].obj);
		registChild(title);
		box=new ShineEngine.UIObject();
		box.name="box";
		box.init(exports[4].obj);
		registChild(box);
		
		finishTitle=new ShineEngine.UISkeletonGraphic();
		finishTitle.name="finishTitle";
		finishTitle.init(exports[5].obj);
		registChild(finishTitle);
		finishReward=new ShineEngine.UIObject();
		finishReward.name="finishReward";
		finishReward.init(exports[6].obj);
		registChild(finishReward);
		
		rightText=new ShineEngine.UIText();
		rightText.name="rightText";
		rightText.init(exports[7].obj);
		registChild(rightText);
		
		nextBtn=new ShineEngine.UIButton();
		nextBtn.name="nextBtn";
		nextBtn.init(exports[8].obj);
		registChild(nextBtn);
		leftReward=new ShineEngine.UIObject();
		leftReward.name="leftReward";
		leftReward.init(exports[9].obj);
		registChild(leftReward);
		
		rightReward=new ShineEngine.UIObject();
		rightReward.name="rightReward";
		rightReward.init(exports[10].obj);
		registChild(rightReward);
		
		head=new ShineEngine.UIImageLoader();
		head.name="head";
		head.init(exports[11].obj);
		registChild(head);
		
		itemIcon=new ShineEngine.UIImageLoader();
		itemIcon.name="itemIcon";
		itemIcon.init(exports[12].obj);
		registChild(itemIcon);
		
		itemCount=new ShineEngine.UIText();
		itemCount.name="itemCount";
		itemCount.init(exports[13].obj);
		registChild(itemCount);
		leftTextEffect=new ShineEngine.UIObject();
		leftTextEffect.name="leftTextEffect";
		leftTextEffect.init(exports[14].obj);
		registChild(leftTextEffect);
		
		leftRewardText=new ShineEngine.UIText();
		leftRewardText.name="leftRewardText";
		leftRewardText.init(exports[15].obj);
		registChild(leftRewardText);
		
		boxSpine=new ShineEngine.UISkeletonGraphic();
		boxSpine.name="boxSpine";
		boxSpine.init(exports[16].obj);
		registChild(boxSpine);
		// boxSpine_0 is a plain UIObject, while boxSpine just above is a UISkeletonGraphic, so the
		// suffix does not mean a second instance of the same wrapper type.
		boxSpine_0=new ShineEngine.UIObject();
		boxSpine_0.name="boxSpine_0";
		boxSpine_0.init(exports[17].obj);
		registChild(boxSpine_0);
		
		boxNum=new ShineEngine.UIText();
		boxNum.name="boxNum";
		boxNum.init(exports[18].obj);
		registChild(boxNum);
		// escapeGoldView, at index 19, is the only composite element in this model. It is
		// initialized and registered the same way as the widgets around it.
		escapeGoldView=new UIElement_escapeGoldView();
		escapeGoldView.name="escapeGoldView";
		escapeGoldView.init(exports[19].obj);
		registChild(escapeGoldView);
		
		// flyCoin takes the last index, 20, so its read is the one that throws if the exports
		// array is exactly one entry short.
		flyCoin=new ShineEngine.UIObject();
		flyCoin.name="flyCoin";
		flyCoin.init(exports[20].obj);
		registChild(flyCoin);
	}
}
