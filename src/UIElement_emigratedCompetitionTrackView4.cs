/*
 * Binds a prefab's exported objects to typed UI wrapper fields in a single pass. init runs the
 * base UIElement setup first, then reads the exports list from the root's UIElementComponent. For
 * each slot from 0 to 22 it builds a wrapper, names it, initialises it on that slot's object and
 * registers it as a child. Every field depends only on export position, so the prefab's export
 * order and this code must change together.
 */
using ShineEngine;

/// <summary>
/// (automake)
/// </summary>
public class UIElement_emigratedCompetitionTrackView4:UIElement
{
	/// <summary>
	/// These fields stay null until init runs, and each one then holds the wrapper built for one
	/// export slot.
	/// </summary>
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
	
	/// <summary>
	/// Expects the prefab root, and needs at least 23 exports; a shorter list fails at the first
	/// missing index and leaves every later field unset.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		var _objs=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// Slot 0 sets the pattern used for every slot: construct, set the name, init on the
		// exported object, and only then registChild, so the parent registers an already
		// initialised wrapper.
		Image_head=new UIImageLoader();
		Image_head.name="Image_head";
		Image_head.init(_objs[0].obj);
		registChild(Image_head);
		
		Image_mask=new UIImage();
		Image_mask.name="Image_mask";
		Image_mask.init(_objs[1].obj);
		registChild(Image_mask);
		
		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(_objs[2].obj);
		registChild(Text_name);
		
		bg1=new UIImage();
		bg1.name="bg1";
		bg1.init(_objs[3].obj);
		registChild(bg1);
		
		bg2=new UIImage();
		bg2.name="bg2";
		bg2.init(_objs[4].obj);
		registChild(bg2);
		
		spineGift=new UISkeletonGraphicLoader();
		spineGift.name="spineGift";
		spineGift.init(_objs[5].obj);
		registChild(spineGift);
		
		Button_gift=new UIButton();
		Button_gift.name="Button_gift";
		Button_gift.init(_objs[6].obj);
		registChild(Button_gift);
		
		avta4=new UIObject();
		avta4.name="avta4";
		avta4.init(_objs[7].obj);
		registChild(avta4);
		
		image_bg_robot=new UIImage();
		image_bg_robot.name="image_bg_robot";
		image_bg_robot.init(_objs[8].obj);
		registChild(image_bg_robot);
		
		image_bg_player=new UIImage();
		image_bg_player.name="image_bg_player";
		image_bg_player.init(_objs[9].obj);
		registChild(image_bg_player);
		
		playerRoot=new UIObject();
		playerRoot.name="playerRoot";
		playerRoot.init(_objs[10].obj);
		registChild(playerRoot);
		
		showSpine=new UISkeletonGraphicLoader();
		showSpine.name="showSpine";
		showSpine.init(_objs[11].obj);
		registChild(showSpine);
		
		meRoot=new UIObject();
		meRoot.name="meRoot";
		meRoot.init(_objs[12].obj);
		registChild(meRoot);
		
		// Slots 13 to 16 are the rank object, the rank image loader and the rank and score texts.
		// Reordering these exports in the prefab would silently swap which field points at which
		// object.
		rank=new UIObject();
		rank.name="rank";
		rank.init(_objs[13].obj);
		registChild(rank);
		
		Image_rank=new UIImageLoader();
		Image_rank.name="Image_rank";
		Image_rank.init(_objs[14].obj);
		registChild(Image_rank);
		
		Text_rank=new UIText();
		Text_rank.name="Text_rank";
		Text_rank.init(_objs[15].obj);
		registChild(Text_rank);
		
		Text_score=new UIText();
		Text_score.name="Text_score";
		Text_score.init(_objs[16].obj);
		registChild(Text_score);
		
		fx_idle=new UIObject();
		fx_idle.name="fx_idle";
		fx_idle.init(_objs[17].obj);
		registChild(fx_idle);
		
		fx_run=new UIObject();
		fx_run.name="fx_run";
		fx_run.init(_objs[18].obj);
		registChild(fx_run);
		
		endPoint=new UIObject();
		endPoint.name="endPoint";
		endPoint.init(_objs[19].obj);
		registChild(endPoint);
		
		startPoint=new UIObject();
		startPoint.name="startPoint";
		startPoint.init(_objs[20].obj);
		registChild(startPoint);
		
		Bonus=new UIObject();
		Bonus.name="Bonus";
		Bonus.init(_objs[21].obj);
		registChild(Bonus);
		
		// Slot 22 is the highest index read, which is where the 23-entry minimum comes from.
		effect_track_own=new UIObject();
		effect_track_own.name="effect_track_own";
		effect_track_own.init(_objs[22].obj);
		registChild(effect_track_own);
	}
}
