/*
 * Binds twelve exported objects by fixed index, 0 to 11, to UI fields. The UIObject firstConfirm
 * sits at 0 with buttons and texts at 1 to 6, and the UIObject secontConfirm sits at 7 with a text
 * and three buttons at 8 to 11. base.init runs first. Every field is then created, named after
 * itself, initialized on its exported object and registered as a child.
 */
using UnityEngine;
using ShineEngine;
public class UIModel_ccpaUI:UIModel
{
	public UIObject firstConfirm;
	public UIButton confirm;
	public UIButton link;
	public UIButton swich;
	public UIImage swich_cube;
	public UIText swich_cube_text;
	public UIText first_content;
	public UIObject secontConfirm;
	public UIText secont_content;
	public UIButton keepOn;
	public UIButton turnOff;
	public UIButton exit;
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		firstConfirm=new UIObject();
		firstConfirm.name="firstConfirm";
		firstConfirm.init(exports[0].obj);
		registChild(firstConfirm);
		confirm=new UIButton();
		confirm.name="confirm";
		confirm.init(exports[1].obj);
		registChild(confirm);
		link=new UIButton();
		link.name="link";
		link.init(exports[2].obj);
		registChild(link);
		// swich, swich_cube and swich_cube_text are bound as three separate fields at indices 3 to
		// 5, so each has its own wrapper.
		swich=new UIButton();
		swich.name="swich";
		swich.init(exports[3].obj);
		registChild(swich);
		swich_cube=new UIImage();
		swich_cube.name="swich_cube";
		swich_cube.init(exports[4].obj);
		registChild(swich_cube);
		swich_cube_text=new UIText();
		swich_cube_text.name="swich_cube_text";
		swich_cube_text.init(exports[5].obj);
		registChild(swich_cube_text);
		first_content=new UIText();
		first_content.name="first_content";
		first_content.init(exports[6].obj);
		registChild(first_content);
		secontConfirm=new UIObject();
		secontConfirm.name="secontConfirm";
		secontConfirm.init(exports[7].obj);
		registChild(secontConfirm);
		secont_content=new UIText();
		secont_content.name="secont_content";
		secont_content.init(exports[8].obj);
		registChild(secont_content);
		keepOn=new UIButton();
		keepOn.name="keepOn";
		keepOn.init(exports[9].obj);
		registChild(keepOn);
		turnOff=new UIButton();
		turnOff.name="turnOff";
		turnOff.init(exports[10].obj);
		registChild(turnOff);
		// exit takes the last index, 11, so the prefab must export at least twelve objects, or
		// init throws here before exit is set.
		exit=new UIButton();
		exit.name="exit";
		exit.init(exports[11].obj);
		registChild(exit);
	}
}
