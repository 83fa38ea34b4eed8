/*
 * Scroll container that lays out a pool of RectTransform grids along one axis, rowOrColumn per
 * line, and scrolls them by drag or tween. setDataList stores a count and a getter, then
 * onDataChanged runs init, ensureGrids (one grid per item here, so the pool grows), clamping and
 * refreshGridData, which assigns each grid a data index, lays out and notifies _dataAction.
 * Position changes pass through doSetScrollPos and onScrollPosChanged into layout, which places
 * grids by getLinePos and hides those without data. Pointer handlers remember the pressed grid and
 * whether a drag happened, choosing between up and cancel callbacks, and drags past an edge
 * rebound with DOTween when NeedBack is set. Subclasses override ensureGrids, computeDataIndex,
 * getLinePos and getContentLength.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ShineEngine
{
	/// <summary>
	/// 滚动容器组件(格子池+数据列表,拖动滚动)
	/// 格子不够显示全部数据时补空白格子,每条数据一个格子
	/// </summary>
	public class SScrollView:MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IBeginDragHandler,IDragHandler,IEndDragHandler
	{
		/// <summary>
		/// 是否横向滚动(否则纵向)
		/// </summary>
		public bool isHorizontal=false;

		/// <summary>
		/// 每行(纵向)或每列(横向)的格子数
		/// </summary>
		public int rowOrColumn=1;

		/// <summary>
		/// 横向间距
		/// </summary>
		public float horizontalSpace=0f;

		/// <summary>
		/// 纵向间距
		/// </summary>
		public float verticalSpace=0f;

		/// <summary>
		/// 格子组
		/// </summary>
		public RectTransform[] gridList=new RectTransform[0];

		/// <summary>
		/// 是否锁定滚动(拖动不滚)
		/// </summary>
		public bool lockScroll=false;

		/// <summary>
		/// 是否接收触摸
		/// </summary>
		public bool touchEnable=true;

		/// <summary>
		/// 拖出边界是否允许并在松开后回弹(否则拖动时直接限制在边界内)
		/// </summary>
		public bool NeedBack=true;

		/// <summary>
		/// 回弹时间(秒)
		/// </summary>
		private const float BackTime=0.2f;

		/// <summary>
		/// 数据数目
		/// </summary>
		protected int _dataCount=0;

		/// <summary>
		/// 取数据方法
		/// </summary>
		protected Func<int,object> _getData;

		/// <summary>
		/// 各格子的数据序号(-1为无数据)
		/// </summary>
		protected int[] _gridDataIndexes=new int[0];

		/// <summary>
		/// 滚动位置
		/// </summary>
		protected float _scrollPos=0f;

		/// <summary>
		/// 排布偏移(滚动方向上)
		/// </summary>
		protected float _offset=0f;

		/// <summary>
		/// 是否已初始化
		/// </summary>
		private bool _inited=false;

		/// <summary>
		/// Called with grid index and data index whenever refreshGridData gives a grid data, or
		/// onScrollPosChanged changes it to a non-negative index.
		/// </summary>
		private Action<int,int> _dataAction;

		/// <summary>
		/// Receives the new position after every doSetScrollPos, whether from a drag, a tween or a
		/// setter.
		/// </summary>
		private Action<float> _scrollPosChangeAction;

		/// <summary>
		/// Fires after a drag ends inside the bounds, after a rebound finishes, and after MoveTo
		/// completes.
		/// </summary>
		private Action _endAction;

		/// <summary>
		/// Receives position divided by scroll distance, 0 when nothing can scroll, plus the raw
		/// position.
		/// </summary>
		private Action<float,float> _progressChangeAction;

		/// <summary>
		/// Called once for each grid addGrids creates.
		/// </summary>
		private Action<int> _gridCreateAction;

		/// <summary>
		/// Can reject a grid during hit testing; the search then moves on to later grids.
		/// </summary>
		private Func<int,PointerEventData,bool> _checkGridTouchAction;

		/// <summary>
		/// The grid-only callbacks below fire only when a grid was hit.
		/// </summary>
		private Action<int> _gridTouchDownAction;

		private Action<int> _gridTouchUpAction;

		private Action<int> _gridTouchCancelAction;

		/// <summary>
		/// These three receive -1 when the press hit no grid.
		/// </summary>
		private Action<int,PointerEventData> _touchDownAction;

		private Action<int,PointerEventData> _touchUpAction;

		private Action<int,PointerEventData> _touchCancelAction;

		/// <summary>
		/// Gets every drag event, even while lockScroll holds the position.
		/// </summary>
		private Action<PointerEventData> _dragAction;

		/// <summary>
		/// 按下的格子(-1为无)
		/// </summary>
		private int _touchGridIndex=-1;

		/// <summary>
		/// 本次按下是否拖动过
		/// </summary>
		private bool _dragged=false;

		/// <summary>
		/// 移动缓动
		/// </summary>
		private Tween _moveTween;

		/// <summary>
		/// 初始化(记录格子组)
		/// </summary>
		public virtual void init()
		{
			// Runs once; later calls return at once.
			if(_inited)
				return;

			_inited=true;

			if(gridList==null)
				gridList=new RectTransform[0];

			//空白占位(缺美术资源)的滚动组件没有格子:补上预制里总有的第一个格子(无数据,隐藏)
			if(gridList.Length==0)
			{
				// The blank grid stays hidden and without data, and becomes the parent and size
				// reference for grids added later.
				RectTransform grid=(RectTransform)UIElementComponent.createBlank("g0",transform).transform;
				grid.gameObject.SetActive(false);
				gridList=new RectTransform[]{grid};
			}

			// Every grid starts at -1, meaning no data, until refreshGridData assigns indexes.
			_gridDataIndexes=new int[gridList.Length];

			for(int i=0;i<_gridDataIndexes.Length;++i)
			{
				_gridDataIndexes[i]=-1;
			}
		}

		/// <summary>
		/// 滚动位置
		/// </summary>
		public float getScrollPosion
		{
			get {return _scrollPos;}
		}

		/// <summary>
		/// 设置新建格子时的回调(参数为格子序号)
		/// </summary>
		public void setGridCreateAction(Action<int> action)
		{
			_gridCreateAction=action;
		}

		/// <summary>
		/// 设置格子数据回调(格子序号,数据序号)
		/// </summary>
		public void setDataAction(Action<int,int> action)
		{
			_dataAction=action;
		}

		/// <summary>
		/// 设置滚动位置变化回调
		/// </summary>
		public void setScrollPosChangeAction(Action<float> action)
		{
			_scrollPosChangeAction=action;
		}

		/// <summary>
		/// 设置滚动结束回调(拖动松开或移动完成)
		/// </summary>
		public void setEndAction(Action action)
		{
			_endAction=action;
		}

		/// <summary>
		/// 设置滚动进度变化回调(进度,滚动位置)
		/// </summary>
		public void setProgressChangeAction(Action<float,float> action)
		{
			_progressChangeAction=action;
		}

		/// <summary>
		/// 设置检查格子接收touch方法
		/// </summary>
		public void setCheckGridTouchAction(Func<int,PointerEventData,bool> action)
		{
			_checkGridTouchAction=action;
		}

		/// <summary>
		/// 设置格子按下回调
		/// </summary>
		public void setGridTouchDownAction(Action<int> action)
		{
			_gridTouchDownAction=action;
		}

		/// <summary>
		/// 设置格子抬起(点击)回调
		/// </summary>
		public void setGridTouchUpAction(Action<int> action)
		{
			_gridTouchUpAction=action;
		}

		/// <summary>
		/// 设置格子取消(拖动后抬起)回调
		/// </summary>
		public void setGridTouchCancelAction(Action<int> action)
		{
			_gridTouchCancelAction=action;
		}

		/// <summary>
		/// 设置按下回调(按下的格子序号,事件)
		/// </summary>
		public void setTouchDownAction(Action<int,PointerEventData> action)
		{
			_touchDownAction=action;
		}

		/// <summary>
		/// 设置抬起回调(按下的格子序号,事件)
		/// </summary>
		public void setTouchUpAction(Action<int,PointerEventData> action)
		{
			_touchUpAction=action;
		}

		/// <summary>
		/// 设置取消回调(按下的格子序号,事件)
		/// </summary>
		public void setTouchCancelAction(Action<int,PointerEventData> action)
		{
			_touchCancelAction=action;
		}

		/// <summary>
		/// 设置拖动回调
		/// </summary>
		public void setDragAction(Action<PointerEventData> action)
		{
			_dragAction=action;
		}

		/// <summary>
		/// 设置数据列表
		/// </summary>
		public void setDataList<T>(SList<T> list)
		{
			// The count is a snapshot while the getter reads the list live, so a resized list
			// needs setDataList again.
			_dataCount=list.size();
			_getData=i=>list.get(i);
			onDataChanged();
		}

		/// <summary>
		/// 清空数据
		/// </summary>
		public void clearDataCache()
		{
			_dataCount=0;
			_getData=null;
			onDataChanged();
		}

		/// <summary>
		/// 数据变化
		/// </summary>
		protected virtual void onDataChanged()
		{
			// Grids must exist before clamping uses the new content length and before indexes are
			// assigned.
			init();
			ensureGrids();
			_scrollPos=clampPos(_scrollPos);
			refreshGridData();
		}

		/// <summary>
		/// 保证格子够用(每条数据一个格子)
		/// </summary>
		protected virtual void ensureGrids()
		{
			// 5 items with 3 grids adds 2 blanks; the pool never shrinks.
			if(gridList.Length<_dataCount)
				addGrids(_dataCount-gridList.Length);
		}

		/// <summary>
		/// 补num个空白格子(尺寸同第一个格子)
		/// </summary>
		protected void addGrids(int num)
		{
			int old=gridList.Length;
			// New grids go under the first grid's parent with its size; with no grids they go
			// under this object at zero size.
			Transform content=old>0 ? gridList[0].parent : transform;
			Vector2 size=old>0 ? gridList[0].sizeDelta : Vector2.zero;

			RectTransform[] grids=new RectTransform[old+num];
			int[] indexes=new int[old+num];

			for(int i=0;i<old;++i)
			{
				grids[i]=gridList[i];
				indexes[i]=_gridDataIndexes[i];
			}

			for(int i=old;i<grids.Length;++i)
			{
				// Names follow the index, so grids 3 and 4 become "g3" and "g4".
				RectTransform grid=(RectTransform)UIElementComponent.createBlank("g"+i,content).transform;
				grid.sizeDelta=size;
				grids[i]=grid;
				indexes[i]=-1;
			}

			gridList=grids;
			_gridDataIndexes=indexes;

			// Runs after both arrays are swapped in, so callbacks can reach the new grids by
			// index.
			if(_gridCreateAction!=null)
			{
				for(int i=old;i<grids.Length;++i)
				{
					_gridCreateAction(i);
				}
			}
		}

		/// <summary>
		/// 格子对应的数据序号(-1为无)
		/// </summary>
		protected virtual int computeDataIndex(int gridIndex)
		{
			// Base mapping is one to one: grid i shows item i.
			return gridIndex<_dataCount ? gridIndex : -1;
		}

		/// <summary>
		/// 刷新全部格子数据(每个有数据的格子回调一次)
		/// </summary>
		public void refreshGridData()
		{
			for(int i=0;i<gridList.Length;++i)
			{
				// All indexes are set before layout so positions and visibility change together.
				_gridDataIndexes[i]=computeDataIndex(i);
			}

			layout();

			for(int i=0;i<gridList.Length;++i)
			{
				int dataIndex=_gridDataIndexes[i];

				// Every grid with data is notified, changed or not, unlike onScrollPosChanged.
				if(dataIndex>=0 && _dataAction!=null)
					_dataAction(i,dataIndex);
			}
		}

		/// <summary>
		/// 回到初始位置并刷新全部格子
		/// </summary>
		public void resetGridData()
		{
			// Set directly, so no position or progress callbacks fire.
			_scrollPos=0f;
			refreshGridData();
		}

		/// <summary>
		/// 回到初始位置
		/// </summary>
		public void resetToInitPos()
		{
			KillBackTween();
			setScrollPosion(0f);
		}

		/// <summary>
		/// 格子的数据序号(-1为无数据)
		/// </summary>
		public int getGridDataIndex(int index)
		{
			if(index<0 || index>=_gridDataIndexes.Length)
				return -1;

			return _gridDataIndexes[index];
		}

		/// <summary>
		/// 格子的数据(无数据为null)
		/// </summary>
		public object getGridData(int index)
		{
			int dataIndex=getGridDataIndex(index);

			if(dataIndex<0 || _getData==null)
				return null;

			return _getData(dataIndex);
		}

		/// <summary>
		/// 格子宽
		/// </summary>
		public float getGridWidth()
		{
			return gridList.Length>0 ? gridList[0].sizeDelta.x : 0f;
		}

		/// <summary>
		/// 格子高
		/// </summary>
		public float getGridHeight()
		{
			return gridList.Length>0 ? gridList[0].sizeDelta.y : 0f;
		}

		/// <summary>
		/// 格子宽加横向间距
		/// </summary>
		public float getGridCoverWidth()
		{
			return getGridWidth()+horizontalSpace;
		}

		/// <summary>
		/// 格子高加纵向间距
		/// </summary>
		public float getGridCoverHeight()
		{
			return getGridHeight()+verticalSpace;
		}

		/// <summary>
		/// 每行(纵向)或每列(横向)的格子数
		/// </summary>
		public int getRowOrColumn()
		{
			return rowOrColumn;
		}

		/// <summary>
		/// 横向间距
		/// </summary>
		public float getHorizontalSpace()
		{
			return horizontalSpace;
		}

		/// <summary>
		/// 设置横向间距
		/// </summary>
		public void setHorizontalSpace(float value)
		{
			horizontalSpace=value;
			layout();
		}

		/// <summary>
		/// 纵向间距
		/// </summary>
		public float getVerticalSpace()
		{
			return verticalSpace;
		}

		/// <summary>
		/// 可视区宽
		/// </summary>
		public float getWidth()
		{
			return ((RectTransform)transform).sizeDelta.x;
		}

		/// <summary>
		/// 可视区高
		/// </summary>
		protected float getHeight()
		{
			return ((RectTransform)transform).sizeDelta.y;
		}

		/// <summary>
		/// 一行(纵向)或一列(横向)在滚动方向上占的长度
		/// </summary>
		protected float getLineCover()
		{
			return isHorizontal ? getGridCoverWidth() : getGridCoverHeight();
		}

		/// <summary>
		/// 数据所在行(列)的起始位置
		/// </summary>
		protected virtual float getLinePos(int dataIndex)
		{
			return (dataIndex/Math.Max(rowOrColumn,1))*getLineCover();
		}

		/// <summary>
		/// 全部数据在滚动方向上的长度
		/// </summary>
		protected virtual float getContentLength()
		{
			if(_dataCount<=0)
				return 0f;

			// Ceiling division: 7 items at 3 per line gives 3 lines; the spacing after the last
			// line is taken off.
			int lines=(_dataCount+Math.Max(rowOrColumn,1)-1)/Math.Max(rowOrColumn,1);
			float space=isHorizontal ? horizontalSpace : verticalSpace;

			return lines*getLineCover()-space;
		}

		/// <summary>
		/// 可滚动的最大距离
		/// </summary>
		public float getScrollDistance()
		{
			float view=isHorizontal ? getWidth() : getHeight();

			// Never negative: content shorter than the view cannot scroll.
			return Math.Max(0f,getContentLength()-view);
		}

		/// <summary>
		/// 限制滚动位置在[0,可滚动距离]内
		/// </summary>
		protected float clampPos(float pos)
		{
			float max=getScrollDistance();

			if(pos>max)
				pos=max;

			if(pos<0f)
				pos=0f;

			return pos;
		}

		/// <summary>
		/// 设置滚动位置(位置不变时不回调)
		/// </summary>
		public void setScrollPosion(float pos)
		{
			pos=clampPos(pos);

			// Equal positions are skipped, so clamping at an edge produces no callbacks.
			if(pos!=_scrollPos)
				doSetScrollPos(pos,true);
		}

		/// <summary>
		/// 设置滚动进度,needCallback决定是否发出进度事件(横向时progress传x的位置)
		/// </summary>
		public void setScrollProgress(float progress=0f,bool needCallback=false)
		{
			// Horizontal progress is treated as a position, vertical as a fraction; either is
			// clamped and applied even if unchanged.
			float pos=isHorizontal ? progress : progress*getScrollDistance();

			doSetScrollPos(clampPos(pos),needCallback);
		}

		/// <summary>
		/// 设置排布偏移(滚动方向上)
		/// </summary>
		public void SetOffset(float offset)
		{
			// Shifts every grid along the scroll axis without changing the scroll range.
			_offset=offset;
			layout();
		}

		private void doSetScrollPos(float pos,bool needProgress)
		{
			_scrollPos=pos;

			onScrollPosChanged();

			if(_scrollPosChangeAction!=null)
				_scrollPosChangeAction(_scrollPos);

			if(needProgress && _progressChangeAction!=null)
			{
				float distance=getScrollDistance();
				// While dragged past an edge with NeedBack, this value can leave the 0 to 1 range.
				_progressChangeAction(distance>0f ? _scrollPos/distance : 0f,_scrollPos);
			}
		}

		/// <summary>
		/// 滚动位置变化(格子数据有变的回调数据,再排布)
		/// </summary>
		protected virtual void onScrollPosChanged()
		{
			for(int i=0;i<gridList.Length;++i)
			{
				int dataIndex=computeDataIndex(i);

				// Only grids whose item changed are notified, but all are laid out again.
				if(dataIndex!=_gridDataIndexes[i])
				{
					_gridDataIndexes[i]=dataIndex;

					if(dataIndex>=0 && _dataAction!=null)
						_dataAction(i,dataIndex);
				}
			}

			layout();
		}

		/// <summary>
		/// 按数据序号排布格子,无数据的格子隐藏
		/// </summary>
		protected void layout()
		{
			int line=Math.Max(rowOrColumn,1);

			for(int i=0;i<gridList.Length;++i)
			{
				int dataIndex=_gridDataIndexes[i];
				RectTransform grid=gridList[i];

				if(dataIndex<0)
				{
					// getGridIndexByTouch skips these grids as well, through the same -1 index.
					grid.gameObject.SetActive(false);
					continue;
				}

				grid.gameObject.SetActive(true);

				// Vertical, 2 per line, grid cover 110 by 60, position 30: item 3 has line start
				// 60 and column 1, so it sits at (110,-30); y is negated so lines run downward.
				float along=getLinePos(dataIndex)-_scrollPos+_offset;
				int cross=dataIndex%line;

				if(isHorizontal)
					grid.anchoredPosition=new Vector2(along,-cross*getGridCoverHeight());
				else
					grid.anchoredPosition=new Vector2(cross*getGridCoverWidth(),-along);
			}
		}

		/// <summary>
		/// 移动到数据序号所在位置
		/// </summary>
		public Tween MoveTo(int dataIndex,float duration)
		{
			KillBackTween();

			// The target is the item's line start, clamped, so items near the end stop at the
			// scroll limit.
			float target=clampPos(getLinePos(dataIndex));

			// The tween drives setScrollPosion each step, so clamping and position callbacks apply
			// throughout; _endAction fires only on completion, not when the tween is killed.
			_moveTween=DOTween.To(()=>_scrollPos,setScrollPosion,target,duration).OnComplete(()=>
			{
				_moveTween=null;

				if(_endAction!=null)
					_endAction();
			});

			return _moveTween;
		}

		/// <summary>
		/// 停止当前的回弹或移动缓动
		/// </summary>
		public void KillBackTween()
		{
			if(_moveTween!=null)
			{
				_moveTween.Kill();
				_moveTween=null;
			}
		}

		/// <summary>
		/// 触点所在的格子(无为-1)
		/// </summary>
		protected int getGridIndexByTouch(PointerEventData eventData)
		{
			// Screen points are tested with the UI camera, and the first grid in order that
			// contains the point and passes the optional check wins.
			Camera camera=UIControl.getUICameraComponent();

			for(int i=0;i<gridList.Length;++i)
			{
				if(_gridDataIndexes[i]<0)
					continue;

				if(!RectTransformUtility.RectangleContainsScreenPoint(gridList[i],eventData.position,camera))
					continue;

				if(_checkGridTouchAction!=null && !_checkGridTouchAction(i,eventData))
					continue;

				return i;
			}

			return -1;
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			// With touch disabled every handler returns early and press and drag state stay as
			// they were.
			if(!touchEnable)
				return;

			// Each press starts undragged; OnBeginDrag sets the flag, which decides between up and
			// cancel on release.
			_dragged=false;
			_touchGridIndex=getGridIndexByTouch(eventData);

			if(_touchDownAction!=null)
				_touchDownAction(_touchGridIndex,eventData);

			if(_touchGridIndex>=0 && _gridTouchDownAction!=null)
				_gridTouchDownAction(_touchGridIndex);
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			if(!touchEnable)
				return;

			int index=_touchGridIndex;
			_touchGridIndex=-1;

			if(_dragged)
			{
				if(_touchCancelAction!=null)
					_touchCancelAction(index,eventData);

				if(index>=0 && _gridTouchCancelAction!=null)
					_gridTouchCancelAction(index);
			}
			else
			{
				if(_touchUpAction!=null)
					_touchUpAction(index,eventData);

				if(index>=0 && _gridTouchUpAction!=null)
					_gridTouchUpAction(index);
			}
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			if(!touchEnable)
				return;

			_dragged=true;
			// Stops a running rebound or MoveTo so the finger takes over from the current
			// position.
			KillBackTween();
		}

		public void OnDrag(PointerEventData eventData)
		{
			if(!touchEnable)
				return;

			if(_dragAction!=null)
				_dragAction(eventData);

			if(lockScroll)
				return;

			// Horizontal drags subtract delta.x so content follows the finger; vertical drags add
			// delta.y because screen y rises while layout negates content y.
			float pos=_scrollPos+(isHorizontal ? -eventData.delta.x : eventData.delta.y);

			// With NeedBack the position may pass the edges until OnEndDrag pulls it back;
			// otherwise it is clamped at each step.
			doSetScrollPos(NeedBack ? pos : clampPos(pos),true);
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			if(!touchEnable)
				return;

			float target=clampPos(_scrollPos);

			//拖出边界的回弹
			if(target!=_scrollPos)
			{
				// Rebounds over BackTime, 0.2 seconds, and reports the end only when that
				// finishes.
				KillBackTween();

				_moveTween=DOTween.To(()=>_scrollPos,setScrollPosion,target,BackTime).OnComplete(()=>
				{
					_moveTween=null;

					if(_endAction!=null)
						_endAction();
				});

				return;
			}

			// Inside the bounds the end is reported at once.
			if(_endAction!=null)
				_endAction();
		}

		void OnDestroy()
		{
			// Killing the tween keeps its setter from running on a destroyed component.
			KillBackTween();
		}
	}
}
