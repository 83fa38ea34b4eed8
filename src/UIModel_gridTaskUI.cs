/*
 * Builds typed view fields from a prefab's exported nodes. init takes the UIElementComponent
 * export list of the root object and binds twenty-four entries, indices 0 through 23, to buttons,
 * texts, image loaders, plain objects, nested element views and one task list scroll view. Every
 * binding follows the same four steps: create the wrapper, give it the field name, init it on the
 * exported GameObject, then registChild it on this model. Fields stay null until init has reached
 * them.
 */
using ShineEngine;
using UnityEngine;

public class UIModel_gridTaskUI : UIModel
{
	public UIButton Button_close;
	public UIButton Button_help;
	public UIElement_node_time node_time;
	public UIText Text_title;
	public UIElement_gridTaskProgressItem gridTaskProgressItem;
	public UIObject progress_mask;
	public UIObject progressBoxRoot;
	public UIImageLoader Image_progressIcon;
	public UIText Text_progressNum;
	public UIElement_gridTaskMapItem gridTaskMapItem;
	public UIElement_node_time node_timeTask;
	public UISScrollView<UIElement_gridTaskItem> scrollView_taskList;
	public UIObject signingRoot;
	public UIElement_gridTaskSigningItem gridTaskSigningItem;
	public UIText Text_time;
	public UIButton Button_taskMask;
	public UIImageLoader Image_flyScore;
	public UIObject flyScoreRoot;
	public UIButton Button_openTask;
	public UIButton taskListRoot;
	public UIButton Button_openTask1;
	public UIButton Button_openTask2;
	public UIButton Button_openTask3;
	public UIButton Button_openTask4;

	public override void init(GameObject obj)
	{
		// The base model is initialised on the root object before any child wrapper is created or
		// registered with it.
		base.init(obj);
		// Every exports[i] below depends on the prefab listing its exports in this exact order.
		// Adding or reordering an exported node shifts every following index. A list shorter than
		// twenty-four entries throws IndexOutOfRangeException partway through, which leaves the
		// earlier children registered and the later fields null.
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close = new UIButton();
		Button_close.name = "Button_close";
		Button_close.init(exports[0].obj);
		base.registChild(Button_close);
		Button_help = new UIButton();
		Button_help.name = "Button_help";
		Button_help.init(exports[1].obj);
		base.registChild(Button_help);
		// node_time and node_timeTask are separate UIElement_node_time instances bound to exports
		// 2 and 10, so each drives its own exported node.
		node_time = new UIElement_node_time();
		node_time.name = "node_time";
		node_time.init(exports[2].obj);
		base.registChild(node_time);
		Text_title = new UIText();
		Text_title.name = "Text_title";
		Text_title.init(exports[3].obj);
		base.registChild(Text_title);
		// Nested UIElement_ types are bound exactly like the primitive wrappers, with one export
		// entry per instance.
		gridTaskProgressItem = new UIElement_gridTaskProgressItem();
		gridTaskProgressItem.name = "gridTaskProgressItem";
		gridTaskProgressItem.init(exports[4].obj);
		base.registChild(gridTaskProgressItem);
		progress_mask = new UIObject();
		progress_mask.name = "progress_mask";
		progress_mask.init(exports[5].obj);
		base.registChild(progress_mask);
		progressBoxRoot = new UIObject();
		progressBoxRoot.name = "progressBoxRoot";
		progressBoxRoot.init(exports[6].obj);
		base.registChild(progressBoxRoot);
		Image_progressIcon = new UIImageLoader();
		Image_progressIcon.name = "Image_progressIcon";
		Image_progressIcon.init(exports[7].obj);
		base.registChild(Image_progressIcon);
		Text_progressNum = new UIText();
		Text_progressNum.name = "Text_progressNum";
		Text_progressNum.init(exports[8].obj);
		base.registChild(Text_progressNum);
		gridTaskMapItem = new UIElement_gridTaskMapItem();
		gridTaskMapItem.name = "gridTaskMapItem";
		gridTaskMapItem.init(exports[9].obj);
		base.registChild(gridTaskMapItem);
		node_timeTask = new UIElement_node_time();
		node_timeTask.name = "node_timeTask";
		node_timeTask.init(exports[10].obj);
		base.registChild(node_timeTask);
		scrollView_taskList = new UISScrollView<UIElement_gridTaskItem>();
		// The factory is installed before init, so it is present when the scroll view initialises,
		// and each call returns a fresh UIElement_gridTaskItem.
		scrollView_taskList.setCreateFunc((() => { return new UIElement_gridTaskItem(); }));
		scrollView_taskList.name = "scrollView_taskList";
		scrollView_taskList.init(exports[11].obj);
		base.registChild(scrollView_taskList);
		signingRoot = new UIObject();
		signingRoot.name = "signingRoot";
		signingRoot.init(exports[12].obj);
		base.registChild(signingRoot);
		gridTaskSigningItem = new UIElement_gridTaskSigningItem();
		gridTaskSigningItem.name = "gridTaskSigningItem";
		gridTaskSigningItem.init(exports[13].obj);
		base.registChild(gridTaskSigningItem);
		Text_time = new UIText();
		Text_time.name = "Text_time";
		Text_time.init(exports[14].obj);
		base.registChild(Text_time);
		Button_taskMask = new UIButton();
		Button_taskMask.name = "Button_taskMask";
		Button_taskMask.init(exports[15].obj);
		base.registChild(Button_taskMask);
		Image_flyScore = new UIImageLoader();
		Image_flyScore.name = "Image_flyScore";
		Image_flyScore.init(exports[16].obj);
		base.registChild(Image_flyScore);
		flyScoreRoot = new UIObject();
		flyScoreRoot.name = "flyScoreRoot";
		flyScoreRoot.init(exports[17].obj);
		base.registChild(flyScoreRoot);
		Button_openTask = new UIButton();
		Button_openTask.name = "Button_openTask";
		Button_openTask.init(exports[18].obj);
		base.registChild(Button_openTask);
		// taskListRoot takes index 19, between Button_openTask at 18 and Button_openTask1 to
		// Button_openTask4 at 20 to 23, so inserting a node here shifts those four buttons.
		taskListRoot = new UIButton();
		taskListRoot.name = "taskListRoot";
		taskListRoot.init(exports[19].obj);
		base.registChild(taskListRoot);
		Button_openTask1 = new UIButton();
		Button_openTask1.name = "Button_openTask1";
		Button_openTask1.init(exports[20].obj);
		base.registChild(Button_openTask1);
		Button_openTask2 = new UIButton();
		Button_openTask2.name = "Button_openTask2";
		Button_openTask2.init(exports[21].obj);
		base.registChild(Button_openTask2);
		Button_openTask3 = new UIButton();
		Button_openTask3.name = "Button_openTask3";
		Button_openTask3.init(exports[22].obj);
		base.registChild(Button_openTask3);
		Button_openTask4 = new UIButton();
		Button_openTask4.name = "Button_openTask4";
		Button_openTask4.init(exports[23].obj);
		base.registChild(Button_openTask4);
	}
}
