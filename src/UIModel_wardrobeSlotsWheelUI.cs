/*
 * Binds a wheel window's exported elements to typed fields in the same way: init takes the exports
 * array of the GameObject's UIElementComponent and, for indices 0 to 28 in order, creates a
 * wrapper of the field's type. It names each wrapper after its field, initialises it on that
 * entry's object and passes it to registChild. Besides buttons, texts and images, some entries are
 * wrapped as UIImageLoader and several as plain UIObject. Each field is null until init runs and
 * is assigned exactly once by it.
 */
using ShineEngine;

public class UIModel_wardrobeSlotsWheelUI:UIModel
{
	public UIObject wheel;
	public UIButton middle_Button_start;
	public UIButton middle_Button_start10;
	public UIButton middle_Button_info;
	public UIText middle_gold_Text_num;
	public UIText middle_gold_Text_num10;
	public UIText middle_Button_start_Text;
	public UIText middle_Button_start_Text10;
	public UIText middle_Button_start_tips10;
	public UIText middle_Text_lucky;
	public UIText middle_Text_lucky_desc;
	public UIImageLoader middle_Image_gold;
	public UIImageLoader middle_Image_gold10;
	public UIObject buttonGroup_button10;
	public UIButton Button_close;
	public UIImage Slider_Img;
	public UIObject gift;
	public UIObject gift_temp;
	public UIObject ScrollProgress;
	public UIText Text_spin;
	public UIObject tips;
	public UIButton tips_close;
	public UIImageLoader tips_cloth;
	public UIObject tips_items;
	public UIObject detail;
	public UIImageLoader detail_cloth;
	public UIButton detail_close;
	public UIText Text_time;
	public UIImage mask;


	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// At least 29 entries are needed, because indices 0 to 28 are read. A shorter array throws
		// IndexOutOfRangeException partway through, leaving the fields bound so far set and the
		// rest null.
		ElementInfo[] eList=obj.transform.GetComponent<UIElementComponent>().exports;

		// The wheel at index 0 is wrapped only as a plain UIObject.
		wheel=new UIObject();
		wheel.name="wheel";
		wheel.init(eList[0].obj);
		registChild(wheel);
		// Indices 1 to 13 hold the middle section, with single and ten-count variants at
		// neighbouring indices: the start buttons at 1 and 2, the gold texts at 4 and 5, the
		// button texts at 6 and 7, and the gold images at 11 and 12.
		middle_Button_start=new UIButton();
		middle_Button_start.name="middle_Button_start";
		middle_Button_start.init(eList[1].obj);
		registChild(middle_Button_start);
		middle_Button_start10=new UIButton();
		middle_Button_start10.name="middle_Button_start10";
		middle_Button_start10.init(eList[2].obj);
		registChild(middle_Button_start10);
		middle_Button_info=new UIButton();
		middle_Button_info.name="middle_Button_info";
		middle_Button_info.init(eList[3].obj);
		registChild(middle_Button_info);
		// Indices 4 to 10 are all UIText, and index 8 exists only in a ten-count form with no
		// single counterpart.
		middle_gold_Text_num=new UIText();
		middle_gold_Text_num.name="middle_gold_Text_num";
		middle_gold_Text_num.init(eList[4].obj);
		registChild(middle_gold_Text_num);
		middle_gold_Text_num10=new UIText();
		middle_gold_Text_num10.name="middle_gold_Text_num10";
		middle_gold_Text_num10.init(eList[5].obj);
		registChild(middle_gold_Text_num10);
		middle_Button_start_Text=new UIText();
		middle_Button_start_Text.name="middle_Button_start_Text";
		middle_Button_start_Text.init(eList[6].obj);
		registChild(middle_Button_start_Text);
		middle_Button_start_Text10=new UIText();
		middle_Button_start_Text10.name="middle_Button_start_Text10";
		middle_Button_start_Text10.init(eList[7].obj);
		registChild(middle_Button_start_Text10);
		middle_Button_start_tips10=new UIText();
		middle_Button_start_tips10.name="middle_Button_start_tips10";
		middle_Button_start_tips10.init(eList[8].obj);
		registChild(middle_Button_start_tips10);
		middle_Text_lucky=new UIText();
		middle_Text_lucky.name="middle_Text_lucky";
		middle_Text_lucky.init(eList[9].obj);
		registChild(middle_Text_lucky);
		middle_Text_lucky_desc=new UIText();
		middle_Text_lucky_desc.name="middle_Text_lucky_desc";
		middle_Text_lucky_desc.init(eList[10].obj);
		registChild(middle_Text_lucky_desc);
		// Indices 11 and 12 are the first UIImageLoader wrappers, not UIImage.
		middle_Image_gold=new UIImageLoader();
		middle_Image_gold.name="middle_Image_gold";
		middle_Image_gold.init(eList[11].obj);
		registChild(middle_Image_gold);
		middle_Image_gold10=new UIImageLoader();
		middle_Image_gold10.name="middle_Image_gold10";
		middle_Image_gold10.init(eList[12].obj);
		registChild(middle_Image_gold10);
		buttonGroup_button10=new UIObject();
		buttonGroup_button10.name="buttonGroup_button10";
		buttonGroup_button10.init(eList[13].obj);
		registChild(buttonGroup_button10);
		// The close button sits at index 14 here but at index 0 in the recommend window, so
		// indices follow each window's own exports, not the field name.
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(eList[14].obj);
		registChild(Button_close);
		Slider_Img=new UIImage();
		Slider_Img.name="Slider_Img";
		Slider_Img.init(eList[15].obj);
		registChild(Slider_Img);
		// Indices 16 and 17 are both plain UIObject wrappers.
		gift=new UIObject();
		gift.name="gift";
		gift.init(eList[16].obj);
		registChild(gift);
		gift_temp=new UIObject();
		gift_temp.name="gift_temp";
		gift_temp.init(eList[17].obj);
		registChild(gift_temp);
		ScrollProgress=new UIObject();
		ScrollProgress.name="ScrollProgress";
		ScrollProgress.init(eList[18].obj);
		registChild(ScrollProgress);
		Text_spin=new UIText();
		Text_spin.name="Text_spin";
		Text_spin.init(eList[19].obj);
		registChild(Text_spin);
		// Indices 20 to 23 form the tips group: a container, a close button, a cloth loader and an
		// items object.
		tips=new UIObject();
		tips.name="tips";
		tips.init(eList[20].obj);
		registChild(tips);
		tips_close=new UIButton();
		tips_close.name="tips_close";
		tips_close.init(eList[21].obj);
		registChild(tips_close);
		tips_cloth=new UIImageLoader();
		tips_cloth.name="tips_cloth";
		tips_cloth.init(eList[22].obj);
		registChild(tips_cloth);
		tips_items=new UIObject();
		tips_items.name="tips_items";
		tips_items.init(eList[23].obj);
		registChild(tips_items);
		// Indices 24 to 26 form the detail group, in a different order: container, cloth loader,
		// then close button.
		detail=new UIObject();
		detail.name="detail";
		detail.init(eList[24].obj);
		registChild(detail);
		detail_cloth=new UIImageLoader();
		detail_cloth.name="detail_cloth";
		detail_cloth.init(eList[25].obj);
		registChild(detail_cloth);
		detail_close=new UIButton();
		detail_close.name="detail_close";
		detail_close.init(eList[26].obj);
		registChild(detail_close);
		Text_time=new UIText();
		Text_time.name="Text_time";
		Text_time.init(eList[27].obj);
		registChild(Text_time);
		// The mask at index 28 is the last entry read. New exports go after it, with a matching
		// block here.
		mask=new UIImage();
		mask.name="mask";
		mask.init(eList[28].obj);
		registChild(mask);
	}
}
