/*
 * Wraps fourteen nodes from the root's UIElementComponent exports into typed fields. These are one
 * skeleton graphic, three texts, two buttons, two images and six plain UIObject nodes. Each is
 * created, named after its field, initialised on exports[i].obj and registered as a child in slot
 * order. The field-to-slot mapping here must follow the order of the exports list on the object.
 */
using UnityEngine;
using ShineEngine;

public class UIElement_endGameStarGuarantee:UIElement
{
	public UISkeletonGraphic pig;
	public UIObject star;
	public UIText txtContent;
	public UIText txtStar;
	public UIText txtContinue;
	public UIButton btnMask;
	public UIButton btnMaskWhite;
	public UIObject root;
	/// <summary>
	/// pigStartPoint, starStartPoint and pigStarPoint (slots 8 to 10) are wrapped only as UIObject.
	/// This class gives no text or image access to them.
	/// </summary>
	public UIObject pigStartPoint;
	public UIObject starStartPoint;
	public UIObject pigStarPoint;
	public UIImage Image_clover;
	public UIObject star_eff;
	public UIImage starImageClover;
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Slots 0 to 13 are read by fixed index. If exports is shorter, init fails partway: for
		// example, with eleven entries, slots 0 to 10 end up set and registered while
		// Image_clover, star_eff and starImageClover stay null.
		var exports=((RectTransform)obj.transform).GetComponent<UIElementComponent>().exports;
        var v0 = new UISkeletonGraphic();
		v0.name="pig";
		v0.init(exports[0].obj);
		this.registChild(v0);
		this.pig=v0;
		var v1 = new UIObject();
		v1.name="star";
		v1.init(exports[1].obj);
		this.registChild(v1);
		this.star=v1;
		var v2 = new UIText();
		v2.name="txtContent";
		v2.init(exports[2].obj);
		this.registChild(v2);
		this.txtContent=v2;
		var v3 = new UIText();
		v3.name="txtStar";
		v3.init(exports[3].obj);
		this.registChild(v3);
		this.txtStar=v3;
		var v4 = new UIText();
		v4.name="txtContinue";
		v4.init(exports[4].obj);
		this.registChild(v4);
		this.txtContinue=v4;
		// Both buttons, slots 5 and 6, are registered like every other child. This class attaches
		// no click handling to them itself.
		var v5 =new UIButton();
		v5.name="btnMask";
		v5.init(exports[5].obj);
		this.registChild(v5);
		this.btnMask=v5;
		var v6 =new UIButton();
		v6.name="btnMaskWhite";
		v6.init(exports[6].obj);
		this.registChild(v6);
		this.btnMaskWhite=v6;
		var v7 = new UIObject();
		v7.name="root";
		v7.init(exports[7].obj);
		this.registChild(v7);
		this.root=v7;
		var v8 = new UIObject();
		v8.name="pigStartPoint";
		v8.init(exports[8].obj);
		this.registChild(v8);
		this.pigStartPoint=v8;
		var v9 = new UIObject();
		v9.name="starStartPoint";
		v9.init(exports[9].obj);
		this.registChild(v9);
		this.starStartPoint=v9;
		var v10 = new UIObject();
		v10.name="pigStarPoint";
		v10.init(exports[10].obj);
		this.registChild(v10);
		this.pigStarPoint=v10;
		var v11 =new UIImage();
		v11.name="Image_clover";
		v11.init(exports[11].obj);
		this.registChild(v11);
		this.Image_clover=v11;
		var v12 = new UIObject();
		v12.name="star_eff";
		v12.init(exports[12].obj);
		this.registChild(v12);
		this.star_eff=v12;
		var v13 =new UIImage();
		v13.name="starImageClover";
		v13.init(exports[13].obj);
		this.registChild(v13);
		this.starImageClover=v13;
	}

}
