/*
 * Binds the advertising task screen to its prefab. init first runs the base model setup, then
 * takes the root's UIElementComponent exports and maps eighteen entries, indices 0 to 17. They
 * become buttons, texts, a skeleton animation, images, plain objects and one custom scroll view of
 * ad reward items. Each control gets its field name, is initialized with its export's object and
 * is registered as a child before the next index is read.
 */
using UnityEngine;
using ShineEngine;


public class UIModel_advertisingtaskUI : UIModel
{
	public UIButton btn_close;
	public UISkeletonGraphic anim_pig;
	public UIText txt_title_small;
	public UIText txt_title;
	public UIButton btn_watch;
	public UISCustomScrollView<UIElement_adsRewardItem> rewards;
	public UIButton btn_all;
	public UIImage Image_double;
	public UIImage line;
	public UIObject top;
	public UIObject bottom;
	public UIButton btn_bpVip;
	public UIButton btn_bpGetAll;
	public UIButton btn_freeAdAll;
	public UIButton btn_freeAdGo;
	public UIImage line_2;
	public UIObject ScrollProgress1;
	public UIObject ScrollProgress2;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		var elements=obj.transform.GetComponent<UIElementComponent>().exports;
		btn_close=new UIButton();
		btn_close.name="btn_close";
		btn_close.init(elements[0].obj);
		registChild(btn_close);
		
		anim_pig=new UISkeletonGraphic();
		anim_pig.name="anim_pig";
		anim_pig.init(elements[1].obj);
		registChild(anim_pig);
		
		txt_title_small=new UIText();
		txt_title_small.name="txt_title_small";
		txt_title_small.init(elements[2].obj);
		registChild(txt_title_small);
		
		txt_title=new UIText();
		txt_title.name="txt_title";
		txt_title.init(elements[3].obj);
		registChild(txt_title);
		
		btn_watch=new UIButton();
		btn_watch.name="btn_watch";
		btn_watch.init(elements[4].obj);
		registChild(btn_watch);
		
		// The rewards list is the only control here given a factory. The factory is set before
		// init, so the view already holds it when init runs on export 5, and each call yields a
		// fresh UIElement_adsRewardItem.
		rewards=new UISCustomScrollView<UIElement_adsRewardItem>();
		rewards.setCreateFunc(()=>new UIElement_adsRewardItem());
		rewards.name="rewards";
		rewards.init(elements[5].obj);
		registChild(rewards);
		
		btn_all=new UIButton();
		btn_all.name="btn_all";
		btn_all.init(elements[6].obj);
		registChild(btn_all);
		
		Image_double=new UIImage();
		Image_double.name="Image_double";
		Image_double.init(elements[7].obj);
		registChild(Image_double);
		
		line=new UIImage();
		line.name="line";
		line.init(elements[8].obj);
		registChild(line);
		
		top=new UIObject();
		top.name="top";
		top.init(elements[9].obj);
		registChild(top);
		
		bottom=new UIObject();
		bottom.name="bottom";
		bottom.init(elements[10].obj);
		registChild(bottom);
		
		btn_bpVip=new UIButton();
		btn_bpVip.name="btn_bpVip";
		btn_bpVip.init(elements[11].obj);
		registChild(btn_bpVip);
		
		btn_bpGetAll=new UIButton();
		btn_bpGetAll.name="btn_bpGetAll";
		btn_bpGetAll.init(elements[12].obj);
		registChild(btn_bpGetAll);
		
		btn_freeAdAll=new UIButton();
		btn_freeAdAll.name="btn_freeAdAll";
		btn_freeAdAll.init(elements[13].obj);
		registChild(btn_freeAdAll);
		
		btn_freeAdGo=new UIButton();
		btn_freeAdGo.name="btn_freeAdGo";
		btn_freeAdGo.init(elements[14].obj);
		registChild(btn_freeAdGo);
		
		line_2=new UIImage();
		line_2.name="line_2";
		line_2.init(elements[15].obj);
		registChild(line_2);
		
		// The two progress objects take the last slots, 16 and 17, so the export list must have at
		// least eighteen entries or indexing past its end fails.
		ScrollProgress1=new UIObject();
		ScrollProgress1.name="ScrollProgress1";
		ScrollProgress1.init(elements[16].obj);
		registChild(ScrollProgress1);
		
		ScrollProgress2=new UIObject();
		ScrollProgress2.name="ScrollProgress2";
		ScrollProgress2.init(elements[17].obj);
		registChild(ScrollProgress2);
	}
}
