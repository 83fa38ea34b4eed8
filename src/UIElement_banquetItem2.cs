/*
 * Binds a recipe item's five exports, all as UIImage wrappers, including the two named btnDefault
 * and btnSelect. Unlike UIElement_banquetItem, imgLock comes last at infos[4] and the select pair
 * takes indices 2 and 3. An export list laid out for one class would therefore bind indices 2 to 4
 * to the wrong fields in the other.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 食谱单元-新
/// </summary>
public class UIElement_banquetItem2:UIElement
{
	public UIImage btnDefault;
	public UIImage imgDefault;
	public UIImage btnSelect;
	public UIImage imgSelect;
	public UIImage imgLock;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		btnDefault=new UIImage();
		btnDefault.name="btnDefault";
		btnDefault.init(infos[0].obj);
		registChild(btnDefault);

		imgDefault=new UIImage();
		imgDefault.name="imgDefault";
		imgDefault.init(infos[1].obj);
		registChild(imgDefault);

		btnSelect=new UIImage();
		btnSelect.name="btnSelect";
		btnSelect.init(infos[2].obj);
		registChild(btnSelect);

		imgSelect=new UIImage();
		imgSelect.name="imgSelect";
		imgSelect.init(infos[3].obj);
		registChild(imgSelect);

		imgLock=new UIImage();
		imgLock.name="imgLock";
		imgLock.init(infos[4].obj);
		registChild(imgLock);
	}
}
