/*
 * Binds the thirteen exported GameObjects of the excavate reward show screen to typed fields,
 * including a scroll list of reward items. init does the UIModel base setup, then walks export
 * indexes 0 through 12, creating, naming, initializing and registering one wrapper per index.
 */
using ShineEngine;

public class UIModel_excavateRewardShowUI:UIModel
{
	public UIButton Button_close;
	public UISScrollView<UIElement_excavateRewardItem> rewardList;
	public UIText bigRewardNum;
	public UIText title2;
	public UIText title1;
	public UIObject rewardView;
	public UIObject dollarView;
	public UIButton dollarBtn;
	public UIText dollarBtnText;
	public UIText dollarDes1;
	public UIImage dollarIcon;
	public UIText dollarNum;
	public UIText dollarDes2;

	public UIModel_excavateRewardShowUI()
	{
	}

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
	
		// Requires at least thirteen exports. title2 sits at index 3 and title1 at index 4, so the
		// numbers in the field names do not follow export order.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		
		rewardList=new UISScrollView<UIElement_excavateRewardItem>();
		// The scroll view receives its item factory before init and registChild, so the factory is
		// already set while the view initializes, and each call returns a fresh
		// UIElement_excavateRewardItem.
		rewardList.setCreateFunc(()=>
		{
			return new UIElement_excavateRewardItem();
		});
		
		rewardList.name="rewardList";
		rewardList.init(exports[1].obj);
		registChild(rewardList);
		
		bigRewardNum=new UIText();
		bigRewardNum.name="bigRewardNum";
		bigRewardNum.init(exports[2].obj);
		registChild(bigRewardNum);
		
		title2=new UIText();
		title2.name="title2";
		title2.init(exports[3].obj);
		registChild(title2);
		
		title1=new UIText();
		title1.name="title1";
		title1.init(exports[4].obj);
		registChild(title1);
		
		rewardView=new UIObject();
		rewardView.name="rewardView";
		rewardView.init(exports[5].obj);
		registChild(rewardView);
		
		dollarView=new UIObject();
		dollarView.name="dollarView";
		dollarView.init(exports[6].obj);
		registChild(dollarView);
		
		dollarBtn=new UIButton();
		dollarBtn.name="dollarBtn";
		dollarBtn.init(exports[7].obj);
		registChild(dollarBtn);
		
		dollarBtnText=new UIText();
		dollarBtnText.name="dollarBtnText";
		dollarBtnText.init(exports[8].obj);
		registChild(dollarBtnText);
		
		dollarDes1=new UIText();
		dollarDes1.name="dollarDes1";
		dollarDes1.init(exports[9].obj);
		registChild(dollarDes1);
		
		dollarIcon=new UIImage();
		dollarIcon.name="dollarIcon";
		dollarIcon.init(exports[10].obj);
		registChild(dollarIcon);
		
		dollarNum=new UIText();
		dollarNum.name="dollarNum";
		dollarNum.init(exports[11].obj);
		registChild(dollarNum);
		
		// Index 12 is the last export this model reads.
		dollarDes2=new UIText();
		dollarDes2.name="dollarDes2";
		dollarDes2.init(exports[12].obj);
		registChild(dollarDes2);
	}
}
