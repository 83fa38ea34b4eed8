/*
 * Pops up a tooltip listing items near a target object, in a one-row, two-row or titled layout.
 * The public showTips overloads store the items, target and options in fields and call show;
 * onEnter reads those fields to pick the layout, and onExit clears them. A tooltip bound to
 * another UI closes when that UI's hide event arrives with a matching id. Any showTips call made
 * while the tooltip is already open is ignored.
 */
using ShineEngine;
using TriPeaks.UI;
using UnityEngine;
using hotfix;

/// <summary>
/// 物品提示界面（一行）
/// </summary>
public class HItemTipsUI : HGameUIBase
{
	public HPlayer hme=HGameC.player;
	
	private UIModel_itemTipsUI _model;
	/// <summary>
	/// 显示为一行表达的的物品提示tool
	/// </summary>
	private ItemTipsTool _tipsTool;
	/// <summary>
	/// 显示为两行表达的物品提示tool
	/// </summary>
	private ItemTipsTwoRowTool _tipsTwoRowTool;
	/// <summary>
	/// 显示为带title的物品提示tool
	/// </summary>
	private ItemTipsTitleTool _tipsTitleTool;
	/// <summary>
	/// 是否显示x1标志
	/// </summary>
	private bool _isShowX1 = true;
	/// <summary>
	/// 可以为某一个UI赋予物品提示
	/// 假如此时这个UI已经关闭时，提示也要关闭
	/// 假如有多个UI界面显示，只有目标UI关闭才会关闭提示
	/// </summary>
	private UILogicBase _bindUIBase;
	/// <summary>
	/// 物品列表
	/// </summary>
	private SList<ItemData> _sList;
	/// <summary>
	/// 目标物体
	/// </summary>
	private GameObject _target;
	/// <summary>
	/// 是否从下往上显示
	/// </summary>
	private bool _isDown;
	/// <summary>
	/// 是否两行显示
	/// </summary>
	private bool _isTwoRow;
	
	private string _title = string.Empty;
	
	protected override UIModel createModel()
	{
		return _model=new UIModel_itemTipsUI();
	}

	protected override void registLogics()
	{
		base.registLogics(); 
	}
	
	protected override void init()
	{
		base.init();
		// Each tool receives hide as its callback, so dismissing a tool closes this whole panel.
		_tipsTool = new ItemTipsTool(_model.itemTips, hide);
		_tipsTwoRowTool = new ItemTipsTwoRowTool(_model.itemTwoRowTips, hide);
		_tipsTitleTool = new ItemTipsTitleTool(_model.itemTipsTitle, hide);
		// Listening for UI_Hide is what lets a bound tooltip close together with its owner.
		registPlayerEventListener(EventType.UI_Hide, onUIHide);
	}
	
	protected override void dispose()
	{
		base.dispose();
	}
	
	private void onUIHide(object param)
	{
		if (_bindUIBase == null)
		{
			return;
		}
		
		// The event parameter is the id of the UI being hidden.
		int id = (int)param;
		if (_bindUIBase.id == id)
		{
			hide();
		}
	}
	
	protected override void onEnter()
	{
		base.onEnter();
		_model.transform.localScale = Vector3.one;
		_model.transform.localPosition = Vector3.zero;

		// A non-empty title takes precedence over _isTwoRow, and both row tools are hidden.
		if (!string.IsNullOrEmpty(_title))
		{
			_tipsTwoRowTool.hide();
			_tipsTool.hide();
			_tipsTitleTool.show(_sList, _target,  _isShowX1,_isDown, _title);
			return;
		}
		
		if (!_isTwoRow)
		{
			_tipsTool.show(_sList, _target, _isShowX1, _isDown);
			_tipsTwoRowTool.hide();
		}
		else
		{
			_tipsTool.hide();
			_tipsTwoRowTool.show(_sList, _target, _isShowX1, _isDown);
		}
		
		
	}

	public void showTips(UIBase uiBase, DIntData[] items, GameObject target, bool isShowX1 = true, bool isDown = false)
	{
		// Each pair's key and value go to createItem to build the item list.
		SList<ItemData> sList = new SList<ItemData>();
		for (int i = 0; i < items.Length; i++)
		{
			sList.add(hme.bag.createItem(items[i].key, items[i].value));
		}
		showTips(uiBase, sList, target, isShowX1, isDown);
	}
	
	public void showTwoRowTips(UIBase uiBase, DIntData[] items, GameObject target, bool isShowX1 = true, bool isDown = false){
		SList<ItemData> sList = new SList<ItemData>();
		for (int i = 0; i < items.Length; i++)
		{
			sList.add(hme.bag.createItem(items[i].key, items[i].value));
		}
		_isTwoRow = true;
		showTips(new ItemTipsParam()
		{
			_sList = sList,
			_bindUIBase = uiBase,
			_target = target,
			_isTwoRow = true,
			_isDown = isDown,
			_isShowX1 = isShowX1,
		});
		showTips(uiBase, sList, target, isShowX1, isDown);
	}

	public void showTips(ItemTipsParam param)
	{
		// The first request wins: while the tooltip is shown, new requests are dropped until it
		// hides.
		if (isShow)
		{
			return;
		}
		// _title is not set here; onExit resets it to empty, so this path uses a row tool.
		_sList = param._sList;
		_bindUIBase = param._bindUIBase;
		_target = param._target;
		_isShowX1 = param._isShowX1;
		_isDown = param._isDown;
		_isTwoRow = param._isTwoRow;
		show();
	}

	public void showTips(UILogicBase uiBase, SList<ItemData> sList, GameObject target, bool isShowX1 = true, bool isDown = false, string title = "")
	{
		if (isShow)
		{
			return;
		}
		_sList = sList;
		_bindUIBase = uiBase;
		_target = target;
		_isShowX1 = isShowX1;
		_isDown = isDown;
		// This overload always uses the one-row layout unless a title is given.
		_isTwoRow = false;
		_title = title;
		show();
	}
	
	protected override void onExit()
	{
		base.onExit();
		// Clearing the bound UI also stops onUIHide from reacting after the tooltip has closed.
		_sList = null;
		_bindUIBase = null;
		_target = null;
		_title = string.Empty;
	}
}
