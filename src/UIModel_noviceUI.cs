/*
 * Builds the typed wrapper tree for a UI prefab by binding each public field to one slot of the
 * exports array on the root object's UIElementComponent. init first runs the base UIModel setup,
 * then walks the array by fixed index. For each field it constructs a ShineEngine wrapper of the
 * field's type, sets its name to the field's name, initialises it with the exported GameObject and
 * hands it to registChild. The binding is purely positional, so the order of the blocks in init
 * must match the order of entries in the exports array. The fields hold null until init runs.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIModel_noviceUI : ShineEngine.UIModel
{
	/// <summary>
	/// Every field below is public, starts as null and is assigned only inside init, so reading one
	/// before init has run yields null rather than a wrapper.
	/// </summary>
	public ShineEngine.UIObject top;
	public ShineEngine.UIObject bottom;
	public ShineEngine.UIObject bottom_border;
	/// <summary>
	/// This is the only UIButton in this model; it is bound from slot 3, between bottom_border and
	/// bottom_npcr.
	/// </summary>
	public ShineEngine.UIButton bottom_border_Button_skip;
	public ShineEngine.UIObject bottom_npcr;
	public ShineEngine.UIObject bottom_npcl;
	public ShineEngine.UIImage Image;
	public ShineEngine.UIText bottom_border_Text_blue;
	public ShineEngine.UIImage bottom_border_Image_arrow;
	public ShineEngine.UIText bottom_border_Text_namel;
	public ShineEngine.UIText bottom_border_Text_namer;
	public ShineEngine.UIImage bottom_border_Image_titlel;
	public ShineEngine.UIImage bottom_border_Image_titler;
	public ShineEngine.UIObject tips;
	public ShineEngine.UIObject animator;
	public ShineEngine.UIObject leftBg;
	public ShineEngine.UIObject rightBg;
	public ShineEngine.UIObject middleBg;
	public ShineEngine.UIObject bottom_npcl1;
	public ShineEngine.UIObject bottom_npcl2;
	public ShineEngine.UIObject bottom_npcr1;
	public ShineEngine.UIObject bottom_npcr2;
	/// <summary>
	/// Each of the three backgrounds gets a raw-image wrapper and a skeleton-graphic wrapper, and
	/// init binds each pair to adjacent slots: left to 22 and 23, right to 24 and 25, middle to 26
	/// and 27.
	/// </summary>
	public ShineEngine.UIRawImageLoader leftBgImage;
	public ShineEngine.UISkeletonGraphicLoader leftBgSpine;
	public ShineEngine.UIRawImageLoader rightBgImage;
	public ShineEngine.UISkeletonGraphicLoader rightBgSpine;
	public ShineEngine.UIRawImageLoader middleBgImage;
	public ShineEngine.UISkeletonGraphicLoader middleBgSpine;
	public ShineEngine.UIObject npcr_object;
	public ShineEngine.UIObject npcl_object;
	/// <summary>
	/// The four UIImageLoader fields take the consecutive slots 30 through 33, in the order
	/// npcr_image1, npcr_image2, npcl_image1, npcl_image2.
	/// </summary>
	public ShineEngine.UIImageLoader npcr_image1;
	public ShineEngine.UIImageLoader npcr_image2;
	public ShineEngine.UIImageLoader npcl_image1;
	public ShineEngine.UIImageLoader npcl_image2;
	public ShineEngine.UIObject ButtonSkipRoot;
	public ShineEngine.UIImage BlackBottom;
	/// <summary>
	/// Overrides the UIModel entry point and needs a prefab whose UIElementComponent lists at least
	/// 36 exports, because the last read is exports[35]. With fewer entries the array access throws
	/// IndexOutOfRangeException at the first missing slot, and every field after it stays null.
	/// Entries past slot 35 are never read.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// GetComponent returns null when the object has no UIElementComponent; reading exports
		// then throws NullReferenceException before any child is built.
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		// Each block follows the same four steps: create the wrapper, give it the field's own name
		// as a string, init it with the GameObject at its slot, then pass it to registChild. A new
		// field needs all four steps and the next free slot.
		this.top = new ShineEngine.UIObject();
		this.top.name = "top";
		// Slot 0 feeds top. The index, not the name string, decides which exported object a
		// wrapper receives, so reordering the exports shifts every later field onto a different
		// object.
		this.top.init(exports[0].obj);
		this.registChild(this.top);
		this.bottom = new ShineEngine.UIObject();
		this.bottom.name = "bottom";
		this.bottom.init(exports[1].obj);
		this.registChild(this.bottom);
		this.bottom_border = new ShineEngine.UIObject();
		this.bottom_border.name = "bottom_border";
		this.bottom_border.init(exports[2].obj);
		this.registChild(this.bottom_border);
		this.bottom_border_Button_skip = new ShineEngine.UIButton();
		this.bottom_border_Button_skip.name = "bottom_border_Button_skip";
		this.bottom_border_Button_skip.init(exports[3].obj);
		this.registChild(this.bottom_border_Button_skip);
		this.bottom_npcr = new ShineEngine.UIObject();
		this.bottom_npcr.name = "bottom_npcr";
		this.bottom_npcr.init(exports[4].obj);
		this.registChild(this.bottom_npcr);
		this.bottom_npcl = new ShineEngine.UIObject();
		this.bottom_npcl.name = "bottom_npcl";
		this.bottom_npcl.init(exports[5].obj);
		this.registChild(this.bottom_npcl);
		this.Image = new ShineEngine.UIImage();
		this.Image.name = "Image";
		this.Image.init(exports[6].obj);
		this.registChild(this.Image);
		// Slots 7 through 12 bind the bottom border's text and image wrappers in the order the
		// fields are declared.
		this.bottom_border_Text_blue = new ShineEngine.UIText();
		this.bottom_border_Text_blue.name = "bottom_border_Text_blue";
		this.bottom_border_Text_blue.init(exports[7].obj);
		this.registChild(this.bottom_border_Text_blue);
		this.bottom_border_Image_arrow = new ShineEngine.UIImage();
		this.bottom_border_Image_arrow.name = "bottom_border_Image_arrow";
		this.bottom_border_Image_arrow.init(exports[8].obj);
		this.registChild(this.bottom_border_Image_arrow);
		this.bottom_border_Text_namel = new ShineEngine.UIText();
		this.bottom_border_Text_namel.name = "bottom_border_Text_namel";
		this.bottom_border_Text_namel.init(exports[9].obj);
		this.registChild(this.bottom_border_Text_namel);
		this.bottom_border_Text_namer = new ShineEngine.UIText();
		this.bottom_border_Text_namer.name = "bottom_border_Text_namer";
		this.bottom_border_Text_namer.init(exports[10].obj);
		this.registChild(this.bottom_border_Text_namer);
		this.bottom_border_Image_titlel = new ShineEngine.UIImage();
		this.bottom_border_Image_titlel.name = "bottom_border_Image_titlel";
		this.bottom_border_Image_titlel.init(exports[11].obj);
		this.registChild(this.bottom_border_Image_titlel);
		this.bottom_border_Image_titler = new ShineEngine.UIImage();
		this.bottom_border_Image_titler.name = "bottom_border_Image_titler";
		this.bottom_border_Image_titler.init(exports[12].obj);
		this.registChild(this.bottom_border_Image_titler);
		this.tips = new ShineEngine.UIObject();
		this.tips.name = "tips";
		this.tips.init(exports[13].obj);
		this.registChild(this.tips);
		this.animator = new ShineEngine.UIObject();
		this.animator.name = "animator";
		this.animator.init(exports[14].obj);
		this.registChild(this.animator);
		this.leftBg = new ShineEngine.UIObject();
		this.leftBg.name = "leftBg";
		this.leftBg.init(exports[15].obj);
		this.registChild(this.leftBg);
		this.rightBg = new ShineEngine.UIObject();
		this.rightBg.name = "rightBg";
		this.rightBg.init(exports[16].obj);
		this.registChild(this.rightBg);
		this.middleBg = new ShineEngine.UIObject();
		this.middleBg.name = "middleBg";
		this.middleBg.init(exports[17].obj);
		this.registChild(this.middleBg);
		// The numbered npcl and npcr holders use slots 18 to 21, after the three background roots
		// at 15 to 17.
		this.bottom_npcl1 = new ShineEngine.UIObject();
		this.bottom_npcl1.name = "bottom_npcl1";
		this.bottom_npcl1.init(exports[18].obj);
		this.registChild(this.bottom_npcl1);
		this.bottom_npcl2 = new ShineEngine.UIObject();
		this.bottom_npcl2.name = "bottom_npcl2";
		this.bottom_npcl2.init(exports[19].obj);
		this.registChild(this.bottom_npcl2);
		this.bottom_npcr1 = new ShineEngine.UIObject();
		this.bottom_npcr1.name = "bottom_npcr1";
		this.bottom_npcr1.init(exports[20].obj);
		this.registChild(this.bottom_npcr1);
		this.bottom_npcr2 = new ShineEngine.UIObject();
		this.bottom_npcr2.name = "bottom_npcr2";
		this.bottom_npcr2.init(exports[21].obj);
		this.registChild(this.bottom_npcr2);
		this.leftBgImage = new ShineEngine.UIRawImageLoader();
		this.leftBgImage.name = "leftBgImage";
		this.leftBgImage.init(exports[22].obj);
		this.registChild(this.leftBgImage);
		this.leftBgSpine = new ShineEngine.UISkeletonGraphicLoader();
		this.leftBgSpine.name = "leftBgSpine";
		this.leftBgSpine.init(exports[23].obj);
		this.registChild(this.leftBgSpine);
		this.rightBgImage = new ShineEngine.UIRawImageLoader();
		this.rightBgImage.name = "rightBgImage";
		this.rightBgImage.init(exports[24].obj);
		this.registChild(this.rightBgImage);
		this.rightBgSpine = new ShineEngine.UISkeletonGraphicLoader();
		this.rightBgSpine.name = "rightBgSpine";
		this.rightBgSpine.init(exports[25].obj);
		this.registChild(this.rightBgSpine);
		this.middleBgImage = new ShineEngine.UIRawImageLoader();
		this.middleBgImage.name = "middleBgImage";
		this.middleBgImage.init(exports[26].obj);
		this.registChild(this.middleBgImage);
		this.middleBgSpine = new ShineEngine.UISkeletonGraphicLoader();
		this.middleBgSpine.name = "middleBgSpine";
		this.middleBgSpine.init(exports[27].obj);
		this.registChild(this.middleBgSpine);
		// As with bottom_npcr and bottom_npcl at slots 4 and 5, the r object precedes the l
		// object, here at slots 28 and 29.
		this.npcr_object = new ShineEngine.UIObject();
		this.npcr_object.name = "npcr_object";
		this.npcr_object.init(exports[28].obj);
		this.registChild(this.npcr_object);
		this.npcl_object = new ShineEngine.UIObject();
		this.npcl_object.name = "npcl_object";
		this.npcl_object.init(exports[29].obj);
		this.registChild(this.npcl_object);
		this.npcr_image1 = new ShineEngine.UIImageLoader();
		this.npcr_image1.name = "npcr_image1";
		this.npcr_image1.init(exports[30].obj);
		this.registChild(this.npcr_image1);
		this.npcr_image2 = new ShineEngine.UIImageLoader();
		this.npcr_image2.name = "npcr_image2";
		this.npcr_image2.init(exports[31].obj);
		this.registChild(this.npcr_image2);
		this.npcl_image1 = new ShineEngine.UIImageLoader();
		this.npcl_image1.name = "npcl_image1";
		this.npcl_image1.init(exports[32].obj);
		this.registChild(this.npcl_image1);
		this.npcl_image2 = new ShineEngine.UIImageLoader();
		this.npcl_image2.name = "npcl_image2";
		this.npcl_image2.init(exports[33].obj);
		this.registChild(this.npcl_image2);
		this.ButtonSkipRoot = new ShineEngine.UIObject();
		this.ButtonSkipRoot.name = "ButtonSkipRoot";
		this.ButtonSkipRoot.init(exports[34].obj);
		this.registChild(this.ButtonSkipRoot);
		// BlackBottom at slot 35 is the final binding; adding a field means appending slot 36
		// after it with a matching export, not renumbering the existing slots.
		this.BlackBottom = new ShineEngine.UIImage();
		this.BlackBottom.name = "BlackBottom";
		this.BlackBottom.init(exports[35].obj);
		this.registChild(this.BlackBottom);
	}
}
