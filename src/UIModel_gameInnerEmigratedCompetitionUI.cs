/*
 * Binds a scheduled-match panel from export slots 0 to 3. It attaches a root container, a scroll
 * list of head elements, a list button and the root of the list view. Each wrapper is named,
 * initialised on its exported object and registered as a child of this model.
 */
using ShineEngine;

/// <summary>
/// 界面模型(脚本工具生成)(勿编辑)
/// </summary>
public class UIModel_gameInnerEmigratedCompetitionUI:UIModel
{
	/** 排期赛的界面root */
	public UIObject emigratedCompetitionRoot;
	/** 节点框 */
	public UISScrollView<UIElement_newEmigratedCompetionHead> emigratedCompetitionHeadList;
	/** 列表按键 */
	public UIButton emigratedCompetition_Button_list;
	/** 列表的界面root */
	public UIObject emigratedCompetition_root_list;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// The root must carry a UIElementComponent with at least four exports in this order.
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		emigratedCompetitionRoot=new UIObject();
		emigratedCompetitionRoot.name="emigratedCompetitionRoot";
		emigratedCompetitionRoot.init(arr[0].obj);
		registChild(emigratedCompetitionRoot);
		emigratedCompetitionHeadList=new UISScrollView<UIElement_newEmigratedCompetionHead>();
		// The head list's item factory is set before init. It returns a new
		// UIElement_newEmigratedCompetionHead on each call.
		emigratedCompetitionHeadList.setCreateFunc(()=>
		{
			return new UIElement_newEmigratedCompetionHead();
		});
		emigratedCompetitionHeadList.name="emigratedCompetitionHeadList";
		emigratedCompetitionHeadList.init(arr[1].obj);
		registChild(emigratedCompetitionHeadList);
		emigratedCompetition_Button_list=new UIButton();
		emigratedCompetition_Button_list.name="emigratedCompetition_Button_list";
		emigratedCompetition_Button_list.init(arr[2].obj);
		registChild(emigratedCompetition_Button_list);
		emigratedCompetition_root_list=new UIObject();
		emigratedCompetition_root_list.name="emigratedCompetition_root_list";
		emigratedCompetition_root_list.init(arr[3].obj);
		registChild(emigratedCompetition_root_list);
	}
	
	public UIModel_gameInnerEmigratedCompetitionUI()
	{
		
	}
}
