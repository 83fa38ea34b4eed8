/*
 * Wires the package prefab's eight exports, slots 0 to 7, to one image loader, five text wrappers
 * and two buttons. init runs the UIModel base setup and reads the exports array from the root's
 * UIElementComponent. For each field it constructs, names and initialises the wrapper, then passes
 * it to registChild.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIModel_npcStoryPackageUI : ShineEngine.UIModel
{
	public ShineEngine.UIImageLoader Image_people;
	public ShineEngine.UIText Text_starNum;
	public ShineEngine.UIText Text_price;
	public ShineEngine.UIText Text_extra;
	public ShineEngine.UIText Text_package;
	public ShineEngine.UIText Text_packageTime;
	public ShineEngine.UIButton Button_buy;
	public ShineEngine.UIButton Button_packageClose;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Throws NullReferenceException if obj has no UIElementComponent, and
		// IndexOutOfRangeException at the first missing slot if exports has fewer than eight
		// entries.
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		this.Image_people = new ShineEngine.UIImageLoader();
		this.Image_people.name = "Image_people";
		this.Image_people.init(exports[0].obj);
		this.registChild(this.Image_people);
		this.Text_starNum = new ShineEngine.UIText();
		this.Text_starNum.name = "Text_starNum";
		this.Text_starNum.init(exports[1].obj);
		this.registChild(this.Text_starNum);
		this.Text_price = new ShineEngine.UIText();
		this.Text_price.name = "Text_price";
		this.Text_price.init(exports[2].obj);
		this.registChild(this.Text_price);
		this.Text_extra = new ShineEngine.UIText();
		this.Text_extra.name = "Text_extra";
		this.Text_extra.init(exports[3].obj);
		this.registChild(this.Text_extra);
		this.Text_package = new ShineEngine.UIText();
		this.Text_package.name = "Text_package";
		this.Text_package.init(exports[4].obj);
		this.registChild(this.Text_package);
		this.Text_packageTime = new ShineEngine.UIText();
		this.Text_packageTime.name = "Text_packageTime";
		this.Text_packageTime.init(exports[5].obj);
		this.registChild(this.Text_packageTime);
		// The two buttons take the last slots, Button_buy at 6 and Button_packageClose at 7. If a
		// slot fails, the fields bound before it stay set and the later ones stay null.
		this.Button_buy = new ShineEngine.UIButton();
		this.Button_buy.name = "Button_buy";
		this.Button_buy.init(exports[6].obj);
		this.registChild(this.Button_buy);
		this.Button_packageClose = new ShineEngine.UIButton();
		this.Button_packageClose.name = "Button_packageClose";
		this.Button_packageClose.init(exports[7].obj);
		this.registChild(this.Button_packageClose);
	}
}
