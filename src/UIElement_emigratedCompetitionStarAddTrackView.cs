/*
 * Binds one racer lane of the add-track ranking view to its prefab. init takes the exports array
 * from the root's UIElementComponent and wraps entries 0 to 22 in typed wrappers. These cover the
 * avatar, name, backgrounds, gift spine and button, player and self roots, rank display, score,
 * idle and run effects, start and end points, bonus marker and own-track effect. Each wrapper is
 * named, initialised on its exported GameObject and registered as a child before the next is
 * created. UIElement_emigratedCompetitionStarCostTrackView binds the same 23 fields to the same
 * indices.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

///<summary>
///迁徙精英排行包(新)
///</summary>
public class UIElement_emigratedCompetitionStarAddTrackView:UIElement
{
	public UIImageLoader Image_head;
	public UIImage Image_mask;
	public UIText Text_name;
	public UIImage bg1;
	public UIImage bg2;
	public UISkeletonGraphicLoader spineGift;
	public UIButton Button_gift;
	public UIObject avta4;
	public UIImage image_bg_robot;
	public UIImage image_bg_player;
	public UIObject playerRoot;
	public UISkeletonGraphicLoader showSpine;
	public UIObject meRoot;
	public UIObject rank;
	public UIImageLoader Image_rank;
	public UIText Text_rank;
	public UIText Text_score;
	public UIObject fx_idle;
	public UIObject fx_run;
	public UIObject endPoint;
	public UIObject startPoint;
	public UIObject Bonus;
	public UIObject effect_track_own;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// If there are fewer than 23 exports, or no UIElementComponent on the root, init throws
		// partway. The fields after the failing slot stay null.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Image_head=new UIImageLoader();
		Image_head.name="Image_head";
		Image_head.init(infos[0].obj);
		registChild(Image_head);
		
		Image_mask=new UIImage();
		Image_mask.name="Image_mask";
		Image_mask.init(infos[1].obj);
		registChild(Image_mask);
		
		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(infos[2].obj);
		registChild(Text_name);
		
		bg1=new UIImage();
		bg1.name="bg1";
		bg1.init(infos[3].obj);
		registChild(bg1);
		
		bg2=new UIImage();
		bg2.name="bg2";
		bg2.init(infos[4].obj);
		registChild(bg2);
		// spineGift at slot 5 and showSpine at slot 11 both use the skeleton loader wrapper.
		// Image_head and Image_rank use the image loader rather than UIImage.
		spineGift=new UISkeletonGraphicLoader();
		spineGift.name="spineGift";
		spineGift.init(infos[5].obj);
		registChild(spineGift);
		
		Button_gift=new UIButton();
		Button_gift.name="Button_gift";
		Button_gift.init(infos[6].obj);
		registChild(Button_gift);
		
		avta4=new UIObject();
		avta4.name="avta4";
		avta4.init(infos[7].obj);
		registChild(avta4);
		
		image_bg_robot=new UIImage();
		image_bg_robot.name="image_bg_robot";
		image_bg_robot.init(infos[8].obj);
		registChild(image_bg_robot);
		
		image_bg_player=new UIImage();
		image_bg_player.name="image_bg_player";
		image_bg_player.init(infos[9].obj);
		registChild(image_bg_player);
		
		playerRoot=new UIObject();
		playerRoot.name="playerRoot";
		playerRoot.init(infos[10].obj);
		registChild(playerRoot);
		
		showSpine=new UISkeletonGraphicLoader();
		showSpine.name="showSpine";
		showSpine.init(infos[11].obj);
		registChild(showSpine);
		
		meRoot=new UIObject();
		meRoot.name="meRoot";
		meRoot.init(infos[12].obj);
		registChild(meRoot);
		
		rank=new UIObject();
		rank.name="rank";
		rank.init(infos[13].obj);
		registChild(rank);
		
		Image_rank=new UIImageLoader();
		Image_rank.name="Image_rank";
		Image_rank.init(infos[14].obj);
		registChild(Image_rank);
		
		Text_rank=new UIText();
		Text_rank.name="Text_rank";
		Text_rank.init(infos[15].obj);
		registChild(Text_rank);
		
		Text_score=new UIText();
		Text_score.name="Text_score";
		Text_score.init(infos[16].obj);
		registChild(Text_score);
		
		fx_idle=new UIObject();
		fx_idle.name="fx_idle";
		fx_idle.init(infos[17].obj);
		registChild(fx_idle);
		
		fx_run=new UIObject();
		fx_run.name="fx_run";
		fx_run.init(infos[18].obj);
		registChild(fx_run);
		
		endPoint=new UIObject();
		endPoint.name="endPoint";
		endPoint.init(infos[19].obj);
		registChild(endPoint);
		
		startPoint=new UIObject();
		startPoint.name="startPoint";
		startPoint.init(infos[20].obj);
		registChild(startPoint);
		
		Bonus=new UIObject();
		Bonus.name="Bonus";
		Bonus.init(infos[21].obj);
		registChild(Bonus);
		
		// effect_track_own takes the last slot, 22. A new export needs a new field and an init
		// block with index 23.
		effect_track_own=new UIObject();
		effect_track_own.name="effect_track_own";
		effect_track_own.init(infos[22].obj);
		registChild(effect_track_own);
		
		
		
	}
}
