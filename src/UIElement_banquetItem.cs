/*
 * Binds a recipe item's five exports by index. btnDefault at 0 and btnSelect at 3 are UIButton
 * wrappers. Each is followed in the array by its UIImage, imgDefault and imgSelect.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 食谱单元普通
/// </summary>
public class UIElement_banquetItem:UIElement
{
	public UIButton btnDefault;
	public UIImage imgDefault;
	public UIImage imgLock;
	public UIButton btnSelect;
	public UIImage imgSelect;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		btnDefault=new UIButton();
		btnDefault.name="btnDefault";
		btnDefault.init(infos[0].obj);
		registChild(btnDefault);

		imgDefault=new UIImage();
		imgDefault.name="imgDefault";
		imgDefault.init(infos[1].obj);
		registChild(imgDefault);

		// imgLock takes infos[2], between the two button-and-image pairs, so its slot must stay in
		// the middle of the export list.
		imgLock=new UIImage();
		imgLock.name="imgLock";
		imgLock.init(infos[2].obj);
		registChild(imgLock);

		btnSelect=new UIButton();
		btnSelect.name="btnSelect";
		btnSelect.init(infos[3].obj);
		registChild(btnSelect);

		imgSelect=new UIImage();
		imgSelect.name="imgSelect";
		imgSelect.init(infos[4].obj);
		registChild(imgSelect);
	}
}
