/*
 * Binds the memory achievement screen model, wrapping fifteen exports, indexes 0 through 14. Index
 * 0 is a scroll view of UIElement_memoryImage items with a factory set before its init. It is
 * followed by a dropdown, an empty state text, video objects with a raw image and a skip button,
 * and a detail object with image loaders, texts and a back button. Each child is named,
 * initialised on its exported object and registered in index order, so the prefab's exports must
 * list them in this same order.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 成就-追忆界面;
/// </summary>
public class UIModel_achievementGroupMemoryUILogic:UIModel
{
	public UISScrollView<UIElement_memoryImage> sScrollView;
	public UIDropdown Dropdown;
	public UIText Text_empty;
	public UIObject videoplay;
	public UIRawImage videotex;
	public UIObject video;
	public UIButton skip;
	public UIObject detail;
	public UIRawImageLoader Image_raw;
	public UIImageLoader Image;
	public UIText Text_title;
	public UIText Text_content;
	public UIButton Button_back;
	public UIText Text_back;
	public UIText Text_people;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// At least fifteen exports are needed; a shorter array throws IndexOutOfRangeException
		// partway through binding, leaving the later fields null.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		sScrollView=new UISScrollView<UIElement_memoryImage>();
		// Each call of this factory constructs a separate UIElement_memoryImage.
		sScrollView.setCreateFunc(()=>
		{
			return new UIElement_memoryImage();
		});
		sScrollView.name="sScrollView";
		sScrollView.init(exports[0].obj);
		registChild(sScrollView);
		
		Dropdown=new UIDropdown();
		Dropdown.name="Dropdown";
		Dropdown.init(exports[1].obj);
		registChild(Dropdown);
		
		Text_empty=new UIText();
		Text_empty.name="Text_empty";
		Text_empty.init(exports[2].obj);
		registChild(Text_empty);
		
		videoplay=new UIObject();
		videoplay.name="videoplay";
		videoplay.init(exports[3].obj);
		registChild(videoplay);
		
		videotex=new UIRawImage();
		videotex.name="videotex";
		videotex.init(exports[4].obj);
		registChild(videotex);
		
		video=new UIObject();
		video.name="video";
		video.init(exports[5].obj);
		registChild(video);
		
		skip=new UIButton();
		skip.name="skip";
		skip.init(exports[6].obj);
		registChild(skip);
		
		detail=new UIObject();
		detail.name="detail";
		detail.init(exports[7].obj);
		registChild(detail);
		
		// Image_raw is a UIRawImageLoader and Image is a UIImageLoader, two distinct exports at
		// indexes 8 and 9.
		Image_raw=new UIRawImageLoader();
		Image_raw.name="Image_raw";
		Image_raw.init(exports[8].obj);
		registChild(Image_raw);
		
		Image=new UIImageLoader();
		Image.name="Image";
		Image.init(exports[9].obj);
		registChild(Image);
		
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[10].obj);
		registChild(Text_title);
		
		Text_content=new UIText();
		Text_content.name="Text_content";
		Text_content.init(exports[11].obj);
		registChild(Text_content);
		
		Button_back=new UIButton();
		Button_back.name="Button_back";
		Button_back.init(exports[12].obj);
		registChild(Button_back);
		
		Text_back=new UIText();
		Text_back.name="Text_back";
		Text_back.init(exports[13].obj);
		registChild(Text_back);
		
		Text_people=new UIText();
		Text_people.name="Text_people";
		Text_people.init(exports[14].obj);
		registChild(Text_people);
	}
}
