/*
 * Binds fourteen exported objects of a prefab to typed UI wrappers. init reads the
 * UIElementComponent exports array and wraps each entry by fixed position, so the prefab's export
 * order must match the index each field uses.
 */
using ShineEngine;

/// <summary>
/// 复习界面UI
/// </summary>
public class UIElement_achieveNewItem:UIElement
{
	public UIImageLoader icon;
	
	public UIText name;
	
	public UIText desc;
	
	public UIText progress_txt;
	
	public UIText level;
	
	public UIRawImage completeEffect;
	
	public UIButton Button_reward;
	
	public UIImageLoader Image_reward;
	
	public UIText Text_reward;
	
	public UIImage Image_complete;
	
	public UIObject eff_rank_self_UI;
	
	public UIObject rewardRoot;
	
	public UIText Text_rewardNum;
	
	public UISlider progress;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Index 0 is the icon through index 13 the progress slider; a shorter exports array makes
		// a later index fail.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		icon=new UIImageLoader();
		// Each child's name string matches its field name, then the child is registered with this
		// element.
		icon.name="icon";
		icon.init(infos[0].obj);
		this.registChild(icon);
		name=new UIText();
		name.name="name";
		name.init(infos[1].obj);
		this.registChild(name);
		desc=new UIText();
		desc.name="desc";
		desc.init(infos[2].obj);
		this.registChild(desc);
		progress_txt=new UIText();
		progress_txt.name="progress_txt";
		progress_txt.init(infos[3].obj);
		this.registChild(progress_txt);
		level=new UIText();
		level.name="level";
		level.init(infos[4].obj);
		this.registChild(level);
		completeEffect=new UIRawImage();
		completeEffect.name="completeEffect";
		completeEffect.init(infos[5].obj);
		this.registChild(completeEffect);
		Button_reward=new UIButton();
		Button_reward.name="Button_reward";
		Button_reward.init(infos[6].obj);
		this.registChild(Button_reward);
		Image_reward=new UIImageLoader();
		Image_reward.name="Image_reward";
		Image_reward.init(infos[7].obj);
		this.registChild(Image_reward);
		Text_reward=new UIText();
		Text_reward.name="Text_reward";
		Text_reward.init(infos[8].obj);
		this.registChild(Text_reward);
		Image_complete=new UIImage();
		Image_complete.name="Image_complete";
		Image_complete.init(infos[9].obj);
		this.registChild(Image_complete);
		eff_rank_self_UI=new UIObject();
		eff_rank_self_UI.name="eff_rank_self_UI";
		eff_rank_self_UI.init(infos[10].obj);
		this.registChild(eff_rank_self_UI);
		rewardRoot=new UIObject();
		rewardRoot.name="rewardRoot";
		rewardRoot.init(infos[11].obj);
		this.registChild(rewardRoot);
		Text_rewardNum=new UIText();
		Text_rewardNum.name="Text_rewardNum";
		Text_rewardNum.init(infos[12].obj);
		this.registChild(Text_rewardNum);
		progress=new UISlider();
		progress.name="progress";
		progress.init(infos[13].obj);
		this.registChild(progress);
	}
}
