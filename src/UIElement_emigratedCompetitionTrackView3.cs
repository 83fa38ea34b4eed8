/*
 * Connects a track view element to the objects its prefab exports, giving each one a typed wrapper
 * field. init runs base.init, fetches the exports from the UIElementComponent on obj and handles
 * indices 0 to 22 in sequence. For each index it constructs the wrapper, assigns its name,
 * initializes it with that export's object and registers it as a child. Because fields are matched
 * by index and not by name, a change in the prefab's export order must be mirrored here.
 */
using ShineEngine;

/// <summary>
/// All fields are null before init and point to wrappers bound to the prefab's exports after it
/// returns.
/// </summary>
public class UIElement_emigratedCompetitionTrackView3:UIElement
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
	/// <summary>
	/// playerRoot is a UIObject in this class, while the first track view class in this document
	/// uses UIImage for the same field.
	/// </summary>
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

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// If obj has no UIElementComponent, GetComponent yields null and reading exports throws
		// before any binding happens.
		var exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		// Each wrapper is named and bound before registChild, so registration always receives an
		// initialized child.
		Image_head=new UIImageLoader();
		Image_head.name = "Image_head";
		Image_head.init(exports[0].obj);
		registChild(Image_head);
		Image_mask=new UIImage();
		Image_mask.name = "Image_mask";
		Image_mask.init(exports[1].obj);
		registChild(Image_mask);
		Text_name=new UIText();
		Text_name.name = "Text_name";
		Text_name.init(exports[2].obj);
		registChild(Text_name);
		bg1=new UIImage();
		bg1.name = "bg1";
		bg1.init(exports[3].obj);
		registChild(bg1);
		bg2=new UIImage();
		bg2.name = "bg2";
		bg2.init(exports[4].obj);
		registChild(bg2);
		spineGift=new UISkeletonGraphicLoader();
		spineGift.name = "spineGift";
		spineGift.init(exports[5].obj);
		registChild(spineGift);
		Button_gift=new UIButton();
		Button_gift.name = "Button_gift";
		Button_gift.init(exports[6].obj);
		registChild(Button_gift);
		avta4=new UIObject();
		avta4.name = "avta4";
		avta4.init(exports[7].obj);
		registChild(avta4);
		image_bg_robot=new UIImage();
		image_bg_robot.name = "image_bg_robot";
		image_bg_robot.init(exports[8].obj);
		registChild(image_bg_robot);
		image_bg_player=new UIImage();
		image_bg_player.name = "image_bg_player";
		image_bg_player.init(exports[9].obj);
		registChild(image_bg_player);
		playerRoot=new UIObject();
		playerRoot.name = "playerRoot";
		playerRoot.init(exports[10].obj);
		registChild(playerRoot);
		showSpine=new UISkeletonGraphicLoader();
		showSpine.name = "showSpine";
		showSpine.init(exports[11].obj);
		registChild(showSpine);
		meRoot=new UIObject();
		meRoot.name = "meRoot";
		meRoot.init(exports[12].obj);
		registChild(meRoot);
		rank=new UIObject();
		rank.name = "rank";
		rank.init(exports[13].obj);
		registChild(rank);
		Image_rank=new UIImageLoader();
		Image_rank.name = "Image_rank";
		Image_rank.init(exports[14].obj);
		registChild(Image_rank);
		Text_rank=new UIText();
		Text_rank.name = "Text_rank";
		Text_rank.init(exports[15].obj);
		registChild(Text_rank);
		Text_score=new UIText();
		Text_score.name = "Text_score";
		Text_score.init(exports[16].obj);
		registChild(Text_score);
		fx_idle=new UIObject();
		fx_idle.name = "fx_idle";
		fx_idle.init(exports[17].obj);
		registChild(fx_idle);
		fx_run=new UIObject();
		fx_run.name = "fx_run";
		fx_run.init(exports[18].obj);
		registChild(fx_run);
		endPoint=new UIObject();
		endPoint.name = "endPoint";
		endPoint.init(exports[19].obj);
		registChild(endPoint);
		startPoint=new UIObject();
		startPoint.name = "startPoint";
		startPoint.init(exports[20].obj);
		registChild(startPoint);
		Bonus=new UIObject();
		Bonus.name = "Bonus";
		Bonus.init(exports[21].obj);
		registChild(Bonus);
		// The final read is index 22, so the prefab must export at least 23 objects in this order.
		effect_track_own=new UIObject();
		effect_track_own.name = "effect_track_own";
		effect_track_own.init(exports[22].obj);
		registChild(effect_track_own);
	}
}
