/*
 * Runs one draggable piece in the tray: it lays out the piece's cells, marks one cell as a stone,
 * rotates the shape, and passes click and drag events to TBlockManager. The constructor caches the
 * per-cell view parts once and wires the input handlers. Init must then be given a
 * TBlockItemMainData before the piece shows. Layout normalizes data.cellpos in place, so loading
 * and every rotation rewrite the data object. SetScale keeps a two-state flag so the drag offset
 * is added once per lift, and ResetStart tweens the piece back to its stored position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace hotfix
{
    /// <summary>
    /// 点击方块
    /// </summary>
	public class TBlockItem
    {
		public int id;
		public int itemID;//关卡生成Item唯一ID
		public UIElement_blockMapItem element;
		public List<UIElement_blockMapItemCell> cellElement;
		public TBlockItemMainData data;
		List<GameObject> cellPut;
		List<Image> cellImage;
		public List<int> cellType;
		List<GameObject> cellItemActive;
		List<Image> cellItemActiveImg;
		Vector3 Offset;
		public Vector2 OffsetV2;
		bool isActived;
		bool canput;
		public int roteType;
		public int stoneIndex;
		int currentState;
		Vector2 _normalPos;
		List<Vector3> cellPosBack;
		float centerX, centerY;

		public TBlockItem()
		{

		}
		//------------------------------------------
		//初始化展示
		//------------------------------------------
		public TBlockItem(UIElement_blockMapItem element, List<UIElement_blockMapItemCell> cellElement)
		{
			this.element = element;
			this.cellElement = cellElement;
			//Item Cell 初始化
			cellPut = new List<GameObject>();
			cellImage = new List<Image>();
			cellType = new List<int>();
			cellItemActive = new List<GameObject>();
			cellItemActiveImg = new List<Image>();
			for (int i = 0; i < cellElement.Count; i++)
			{
				cellPut.Add(cellElement[i].put.gameObject);
				cellItemActive.Add(cellElement[i].itemActive.gameObject);
				cellItemActiveImg.Add(cellElement[i].itemActive.image);
				cellImage.Add(cellElement[i].item.image);
				// Every cell defaults to plain block until LoadStone assigns the real types.
				cellType.Add((int)TBlockDefine.ItemType.block);
			}
			element.effect.setActive(false);
			this.Reset();



			this.itemID = 0;

			//对话方块宽扩展
			Offset = new Vector3(-200, 0, 0);
			OffsetV2 = new Vector2(-200,  0);
			//事件
			element.root.click = OnClickItem;
			GameObject dragO = element.root.gameObject;
			ShineEngine.DragBehaviour drag = dragO.GetComponent<ShineEngine.DragBehaviour>();
			drag.onTouchDragStart = this.OnDragStart;
			drag.onTouchDrag = this.OnDrag;
			drag.onTouchDragEnd = this.OnDragEnd;
		}

		//------------------------------------------
		//初始化数据后展示
		//------------------------------------------
		public void Init(TBlockItemMainData data)
		{
			this.Reset();
			this.data = data;
			this.isActived = true;
			cellPosBack = new List<Vector3>();
			this._normalPos = new Vector2(data.pos.x, data.pos.y);
			element.transform.localPosition = _normalPos;
			LoadBlockCell();
			this.LoadStone();
			element.setActive(true);
			// A rotatable piece starts at roteType 1 and rotates until roteType reaches
			// data.rotetype. With rotetype 3, two DoRote calls run, giving 2 and then 3.
			if (data.rotetype > 0)
			{
				element.rote.setActive(true);
				this.roteType = 1;
				if (data.rotetype > this.roteType)
				{
					int t = data.rotetype - this.roteType;
					for (int j = 0; j < t; j++)
					{
						this.DoRote();
					}
				}
			}
			
			element.effect.setActive(data.refresh);
			this.SetScale(false);
		}

		/// <summary>
		/// 加载块
		/// </summary>
		private void LoadBlockCell()
		{
			CalcCenter();
			for (int i = 0; i < cellElement.Count; i++)
			{
				if (i < data.cellpos.Count)
				{
					// After CalcCenter the math reduces to (x-centerX)*96 across and
					// -(y-centerY)*96 down. A row of three cells at x 0, 1 and 2 gets centerX 1
					// and lands at -96, 0 and 96.
					cellElement[i].transform.localPosition = new Vector3(
							 (data.cellpos[i].x+1 - centerX) * TBlockDefine.CellSize - TBlockDefine.CellSize, 
							-(data.cellpos[i].y+1 - centerY) * TBlockDefine.CellSize+ TBlockDefine.CellSize
							 , 0);
					cellElement[i].setActive(true);
				}
				else
				{
					cellElement[i].setActive(false);

				}
			}
			// cellPosBack keeps the normalized shape that the next DoRote rotates from.
			cellPosBack.Clear();
			for (int j = 0; j < data.cellpos.Count; j++)
			{
				Vector3 p = new Vector3();
				p.x = data.cellpos[j].x;
				p.y = data.cellpos[j].y;
				cellPosBack.Add(p);
			}
		}

		/// <summary>
		/// 载入石头
		/// </summary>
		private void LoadStone()
		{
			this.stoneIndex = -1;//将石头的位置重置在块内
			if (this.data.stoneType > 0)
			{
				// Only a stoneindex above 0 is used as given. A value of 0 or less picks a random
				// cell from 0 to size-1.
				if (this.data.stoneindex > 0)
				{
					this.stoneIndex = this.data.stoneindex;
				}
				else
				{
					this.stoneIndex = Random.Range(0, this.data.size);
				}
			}

			//先放置方块
			for (int i = 0; i < cellElement.Count; i++)
			{
				if (i == this.stoneIndex)
				{
					cellImage[i].sprite = this.GetSprite(this.data.stoneType);
					cellItemActiveImg[i].sprite = this.GetSprite(this.data.stoneType);
					cellType[i] = this.data.stoneType;
				}
				else
				{
					cellImage[i].sprite = this.GetSprite(this.data.blockType);
					cellItemActiveImg[i].sprite = this.GetSprite(this.data.blockType);
					cellType[i] = this.data.blockType;
				}
			}
		}
		private Sprite GetSprite(int type)
		{
			if (data.spriteList_1.TryGetValue(type, out Sprite sprite_1))
			{
				return sprite_1;
			}
			else if (data.spriteList.TryGetValue(type, out Sprite sprite_0))
			{
				return sprite_0;
			}
			return null;
		}
		/// <summary>
		/// 销毁
		/// </summary>
		private void OnDestroy()
		{
			this.data = null;
			this.element.setActive(false);
		}
        /// <summary>
        /// 重置
        /// </summary>
        private void Reset()
        {
			_isDrag = false;
			isActived = false;
			canput = false;
			this.data = null;
			element.rote.setActive(false);
			element.setActive(false);
			roteType = 0;
			stoneIndex = -1;
			currentState = 0;
			this.SetScale(false);
			HideTipDestroy();
		}

		private void SetScale(bool normal)
        {
			if (normal)
			{
				// Only the first lift from state 0 plays sound 414, moves the piece to the front
				// and adds Offset. Repeated calls leave the position alone.
				if (this.currentState == 0)
				{
					this.currentState = 1;

					GMainC.audio.playSoundByID(414, true);
					element.transform.SetAsLastSibling();
					element.transform.localPosition += Offset;
					element.transform.localScale = new Vector3(1, 1, 1);
				}
			}
			else
			{
				// Lowering does not undo Offset; ResetStart or a fresh Init restores the position.
				// Pieces whose id is in SepcialType shrink to 0.4 instead of 0.5.
				this.currentState = 0;

				bool type = false;
				if(data!=null)
                {
					for (int i = 0; i < TBlockDefine.SepcialType.Length; i++)
					{
						if (TBlockDefine.SepcialType[i] == this.data.id)
						{
							type = true;
							break;
						}
					}

				}
				
				if (type)
				{

					element.transform.localScale = new Vector3(0.4f, 0.4f, 1);
				}
				else
				{
					element.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
			}
		}


        /// <summary>
        /// 结束拖动回到原位
        /// </summary>
        public void ResetStart()
        {
			element.transform.DOLocalMove(_normalPos, 0.1f).SetEase(Ease.Linear);
			this.SetScale(false);
		}
		/// <summary>
		/// 是否激活
		/// </summary>
		public bool isActive()
		{
			return this.isActived;
		}

		/// <summary>
		/// 放下
		/// </summary>
		public void PutDown()
		{
			this.isActived = false;
			element.setActive(false);

		}
		/// <summary>
		/// 悔棋找回
		/// </summary>
		public void PutDownRevoke()
		{
			this.isActived = true;
			element.setActive(true);
			this.ResetStart();

		}

		public void SetPutState(bool canput)
		{
			this.canput = canput;
			int t = this.cellPut.Count;
			for (int i = 0; i < t; i++)
			{
				if (canput)
				{
					this.cellImage[i].color = new Color(1, 1, 1, 1);
				}
				else
				{
					// Pieces that cannot be placed are tinted to about 59% gray; only the color
					// changes.
					this.cellImage[i].color = new Color(0.5882353f, 0.5882353f, 0.5882353f, 1);
				}
			}
		}

		
		/// <summary>
		/// 显示Tip
		/// </summary>
		public void ShowTipDestroy(int index,int type)
		{
			// The type argument is not read; only the preview layer at that index is shown.
			cellItemActive[index].SetActive(true);
		}

		public void HideTipDestroy()
		{
			int t = cellItemActive.Count;
			for (int i = 0; i < t; i++)
			{
				cellItemActive[i].SetActive(false);
			}
		}

		/// <summary>
		/// 获得状态
		/// </summary>
		public bool GetPutState()
		{
			return this.canput && this.isActived;
		}

		
		public void SetRote()
		{
			element.rote.setActive(true);
			this.roteType = 1;
			this.DoRote();
		}
		public bool GetRote()
		{
			return this.roteType > 0;
		}


		private void DoRote()
		{
			// roteType cycles from 1 to 4, and it advances even when the position check below
			// returns early.
			this.roteType = this.roteType + 1;
			if (this.roteType > 4)
			{
				this.roteType = 1;
			}
			float x=element.transform.localPosition.x - data.pos.x;
			float y= element.transform.localPosition.y - data.pos.y;
			// A piece more than 1 unit away from its stored spawn position keeps its current
			// shape.
			if(x>1 || x <-1)
            {
				return;
            }
			if (y > 1|| y < -1)
			{
				return;
			}
			//中心点移动了就无法进行旋转

			for (int i = 0; i < this.cellPosBack.Count; i++)
			{
				// Each cell maps (x, y) to (5-y, x) from the saved shape. Cells (0,0) and (1,0)
				// become (5,0) and (5,1), and LoadBlockCell then normalizes these to (0,0) and
				// (0,1), which turns a row into a column.
				Vector3 a = this.cellPosBack[i];
				float temp = a.y;
				a.y = a.x;
				a.x = 5 - temp;
				Vector2 b = new Vector2();
				b.x = a.x;
				b.y = a.y;
				this.data.cellpos[i] = b;
			}
			this.LoadBlockCell();
		}

		/// <summary>
		/// 计算块中心
		/// </summary>
		/// <returns></returns>
		private Vector2 CalcCenter()
		{
			// The starting bounds of 10 and -1 fit coordinates between 0 and 10.
			float minX = 10, minY = 10;
			float maxX = -1, maxY = -1;

			for (int i = 0; i < this.data.cellpos.Count; i++)
			{
				Vector3 v = this.data.cellpos[i];
				if(v.x < minX)
                {
					minX = v.x;
				}
				if (v.y < minY)
				{
					minY = v.y;
				}
				if (v.x >maxX)
				{
					maxX = v.x;
				}
				if (v.y > maxY)
				{
					maxY = v.y;
				}
			}

			// The center is half the extent, which measures it from the 0,0 corner that the shift
			// below produces.
			centerX = (maxX - minX) / 2;
			centerY = (maxY - minY) / 2;
			for (int i = 0; i < this.data.cellpos.Count; i++)
			{
				Vector3 v = this.data.cellpos[i];
				v.x -= minX;
				v.y -= minY;
				this.data.cellpos[i] = v;
			}
			// Returns the minimum that was subtracted from every cell.
			return new Vector2(minX, minY);
		}



		private void OnClickItem()
        {
			// A click on a rotatable piece rotates it before the manager is told.
			if(this.roteType>0)
            {
				this.DoRote();
            }
			TBlockManager.Instance.OnBlockClick(this);
		}

		private bool _isDrag = false;
		/// <summary>
		///  点击方块
		/// </summary>
		private void OnDragStart(UnityEngine.EventSystems.PointerEventData eventData)
        {
			_isDrag = true;
			this.SetScale(true);
			TBlockManager.Instance.OnDragStart(this);
		}

		private void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
			if (!_isDrag)
				return;
			Vector3 screenPos = eventData.position;
			Vector2 uiPos;
			// The pointer is converted into the parent's local space, the same space that the
			// piece's localPosition uses.
			RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)((Transform)element.transform).parent, screenPos, eventData.pressEventCamera, out uiPos);
			TBlockManager.Instance.OnBlockDrag(this, uiPos);
		}
		/// <summary>
		///  扔下方块 放回原位／／放置盘上
		/// </summary>
		private void OnDragEnd(UnityEngine.EventSystems.PointerEventData eventData)
		{
			CancelDrag(false);
		}

		public void CancelDrag(bool cancelDrag)
		{
			// The flag is cleared before the manager is called, so a second end or cancel in the
			// same drag does nothing.
			if (!_isDrag)
            {
				return;
            }
			_isDrag = false;

			TBlockManager.Instance.OnDragEnd(this, cancelDrag);
			this.SetScale(false);
		}
	}
}
