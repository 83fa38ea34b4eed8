/*
 * Binds the story calendar's five exports to two skeleton graphics, a root object and two day
 * texts, in array order 0 to 4.
 */
using UnityEngine;
using ShineEngine;
public class UIModel_storyCalendarUI:ShineEngine.UIModel
{
	public ShineEngine.UISkeletonGraphic spine_bg;
	public ShineEngine.UIObject root;
	public ShineEngine.UIText Text_day_bg;
	public ShineEngine.UIText Text_day_fg;
	public ShineEngine.UISkeletonGraphic spine_fg;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		// The two skeleton graphics take the first and last positions, 0 and 4, with root and the
		// two day texts between them.
		this.spine_bg=new ShineEngine.UISkeletonGraphic();
		this.spine_bg.name="spine_bg";
		this.spine_bg.init(infos[0].obj);
		registChild(this.spine_bg);
		this.root=new ShineEngine.UIObject();
		this.root.name="root";
		this.root.init(infos[1].obj);
		registChild(this.root);
		this.Text_day_bg=new ShineEngine.UIText();
		this.Text_day_bg.name="Text_day_bg";
		this.Text_day_bg.init(infos[2].obj);
		registChild(this.Text_day_bg);
		this.Text_day_fg=new ShineEngine.UIText();
		this.Text_day_fg.name="Text_day_fg";
		this.Text_day_fg.init(infos[3].obj);
		registChild(this.Text_day_fg);
		this.spine_fg=new ShineEngine.UISkeletonGraphic();
		this.spine_fg.name="spine_fg";
		this.spine_fg.init(infos[4].obj);
		registChild(this.spine_fg);
	}
}
