using System;
using UnityEngine;
using UnityEngine.UI;

namespace ShineEngine
{
	/// <summary>
	/// UI对象(包装一个GameObject)
	/// </summary>
	public class UIObject
	{
		/// <summary>
		/// 长按首次触发时间(毫秒)
		/// </summary>
		private const int LongPressDelay=500;

		/// <summary>
		/// 长按重复触发间隔(毫秒)
		/// </summary>
		private const int LongPressInterval=100;

		/// <summary>
		/// 名字
		/// </summary>
		public string name;

		/// <summary>
		/// 类型
		/// </summary>
		protected UIObjectType _type=UIObjectType.Object;

		/// <summary>
		/// 显示对象
		/// </summary>
		protected GameObject _gameObject;

		/// <summary>
		/// 变换
		/// </summary>
		protected RectTransform _transform;

		/// <summary>
		/// 父对象
		/// </summary>
		protected UIObject _parent;

		/// <summary>
		/// 子对象组
		/// </summary>
		protected SList<UIObject> _children=new SList<UIObject>();

		/// <summary>
		/// 是否是容器格子
		/// </summary>
		protected bool _isGrid=false;

		/// <summary>
		/// 点击回调
		/// </summary>
		private Action _click;

		/// <summary>
		/// 格子点击回调(参数为所在格子序号)
		/// </summary>
		private Action<int> _gridClick;

		/// <summary>
		/// 长按回调
		/// </summary>
		private Action _longPress;

		/// <summary>
		/// 点击组件
		/// </summary>
		private PointerBehaviour _pointer;

		/// <summary>
		/// 拖拽组件
		/// </summary>
		private DragBehaviour _drag;

		/// <summary>
		/// 长按计时序号
		/// </summary>
		private int _longPressTimeOut=-1;

		/// <summary>
		/// 长按重复序号
		/// </summary>
		private int _longPressInterval=-1;

		/// <summary>
		/// 本次按下是否已触发长按
		/// </summary>
		private bool _longPressed=false;

		/// <summary>
		/// 显示对象
		/// </summary>
		public GameObject gameObject
		{
			get {return _gameObject;}
		}

		/// <summary>
		/// 变换
		/// </summary>
		public RectTransform transform
		{
			get {return _transform;}
		}

		/// <summary>
		/// 子对象组
		/// </summary>
		internal SList<UIObject> children
		{
			get {return _children;}
		}

		/// <summary>
		/// 初始化(绑定显示对象)
		/// </summary>
		public virtual void init(GameObject obj)
		{
			_gameObject=obj;
			_transform=obj.transform as RectTransform;
		}

		/// <summary>
		/// 取显示对象上的组件(空白占位对象上缺少时补上)
		/// </summary>
		protected T getComponent<T>() where T:Component
		{
			return UIElementComponent.getOrBlankComponent<T>(_gameObject);
		}

		/// <summary>
		/// 注册子对象
		/// </summary>
		public void registChild(UIObject child)
		{
			child.setParent(this);
			_children.add(child);
		}

		/// <summary>
		/// 设置父对象
		/// </summary>
		public void setParent(UIObject parent)
		{
			_parent=parent;
		}

		/// <summary>
		/// 父对象
		/// </summary>
		public UIObject parent
		{
			get {return _parent;}
		}

		/// <summary>
		/// 显示对象上的文本组件
		/// </summary>
		public Text text
		{
			get {return getComponent<Text>();}
		}

		/// <summary>
		/// 设置拖动对象(obj为gridIndex号格子里可拖出的对象,保证它有拖拽组件)
		/// </summary>
		public virtual void setDragObject(UIObject obj,int gridIndex)
		{
			obj.getDrag();
		}

		/// <summary>
		/// 取显示对象上的组件
		/// </summary>
		public T GetComponent<T>()
		{
			return _gameObject.GetComponent<T>();
		}

		/// <summary>
		/// 设置是否是容器格子
		/// </summary>
		public void setIsGrid(bool value)
		{
			_isGrid=value;
		}

		/// <summary>
		/// 设置显示
		/// </summary>
		public void setActive(bool value)
		{
			_gameObject.SetActive(value);
		}

		/// <summary>
		/// 点击回调
		/// </summary>
		public Action click
		{
			get {return _click;}
			set
			{
				_click=value;

				if(value!=null)
					listenClick();
			}
		}

		/// <summary>
		/// 格子点击回调(参数为所在格子序号)
		/// </summary>
		public Action<int> gridClick
		{
			get {return _gridClick;}
			set
			{
				_gridClick=value;

				if(value!=null)
					listenClick();
			}
		}

		/// <summary>
		/// 长按回调(按住后重复触发)
		/// </summary>
		public Action longPress
		{
			get {return _longPress;}
			set
			{
				_longPress=value;

				if(value!=null)
					getPointer();
			}
		}

		/// <summary>
		/// 开始接收点击(子类按自己的组件接收)
		/// </summary>
		protected virtual void listenClick()
		{
			getPointer();
		}

		/// <summary>
		/// 获取点击组件(没有就添加)
		/// </summary>
		public PointerBehaviour getPointer()
		{
			if(_pointer==null)
			{
				_pointer=_gameObject.GetComponent<PointerBehaviour>();

				if(_pointer==null)
					_pointer=_gameObject.AddComponent<PointerBehaviour>();

				_pointer.owner=this;
			}

			return _pointer;
		}

		/// <summary>
		/// 获取拖拽组件(没有就添加)
		/// </summary>
		public DragBehaviour getDrag()
		{
			if(_drag==null)
			{
				_drag=_gameObject.GetComponent<DragBehaviour>();

				if(_drag==null)
					_drag=_gameObject.AddComponent<DragBehaviour>();

				_drag.owner=this;
			}

			return _drag;
		}

		/// <summary>
		/// 点击组件的点击(由PointerBehaviour调用)
		/// </summary>
		internal virtual void onPointerClick()
		{
			doClick();
		}

		/// <summary>
		/// 点击组件的按下(由PointerBehaviour调用)
		/// </summary>
		internal void onPointerDown()
		{
			_longPressed=false;

			if(_longPress==null)
				return;

			stopLongPress();

			_longPressTimeOut=TimeDriver.instance.setTimeOut(onLongPressStart,LongPressDelay);
		}

		/// <summary>
		/// 点击组件的抬起(由PointerBehaviour调用)
		/// </summary>
		internal void onPointerUp()
		{
			stopLongPress();
		}

		private void onLongPressStart()
		{
			_longPressTimeOut=-1;
			_longPressed=true;

			if(_longPress!=null)
				_longPress();

			_longPressInterval=TimeDriver.instance.setInterval(onLongPressRepeat,LongPressInterval);
		}

		private void onLongPressRepeat(int delay)
		{
			if(_longPress!=null)
				_longPress();
		}

		private void stopLongPress()
		{
			if(_longPressTimeOut!=-1)
			{
				TimeDriver.instance.clearTimeOut(_longPressTimeOut);
				_longPressTimeOut=-1;
			}

			if(_longPressInterval!=-1)
			{
				TimeDriver.instance.clearInterval(_longPressInterval);
				_longPressInterval=-1;
			}
		}

		/// <summary>
		/// 执行点击(长按触发过的这次抬起不算点击)
		/// </summary>
		protected void doClick()
		{
			if(_longPressed)
			{
				_longPressed=false;
				return;
			}

			if(_click!=null)
				_click();

			if(_gridClick!=null)
				_gridClick(findGridIndex());
		}

		/// <summary>
		/// 找所在格子的序号(不在格子中为-1)
		/// </summary>
		internal int findGridIndex()
		{
			UIObject obj=this;

			while(obj!=null)
			{
				if(obj._isGrid && obj._parent!=null)
					return obj._parent.getGridIndexOf(obj);

				obj=obj._parent;
			}

			return -1;
		}

		/// <summary>
		/// 格子在本容器中的序号(非容器为-1)
		/// </summary>
		protected virtual int getGridIndexOf(UIObject grid)
		{
			return -1;
		}

		/// <summary>
		/// 析构(解除绑定,不销毁显示对象:对象仍可取到,直到引擎在帧末销毁它)
		/// </summary>
		public virtual void doDispose()
		{
			stopLongPress();

			UIObject[] values=_children.getValues();

			for(int i=0,len=_children.size();i<len;++i)
			{
				values[i].doDispose();
			}

			_children.clear();

			if(_pointer!=null)
			{
				_pointer.owner=null;
				_pointer=null;
			}

			if(_drag!=null)
			{
				_drag.owner=null;
				_drag=null;
			}

			_click=null;
			_gridClick=null;
			_longPress=null;
			_parent=null;
		}
	}
}
