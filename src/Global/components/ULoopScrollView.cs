/*
 * Shows a vertical list of _count items but creates cells only for items in view. refreshCells
 * recycles cells that leave the visible range into _pool and binds pooled or newly instantiated
 * cells to items entering it. Item heights come from the size callback, or else from _sizes, where
 * a cell's measured height replaces outElementSize once the cell is bound. InitWithData must run
 * first, to take the template and set top anchoring. After that, LateUpdate steps any SrollToCell
 * animation and relays out whenever the content position changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 竖直循环列表: 只为看得见的数据建格子, 滚出视口的格子回收后给别的数据用。
/// content下的第一个子节点是格子模板; 格子自上而下排列, 每格的高先按outElementSize估, 格子显示过后按它节点的实际高记下
/// </summary>
public class ULoopScrollView:ScrollRect
{
	/// <summary>
	/// 还没量过的格子的估计高度
	/// </summary>
	public float outElementSize=100f;
	
	/// <summary>
	/// 数据条数
	/// </summary>
	private int _count;
	
	/// <summary>
	/// 各条数据的格子高度(量过的为实际高, 没量过的为-1)
	/// </summary>
	private List<float> _sizes=new List<float>();
	
	/// <summary>
	/// 建格子
	/// </summary>
	private Func<ULoopCellBase> _createFunc;
	
	/// <summary>
	/// 按数据序号给出格子高度(为空时按格子节点的实际高)
	/// </summary>
	private Func<int,float> _sizeFunc;
	
	/// <summary>
	/// 格子模板
	/// </summary>
	private GameObject _template;
	
	/// <summary>
	/// 显示中的格子(数据序号到格子)
	/// </summary>
	private Dictionary<int,ULoopCellBase> _cells=new Dictionary<int,ULoopCellBase>();
	
	/// <summary>
	/// 回收的格子
	/// </summary>
	private Stack<ULoopCellBase> _pool=new Stack<ULoopCellBase>();
	
	/// <summary>
	/// 上次排布时content的位置
	/// </summary>
	private float _lastScroll=float.NaN;
	
	/// <summary>
	/// 是否在滚向某格
	/// </summary>
	private bool _scrolling;
	
	/// <summary>
	/// 滚向的位置
	/// </summary>
	private float _scrollTarget;
	
	/// <summary>
	/// 滚动速度(每秒)
	/// </summary>
	private float _scrollSpeed;
	
	/// <summary>
	/// 初始化: 数据条数、建格子的方法、按序号给出格子高度的方法(可为空)
	/// </summary>
	public void InitWithData(int count,Func<ULoopCellBase> createFunc,Func<int,float> sizeFunc)
	{
		_createFunc=createFunc;
		_sizeFunc=sizeFunc;
		
		// Only the first call takes the template. It is hidden so it never shows as an item.
		if(_template==null && content!=null && content.childCount>0)
		{
			_template=content.GetChild(0).gameObject;
			_template.SetActive(false);
		}
		
		if(content!=null)
		{
			// With top anchoring and pivot, anchoredPosition.y grows as the list scrolls down, and
			// item offsets are measured from the top.
			content.anchorMin=new Vector2(0f,1f);
			content.anchorMax=new Vector2(1f,1f);
			content.pivot=new Vector2(0.5f,1f);
		}
		
		RefreshData(count,true);
	}
	
	/// <summary>
	/// 数据条数变了或数据内容变了: 重排并刷新看得见的格子(resetPosition为true时回到顶部)
	/// </summary>
	public void RefreshData(int count,bool resetPosition)
	{
		_count=Math.Max(0,count);
		
		// Growing adds -1 entries, meaning not yet measured. Shrinking drops the tail. Heights
		// measured for kept indices survive.
		while(_sizes.Count<_count)
		{
			_sizes.Add(-1f);
		}
		
		if(_sizes.Count>_count)
		{
			_sizes.RemoveRange(_count,_sizes.Count-_count);
		}
		
		if(content==null)
			return;
		
		_scrolling=false;
		
		if(resetPosition)
		{
			content.anchoredPosition=new Vector2(content.anchoredPosition.x,0f);
		}
		
		// Already shown cells are bound again, since their data may have changed.
		refreshCells(true);
	}
	
	/// <summary>
	/// 显示着第dataIndex条数据的格子(不在视口里时为空)
	/// </summary>
	public ULoopCellBase GetCellByIndex(int dataIndex)
	{
		ULoopCellBase cell;
		return _cells.TryGetValue(dataIndex,out cell) ? cell : null;
	}
	
	/// <summary>
	/// 滚动进度: 0为第一格在顶, 1为最后一格到底
	/// </summary>
	public new float verticalNormalizedPosition
	{
		get
		{
			float max=maxScroll();
			
			if(max<=0f || content==null)
				return 1f;
			
			// Total 500 and view 300 give a max of 200, so a position of 50 reads 0.25.
			return Mathf.Clamp01(content.anchoredPosition.y/max);
		}
	}
	
	/// <summary>
	/// 以每秒speed的速度滚到第dataIndex格在视口顶部(滚不到时停在最底)
	/// </summary>
	public void SrollToCell(int dataIndex,float speed)
	{
		if(content==null || _count==0)
			return;
		
		dataIndex=Mathf.Clamp(dataIndex,0,_count-1);
		
		StopMovement();
		_scrollTarget=Mathf.Clamp(offsetOf(dataIndex),0f,maxScroll());
		// A non-positive speed becomes effectively infinite, so the target is reached in one
		// frame.
		_scrollSpeed=speed>0f ? speed : float.MaxValue;
		_scrolling=true;
	}
	
	private void LateUpdate()
	{
		if(content==null)
			return;
		
		if(_scrolling)
		{
			float cur=content.anchoredPosition.y;
			// Unscaled time keeps the scroll moving while the time scale is zero.
			float step=_scrollSpeed*Time.unscaledDeltaTime;
			// Target 250, speed 1000, 0.1 s frames: the position goes 100, 200, 250, and the last
			// step snaps exactly onto the target so the equality check ends the scroll.
			float next=Mathf.Abs(_scrollTarget-cur)<=step ? _scrollTarget : cur+Mathf.Sign(_scrollTarget-cur)*step;
			
			content.anchoredPosition=new Vector2(content.anchoredPosition.x,next);
			
			if(next==_scrollTarget)
			{
				_scrolling=false;
			}
		}
		
		// The list is laid out again only when the position moved since the last layout.
		if(content.anchoredPosition.y!=_lastScroll)
		{
			refreshCells(false);
		}
	}
	
	private float viewHeight()
	{
		RectTransform view=viewport!=null ? viewport : transform as RectTransform;
		return view!=null ? view.rect.height : 0f;
	}
	
	private float sizeOf(int index)
	{
		if(_sizeFunc!=null)
			return _sizeFunc(index);
		
		float size=_sizes[index];
		return size>0f ? size : outElementSize;
	}
	
	private float offsetOf(int index)
	{
		float offset=0f;
		
		// offsetOf sums every height before index, so its cost grows with index.
		for(int i=0;i<index;++i)
		{
			offset+=sizeOf(i);
		}
		
		return offset;
	}
	
	private float totalSize()
	{
		return offsetOf(_count);
	}
	
	private float maxScroll()
	{
		return Mathf.Max(0f,totalSize()-viewHeight());
	}
	
	/// <summary>
	/// 排布看得见的格子(changeAll为true时已显示的格子也重新ChangeCell)
	/// </summary>
	private void refreshCells(bool changeAll)
	{
		content.sizeDelta=new Vector2(content.sizeDelta.x,totalSize());
		
		// Clamping keeps the rubber-band overscroll past either end from emptying the view.
		float top=Mathf.Clamp(content.anchoredPosition.y,0f,maxScroll());
		float bottom=top+viewHeight();
		
		List<int> removes=new List<int>();
		
		foreach(KeyValuePair<int,ULoopCellBase> kv in _cells)
		{
			if(kv.Key>=_count)
			{
				removes.Add(kv.Key);
				continue;
			}
			
			float start=offsetOf(kv.Key);
			
			if(start+sizeOf(kv.Key)<top || start>bottom)
			{
				removes.Add(kv.Key);
			}
		}
		
		for(int i=0;i<removes.Count;++i)
		{
			recycle(removes[i]);
		}
		
		bool sizeChanged=false;
		float offset=0f;
		
		// Height 100, view 300, scroll 150: item 0 ends at 100, below the top at 150. Items 1 to 4
		// start at 100 to 400 and are shown. The loop stops at item 5, which starts at 500, past
		// the bottom at 450.
		for(int i=0;i<_count && offset<=bottom;++i)
		{
			float size=sizeOf(i);
			
			if(offset+size>=top)
			{
				ULoopCellBase cell;
				bool isNew=!_cells.TryGetValue(i,out cell);
				
				if(isNew)
				{
					cell=takeCell();
					
					// Without a template or create callback, laying out stops at the first item
					// that needs a new cell.
					if(cell==null)
						break;
					
					_cells[i]=cell;
				}
				
				cell.RectTrans.anchoredPosition=new Vector2(0f,-offset);
				
				if(isNew || changeAll)
				{
					cell.ChangeCell(i);
					
					// Height is read after ChangeCell, so content set there counts. Using the real
					// size makes later items in this pass start after it.
					float real=cell.RectTrans.rect.height;
					
					if(_sizeFunc==null && real>0f && real!=_sizes[i])
					{
						_sizes[i]=real;
						sizeChanged=true;
						size=real;
					}
				}
			}
			
			offset+=size;
		}
		
		if(sizeChanged)
		{
			// The measured heights moved the cells below them: place the shown cells again.
			content.sizeDelta=new Vector2(content.sizeDelta.x,totalSize());
			
			foreach(KeyValuePair<int,ULoopCellBase> kv in _cells)
			{
				kv.Value.RectTrans.anchoredPosition=new Vector2(0f,-offsetOf(kv.Key));
			}
		}
		
		// This is the position LateUpdate compares against.
		_lastScroll=content.anchoredPosition.y;
	}
	
	private ULoopCellBase takeCell()
	{
		if(_pool.Count>0)
		{
			ULoopCellBase cell=_pool.Pop();
			cell.RectTrans.gameObject.SetActive(true);
			return cell;
		}
		
		if(_template==null || _createFunc==null)
		{
			ShineEngine.Ctrl.errorLog("循环列表没有格子模板或建格子的方法",name);
			return null;
		}
		
		GameObject obj=Instantiate(_template,content,false);
		obj.SetActive(true);
		
		RectTransform trans=obj.GetComponent<RectTransform>();
		// Cells use the same top anchoring as content, so -offset places their top edge.
		trans.anchorMin=new Vector2(0f,1f);
		trans.anchorMax=new Vector2(1f,1f);
		trans.pivot=new Vector2(0.5f,1f);
		
		ULoopCellBase created=_createFunc();
		created.RectTrans=trans;
		created.Init();
		return created;
	}
	
	private void recycle(int index)
	{
		ULoopCellBase cell=_cells[index];
		_cells.Remove(index);
		cell.RectTrans.gameObject.SetActive(false);
		// The cell is hidden before OnCellReceive and may be bound to another item later.
		cell.OnCellReceive();
		_pool.Push(cell);
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		
		// Shown and pooled cells alike get OnCellDestory.
		foreach(KeyValuePair<int,ULoopCellBase> kv in _cells)
		{
			kv.Value.OnCellDestory();
		}
		
		foreach(ULoopCellBase cell in _pool)
		{
			cell.OnCellDestory();
		}
		
		_cells.Clear();
		_pool.Clear();
	}
}
