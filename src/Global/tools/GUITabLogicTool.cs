/*
 * Selects one tab among sibling toggles and the UI logics paired with them by index. init adds one
 * slot per child, and addLogic appends logics; when toggles run short, it looks up children named
 * tab plus an index. A click reaches setTabAndOn through the toggle's listener and onToggleOn. The
 * _setting flag spans each setTabAndOn call, so the toggle changes it makes and any selection from
 * its callback are dropped. dispose detaches the listeners and the group and empties every list,
 * so init can run again.
 */
using System;
using ShineEngine;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 页签逻辑工具:页签根节点下的子开关为各页签(按子节点顺序编号),每个页签对应一个UI逻辑(按addLogic的顺序)。
/// 选中一个页签时打开它的开关并显示它的逻辑,其余逻辑隐藏,再回调页签点击方法。点击开关即选中该页签
/// </summary>
public class GUITabLogicTool
{
	/// <summary>
	/// 页签根节点
	/// </summary>
	private UIObject _root;

	/// <summary>
	/// 页签选中回调(参数为页签序号)
	/// </summary>
	private Action<int> _clickFunc;

	/// <summary>
	/// 点击页签时,给页签逻辑的显示参数
	/// </summary>
	private Func<int,object[]> _argsFunc;

	/// <summary>
	/// 页签开关组(序号为页签序号,子节点上没有开关的为null)
	/// </summary>
	private SList<Toggle> _toggles=new SList<Toggle>();

	/// <summary>
	/// 开关的值变化监听(与_toggles一一对应)
	/// </summary>
	private SList<UnityAction<bool>> _listeners=new SList<UnityAction<bool>>();

	/// <summary>
	/// 各页签的逻辑(序号为页签序号,可为null)
	/// </summary>
	private SList<UILogicBase> _logics=new SList<UILogicBase>();

	/// <summary>
	/// 开关所在的开关组(isToggleGroup时加上)
	/// </summary>
	private ToggleGroup _group;

	/// <summary>
	/// 当前(最后一次选中的)页签,-1为还没选过
	/// </summary>
	private int _tab=-1;

	/// <summary>
	/// 是否正在设置页签(其间的开关变化与重入的设置都不处理)
	/// </summary>
	private bool _setting=false;

	/// <summary>
	/// 初始化。tabRoot:页签根节点;clickFunc:页签选中回调;argsFunc:点击页签时给逻辑的显示参数;
	/// isToggleGroup:页签开关是否加入同一开关组(组内总有一个打开,点击已打开的不会关掉它);
	/// num:页签数(-1为根节点下全部子节点)
	/// </summary>
	public void init(UIObject tabRoot,Action<int> clickFunc=null,Func<int,object[]> argsFunc=null,bool isToggleGroup=false,int num=-1)
	{
		_root=tabRoot;
		_clickFunc=clickFunc;
		_argsFunc=argsFunc;

		if(_root==null || _root.transform==null)
			return;

		Transform trans=_root.transform;

		int len=trans.childCount;

		// A negative num, or one at or past childCount, keeps every child; 5 children with num 3
		// give tabs 0 to 2.
		if(num>=0 && num<len)
			len=num;

		if(isToggleGroup)
		{
			_group=_root.gameObject.GetComponent<ToggleGroup>();

			if(_group==null)
				_group=_root.gameObject.AddComponent<ToggleGroup>();

			_group.allowSwitchOff=false;
		}

		for(int i=0;i<len;++i)
		{
			// Children without a Toggle still take a null slot, so slot numbers match child order.
			addToggle(trans.GetChild(i).GetComponent<Toggle>());
		}

		fillBlankToggles();
	}

	/// <summary>
	/// 添加页签开关(序号为已有开关数,可为null)
	/// </summary>
	private void addToggle(Toggle toggle)
	{
		UnityAction<bool> listener=null;

		if(toggle!=null)
		{
			// The slot number is read before add, so each listener reports its own tab.
			int index=_toggles.size();

			listener=value=>
			{
				if(value)
					onToggleOn(index);
			};

			if(_group!=null)
				toggle.group=_group;

			toggle.onValueChanged.AddListener(listener);
		}

		_toggles.add(toggle);
		_listeners.add(listener);
	}

	/// <summary>
	/// 页签开关比页签逻辑少时(缺美术资源的空白占位下没有页签开关),按名(tab加序号)补上各页签的开关:空白占位按名给出子对象与组件
	/// </summary>
	private void fillBlankToggles()
	{
		if(_root==null || _root.transform==null)
			return;

		// With 2 toggles and 4 logics this looks for tab2, then tab3, and stops at the first
		// missing child.
		while(_toggles.size()<_logics.size())
		{
			Transform trans=_root.transform.Find("tab"+_toggles.size());

			if(trans==null)
				return;

			addToggle(trans.GetComponent<Toggle>());
		}
	}

	/// <summary>
	/// 添加页签逻辑(按添加顺序对应页签序号)
	/// </summary>
	public void addLogic(UILogicBase logic)
	{
		_logics.add(logic);
		fillBlankToggles();
	}

	/// <summary>
	/// 当前(最后一次选中的)页签,-1为还没选过
	/// </summary>
	public int getTab()
	{
		return _tab;
	}

	/// <summary>
	/// 选中页签:打开该页签的开关并关掉其余开关,显示该页签的逻辑(args为显示参数,逻辑已显示时按新参数重新进入)并隐藏其余逻辑,再回调页签选中方法。
	/// 回调里再设置页签的不处理
	/// </summary>
	public void setTabAndOn(int index,object[] args=null)
	{
		if(_setting)
			return;

		_setting=true;

		_tab=index;

		for(int i=0,len=_toggles.size();i<len;++i)
		{
			Toggle toggle=_toggles.get(i);

			if(toggle!=null && i!=index)
				toggle.isOn=false;
		}

		// An out-of-range index such as -1 turns no toggle on and shows no logic, yet still
		// reaches the callback.
		if(index>=0 && index<_toggles.size())
		{
			Toggle toggle=_toggles.get(index);

			if(toggle!=null)
				toggle.isOn=true;
		}

		for(int i=0,len=_logics.size();i<len;++i)
		{
			UILogicBase logic=_logics.get(i);

			if(logic!=null && i!=index && logic.isShow)
				logic.hide();
		}

		if(index>=0 && index<_logics.size())
		{
			UILogicBase logic=_logics.get(index);

			if(logic!=null)
			{
				// A hidden logic is shown even with null args; a shown one is refreshed only for
				// non-null args.
				if(!logic.isShow)
				{
					logic.show(args);
				}
				else if(args!=null)
				{
					logic.showOrRefresh(args);
				}
			}
		}

		try
		{
			if(_clickFunc!=null)
				_clickFunc(index);
		}
		finally
		{
			// Cleared in finally so that a throwing callback does not leave every later selection
			// ignored.
			_setting=false;
		}
	}

	/// <summary>
	/// 选中默认页签:显示参数里第二个为页签序号时选中它,否则选中最后一次选中的页签(还没选过为第一个),args作为逻辑的显示参数
	/// </summary>
	public void setTabAndOnDefault(object[] args)
	{
		int index=_tab;

		// Only a boxed int counts; a long or a string in args[1] falls back to the last tab.
		if(args!=null && args.Length>1 && args[1] is int)
		{
			index=(int)args[1];
		}

		if(index<0)
			index=0;

		setTabAndOn(index,args);
	}

	/// <summary>
	/// 清掉记住的页签(下次默认选中第一个)
	/// </summary>
	public void RestCacheTab()
	{
		_tab=-1;
	}

	/// <summary>
	/// 隐藏全部页签逻辑(记住的页签保留)
	/// </summary>
	public void hide()
	{
		for(int i=0,len=_logics.size();i<len;++i)
		{
			UILogicBase logic=_logics.get(i);

			if(logic!=null && logic.isShow)
				logic.hide();
		}
	}

	/// <summary>
	/// 析构:去掉开关监听与开关组,清空页签与逻辑(之后可重新init)
	/// </summary>
	public void dispose()
	{
		for(int i=0,len=_toggles.size();i<len;++i)
		{
			Toggle toggle=_toggles.get(i);

			if(toggle==null)
				continue;

			UnityAction<bool> listener=_listeners.get(i);

			// RemoveListener needs the same delegate instance, which is why each listener is
			// stored.
			if(listener!=null)
				toggle.onValueChanged.RemoveListener(listener);

			if(_group!=null && toggle.group==_group)
				toggle.group=null;
		}

		_toggles.clear();
		_listeners.clear();
		_logics.clear();
		_group=null;
		_root=null;
		_clickFunc=null;
		_argsFunc=null;
		_setting=false;
	}

	/// <summary>
	/// 开关被打开(点击)
	/// </summary>
	private void onToggleOn(int index)
	{
		if(_setting)
			return;

		// The display args come from _argsFunc for the clicked tab, or are null when it is unset.
		setTabAndOn(index,_argsFunc!=null ? _argsFunc(index) : null);
	}
}
