/*
 * Drives the dig-site panel. RushUI loads the player's map data for a function id, then refreshes
 * the reward strip, stage label and pooled grid cells before placing the buried-item images. Items
 * come from the level config as (id, X, Y) triples sorted largest first. Exactly 4 or 6 items use
 * fixed slots, other counts use a column-height packer with a free-rectangle fallback, and
 * uncompleted items are drawn over their grid footprint instead. RushUISync replays a refresh as a
 * column-by-column reveal and relies on the function id that RushUI stored.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;
using Newtonsoft.Json;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
	public class ExcavateMapUIView
	{
		/// <summary>
		/// Wraps one grid cell: the 'up' cover with its two checker images and button. A click
		/// reports the round and cell stored by the last SetPos, read at click time, so a reused
		/// cell reports its new position.
		/// </summary>
		public class ExcavateGridImage
		{
			public Vector2Int pos;
			public int round;
			public RectTransform trans;
			public Transform upTrans;
			public Transform image1;
			public Transform image2;
			public UIButton button;
			public Action<int, Vector2Int> clickBack;

			public ExcavateGridImage(GameObject obj, Action<int, Vector2Int> back)
			{
				trans = (RectTransform) obj.transform;
				upTrans = obj.transform.Find("up");
				image1 = upTrans.Find("image1");
				image2 = upTrans.Find("image2");
				button = new UIButton();
				button.init(upTrans.gameObject);
				clickBack = back;

				this.button.click = delegate()
				{
					this.clickBack(this.round, this.pos);
				};
			}

			public void SetPos(int x, int y, int round)
			{
				this.round = round;
				pos.x = x;
				pos.y = y;

				// Checkerboard: image1 shows when x and y have the same parity, e.g. (0,0) and
				// (1,1); image2 shows otherwise.
				if (x % 2 == 0)
				{
					image1.gameObject.SetActive(y % 2 == 0);
					image2.gameObject.SetActive(y % 2 != 0);
				}
				else
				{
					image1.gameObject.SetActive(y % 2 != 0);
					image2.gameObject.SetActive(y % 2 == 0);
				}
			}
		}

		/// <summary>
		/// Pooled view of one buried item: a background loader plus the 'up' icon loader, which
		/// CacuBgPos may move over the grid.
		/// </summary>
		public class BgImage
		{
			public int id;
			public int X;
			public int Y;
			public RectTransform trans;
			public ImageLoader uploader;
			public ImageLoader bgLoader;

			public BgImage(GameObject obj)
			{
				trans = (RectTransform) obj.transform;
				bgLoader = trans.Find("bg").GetComponent<ImageLoader>();
				uploader = trans.Find("up").GetComponent<ImageLoader>();
				uploader.setOverFunc(UpCallBack);
			}

			public void SetPosSize(Rect rect, GExcavateMapItemConfig config, bool isCom)
			{
				trans.localPosition = new Vector3(rect.x, rect.y);
				trans.sizeDelta = rect.size;
				// A completed item's icon is re-centred, unrotated and stretched to fill the slot
				// rect, undoing any grid placement made by CacuBgPos.
				if (isCom)
				{
					uploader.transform.localPosition = Vector3.zero;
					uploader.transform.localRotation = Quaternion.identity;
					((RectTransform) uploader.transform).sizeDelta = trans.sizeDelta;
				}
			}

			private void UpCallBack()
			{
			}
		}

		/// <summary>
		/// Per-item layout record: X and Y are the item's grid cell, sizeW/sizeH its packing size
		/// in pixels, and scale the factor CheckPos shrinks by when packing fails.
		/// </summary>
		public class ExData
		{
			public int id;
			public int X;
			public int Y;
			public bool isCom;
			public int sizeW;
			public int sizeH;
			public float scale;
		}

		private int gridSize = 120;

		public List<ExcavateGridImage> gridList = new List<ExcavateGridImage>(8);

		public List<GameObject> gridBgList = new List<GameObject>(8);

		public List<BgImage> bgImageList = new List<BgImage>();

		private List<ItemCommonShowTool> currRewardItem = new List<ItemCommonShowTool>();

		private TimePassData _clickTimePassData = TimePassData.createForOver(500);

		public List<ExData> currExDataList = new List<ExData>();

		private ExcavateMapData currData;

		public UIElement_excavateGridMapUIItem _model;
		private int functionID;

		/// <summary>
		/// Target area size with x and y zeroed in InitUI, so it also serves as the root free
		/// rectangle for the fallback packer.
		/// </summary>
		private Rect tragetSize;

		public void InitUI(UIElement_excavateGridMapUIItem model)
		{
			this._model = model;
			this.onInit();
			tragetSize = _model.targetRoot.transform.rect;
            tragetSize.x = 0;
            tragetSize.y = 0;
		}

		/// <summary>
		/// Seeds each pool with the template object itself, so index 0 of every pool is the
		/// template and clones are added only beyond it.
		/// </summary>
		private void onInit()
		{
			currRewardItem.Add(new ItemCommonShowTool(_model.itemCommon0, CommonTextPosition.UP, true, true, false));
			gridList.Add(new ExcavateGridImage(_model.gridItem.gameObject, OnClickExcavate));
			gridBgList.Add(_model.bgitem.gameObject);
			bgImageList.Add(new BgImage(_model.targetItem.gameObject));
		}

		public void onDispose()
		{
			gridList.Clear();
			gridBgList.Clear();
			bgImageList.Clear();
			currRewardItem.Clear();
			// Nulling posMap makes the next IntPos re-read the target size into xMax and yMax.
			posMap = null;
		}

		public void RushUI(int functionID)
		{
			this.functionID = functionID;
			currData = HGameC.player.excavateMap.getHPartData().funcMap[functionID];
			InitCurrData();
			RushTitle();
			RushCurrReward();
			RushGridSize();
			RushGrid();
			RushGridBgList();
			RushTargetStatue();
			_model.change.gameObject.SetActive(false);
			// Deferred through TimeDriver until after the grid is rebuilt above, because CacuBgPos
			// reads grid cell world positions.
			TimeDriver.instance.callLater(delegate { RushBgPos(); });
		}

		/// <summary>
		/// Animated refresh: shows all cells with covers off, waits 0.5 s, then re-applies cover
		/// state one column per 0.1 s. It expects a rectangular grid.
		/// </summary>
		public IEnumerator RushUISync()
		{
			currData = HGameC.player.excavateMap.getHPartData().funcMap[functionID];
			InitCurrData();
			RushCurrReward();
			RushGridSize();
			RushGridBgList();
			RushTargetStatue();

			int index = 0;
			 _model.change.gameObject.SetActive(true);
			for (int i = 0; i < this.currData.gridS.Length; i++)
			{
				for (int j = 0; j < this.currData.gridS[i].Length; j++)
				{
					if (this.gridList.Count <= index)
					{
						this.gridList.Add(this.InstenceGrid());
					}

					var gridObj = this.gridList[index];
					gridObj.trans.gameObject.SetActive(true);
					gridObj.upTrans.gameObject.SetActive(false);
					index++;
				}
			}

			for (int i = index; i < this.gridList.Count; i++)
			{
				this.gridList[i].trans.gameObject.SetActive(false);
			}

			yield return new WaitForSeconds(0.5f);

			// Column-major walk over a row-major pool: index i*cols+j matches RushGrid's order,
			// e.g. row 2, column 1 in a 4-column map is index 9.
			for (int j = 0; j < this.currData.gridS[0].Length; j++)
			{
				for (int i = 0; i < this.currData.gridS.Length; i++)
				{
					index = i * this.currData.gridS[0].Length + j;
					var gridObj = this.gridList[index];
					var iscom = this.currData.excavatedS[i][j];
					gridObj.trans.gameObject.SetActive(true);
					gridObj.upTrans.gameObject.SetActive(!iscom);
					gridObj.SetPos(i, j, currData.rounds);
					gridObj.trans.name = i + " " + j;
				}

				yield return new WaitForSeconds(0.1f);
			}

			TimeDriver.instance.setTimeOut(() => this._model.change.gameObject.SetActive(false), 1000);
			
			//重新调整大小
			LayoutRebuilder.ForceRebuildLayoutImmediate(_model.gridRoot.transform);
			yield return null;
			RushBgPos(true);
		}

		/// <summary>
		/// 计算每次图片需要裁剪的大小
		/// </summary>
		public void InitCurrData()
		{
			// itemPosition holds flat (id, X, Y) triples for the selected layout, so its length
			// must be a multiple of 3.
			currExDataList.Clear();
			var icondata = GExcavateMapLevelConfig.getG(this.functionID, currData.rounds).itemPosition[currData.selectIndex];
			for (var i = 0; i < icondata.Length;)
			{
				var extData = new ExData();
				extData.id = icondata[i];
				extData.X = icondata[i + 1];
				extData.Y = icondata[i + 2];
				extData.isCom = HGameC.player.excavateMap.IsItemCom(functionID, extData.id, extData.X, extData.Y);
				currExDataList.Add(extData);
				i += 3;
			}

			// Sorts largest footprint first by key+value, with ties broken by the larger key:
			// (2,3) with sum 5 comes before (3,1) with sum 4, and (3,1) before (1,3). Slot i,
			// bgImageList[i] and currExDataList[i] all stay aligned by this order.
			currExDataList.Sort(new Comparison<ExData>((x, y) =>
			{
				GExcavateMapItemConfig gx = GExcavateMapItemConfig.getG(x.id);
				GExcavateMapItemConfig gy = GExcavateMapItemConfig.getG(y.id);
				int gxsize = gx.itemSize.key + gx.itemSize.value;
				int gysize = gy.itemSize.key + gy.itemSize.value;
				if (gysize > gxsize)
				{
					return 1;
				}

				if (gysize == gxsize)
				{
					return gy.itemSize.key.CompareTo(gx.itemSize.key);
				}

				return -1;
			}));
		}

		/// <summary>
		/// 刷新标题
		/// </summary>
		private void RushTitle()
		{
		}

		/// <summary>
		/// 刷新当前奖励
		/// </summary>
		private void RushCurrReward()
		{
			var reward = RewardConfig.get(HGameUI.excavateMap.GetRewardID(currData.rounds)).getShowItems();
			var rewadrdCount = reward.Count;
			var objCount = currRewardItem.Count;
			// Grows the pool by cloning itemCommon0 beside it; surplus entries are hidden rather
			// than destroyed.
			if (objCount < rewadrdCount)
			{
				var needCount = rewadrdCount - objCount;
				for (var i = 0; i < needCount; i++)
				{
					var obj = GameObject.Instantiate(_model.itemCommon0.gameObject,
						_model.itemCommon0.transform.parent);
					var element = new UIElement_itemCommon2();
					element.init(obj);
					currRewardItem.Add(new ItemCommonShowTool(element, CommonTextPosition.UP, true, true, false));
				}
			}

			for (int i = 0; i < currRewardItem.Count; i++)
			{
				if (i < rewadrdCount)
				{
					currRewardItem[i].setActive(true);
					currRewardItem[i].itemDataCoefficient(reward[i], 1);
				}
				else currRewardItem[i].setActive(false);
			}
		}

		private void RushGridSize()
		{
			// Rows are gridS.Length and columns are gridS[0].Length, plus 5 px; e.g. 4 rows by 5
			// columns gives a 605 x 485 map.
			var max1 = currData.gridS.Length * gridSize + 5;
			var max2 = currData.gridS[0].Length * gridSize + 5;
			_model.mapRoot.transform.sizeDelta = new Vector2(max2, max1);
		}

		private void RushGrid()
		{
			// Cells are pooled row-major; the cover (upTrans) stays visible only on cells not yet
			// excavated, and cells left over from a larger map are hidden.
			int index = 0;
			for (int i = 0; i < this.currData.gridS.Length; i++)
			{
				for (int j = 0; j < this.currData.gridS[i].Length; j++)
				{
					if (this.gridList.Count <= index)
					{
						this.gridList.Add(this.InstenceGrid());
					}

					var gridObj = this.gridList[index];
					var iscom = this.currData.excavatedS[i][j];
					gridObj.trans.gameObject.SetActive(true);
					gridObj.upTrans.gameObject.SetActive(!iscom);
					gridObj.SetPos(i, j, currData.rounds);
					gridObj.trans.name = i + " " + j;
					index++;
				}
			}

			for (int i = index; i < this.gridList.Count; i++)
			{
				this.gridList[i].trans.gameObject.SetActive(false);
			}

			//重新调整大小
			LayoutRebuilder.ForceRebuildLayoutImmediate(_model.gridRoot.transform);
		}

		public void RushGridBgList()
		{
			int index = 0;

			for (int i = 0; i < this.currData.gridS.Length; i++)
			{
				for (int j = 0; j < this.currData.gridS[i].Length; j++)
				{
					if (this.gridBgList.Count <= index)
					{
						this.gridBgList.Add(GameObject.Instantiate(_model.bgitem.gameObject,
							_model.bgitem.transform.parent));
					}

					this.gridBgList[index].gameObject.SetActive(true);
					index++;
				}
			}

			for (int i = index; i < this.gridBgList.Count; i++)
			{
				this.gridBgList[i].gameObject.SetActive(false);
			}
		}

		private ExcavateGridImage InstenceGrid()
		{
			return new ExcavateGridImage(GameObject.Instantiate(_model.gridItem.gameObject, _model.gridRoot.transform),
				OnClickExcavate);
		}

		/// <summary>
		/// 刷新挖掘物状态
		/// </summary>
		public void RushTargetStatue()
		{
			var allc = currExDataList.Count;
			var currc = 0;
			for (int i = 0; i < currExDataList.Count; i++)
			{
				if (currExDataList[i].isCom)
				{
					currc++;
				}
			}

			_model.currSliderText.setString($"STAGE {currc}/{allc}");
		}

		/// <summary>
		/// 刷新挖掘物位置
		/// </summary>
		public void RushBgPos(bool isAnim = false)
		{
			// Places one pooled image per sorted item; rect i from GetTargetPos belongs to
			// currExDataList[i].
			int index = currExDataList.Count;
			int objCount = bgImageList.Count;
			var pos = GetTargetPos();
			if (objCount < index)
			{
				var needCount = index - objCount;
				for (var i = 0; i < needCount; i++)
				{
					var obj = GameObject.Instantiate(_model.targetItem.gameObject, _model.targetItem.transform.parent);
					bgImageList.Add(new BgImage(obj));
				}
			}

			for (int i = 0; i < bgImageList.Count; i++)
			{
				if (i < index)
				{
					var obj = bgImageList[i];
					var exdata = currExDataList[i];
					var config = GExcavateMapItemConfig.getG(currExDataList[i].id);

					obj.trans.gameObject.SetActive(true);
					obj.id = exdata.id;
					obj.X = exdata.X;
					obj.Y = exdata.Y;
					obj.bgLoader.load(config.iconbg);
					obj.uploader.load(config.icon);
					obj.SetPosSize(pos[i], config, exdata.isCom);
					// Uncompleted items are moved over their grid footprint and rotated per
					// config; completed ones keep the slot rect set just above.
					if (!exdata.isCom)
					{
						CacuBgPos(obj, config);
						obj.uploader.transform.localRotation =
							Quaternion.Euler(new Vector3(0, 0, config.iconRotation));
					}

					if (isAnim)
					{
						ChangeAnim(obj.bgLoader.transform);
					}
				}
				else
				{
					bgImageList[i].trans.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Fixed slots for exactly 4 (2x2) or 6 (3x2) items, centred on the target area; any other
		/// count goes to GetTargetPosPro.
		/// </summary>
		public List<Rect> GetTargetPos()
		{
			var list = new List<Rect>();
			if (currExDataList.Count == 4)
			{
				var fw = tragetSize.width * 0.5f;
				var fh = tragetSize.height * 0.5f;
				// Each item is fitted into its slot by aspect, with currr as rows over columns.
				// E.g. a 400x300 area gives 200x150 slots and maxr 0.75; a 2x1 item (ratio 2) gets
				// 75x150, and a 1x2 item (ratio 0.5) gets 200x100.
				var maxr = fh / fw;
				list.Add(new Rect(fw * -0.5f, 0.5f * fh, fw, fh));
				list.Add(new Rect(fw * -0.5f, -0.5f * fh, fw, fh));
				list.Add(new Rect(fw * 0.5f, 0.5f * fh, fw, fh));
				list.Add(new Rect(fw * 0.5f, -0.5f * fh, fw, fh));
				for (var i = 0; i < currExDataList.Count; i++)
				{
					var rect = list[i];
					var config = GExcavateMapItemConfig.getG(currExDataList[i].id);
					var v2 = GetRealImageSize(config);
					var currr = v2.x * 1f / v2.y;
					if (currr > maxr)
					{
						rect.width = fh / currr;
						rect.height = fh;
					}
					else
					{
						rect.width = fw;
						rect.height = fw * currr;
					}

					list[i] = rect;
				}

				return list;
			}

			if (currExDataList.Count == 6)
			{
				var fw = tragetSize.width * 0.33f;
				var fh = tragetSize.height * 0.5f;
				var maxr = fh / fw;
				list.Add(new Rect(fw * -1f, 0.5f * fh, fw, fh));
				list.Add(new Rect(fw * 0, 0.5f * fh, fw, fh));
				list.Add(new Rect(fw * 1, 0.5f * fh, fw, fh));
				list.Add(new Rect(fw * -1f, -0.5f * fh, fw, fh));
				list.Add(new Rect(fw * 0, -0.5f * fh, fw, fh));
				list.Add(new Rect(fw * 1, -0.5f * fh, fw, fh));
				for (var i = 0; i < currExDataList.Count; i++)
				{
					var rect = list[i];
					var config = GExcavateMapItemConfig.getG(currExDataList[i].id);
					var v2 = GetRealImageSize(config);
					var currr = v2.x * 1f / v2.y;
					if (currr > maxr)
					{
						rect.width = fh / currr;
						rect.height = fh;
					}
					else
					{
						rect.width = fw;
						rect.height = fw * currr;
					}

					list[i] = rect;
				}

				return list;
			}

			return GetTargetPosPro();
		}

		/// <summary>
		/// Attempt counter for CheckPos; it is reset for each layout, so at most 19 packing passes
		/// run before giving up.
		/// </summary>
		private int caculateCount = 0;

		/// <summary>
		/// 新去位置排版
		/// </summary>
		public List<Rect> GetTargetPosPro()
		{
			// Sizes come from InitSize, packing runs bottom-up in CheckPos, and ExpandPos adjusts
			// the result. On failure, it falls back to the free-rectangle packer at 80 px per
			// cell.
			caculateCount = 0;
			InitSize();
			var list = new List<Rect>();
			var posList = CheckPos();
			if (posList != null)
			{
				ExpandPos(posList);
				for (int i = 0; i < posList.Count; i++)
				{
					// Converts corner coordinates in the xMax by yMax area to centre-based ones,
					// e.g. x 10 with width 100 in a 300-wide area gives -90.
					var x = posList[i].x - xMax * 0.5f + currExDataList[i].sizeW * 0.5f;
					var y = posList[i].y - yMax * 0.5f + currExDataList[i].sizeH * 0.5f;
					list.Add(new Rect(x, y, currExDataList[i].sizeW, currExDataList[i].sizeH));
				}
			}
			else
			{
				list = GetTargetPos(80);
			}

			return list;
		}

		/// <summary>
		/// 检查排序
		/// </summary>
		/// <returns></returns>
		public List<Vector2Int> CheckPos()
		{
			caculateCount++;
			if (caculateCount >= 20)
			{
				Ctrl.localLogError("使用方案2");
				return null;
			}

			IntPos();

			var i = 0;

			var posList = new List<Vector2Int>(currExDataList.Count);
			i = 0;
			for (; i < currExDataList.Count; i++)
			{
				// Items go in sorted order; the last one is flagged so TryGetPos shifts it toward
				// the right.
				var pos = TryGetPos(currExDataList[i], i == currExDataList.Count - 1);
				if (pos.x < 0)
				{
					break;
				}

				posList.Add(pos);
			}

			// On failure, the largest item with both sides at least 70 px is shrunk by its scale
			// (0.85), e.g. 204x136 becomes 173x115, and the whole packing is redone. Shrinks
			// persist across retries; if no item is that large, the result is null.
			if (posList.Count != currExDataList.Count)
			{
				int size = -1;
				int selecteIndex = -1;
				for (i = 0; i < currExDataList.Count; i++)
				{
					var extdata = currExDataList[i];
					if (extdata.sizeW >= 70 && extdata.sizeH >= 70)
					{
						if (extdata.sizeW + extdata.sizeH > size)
						{
							size = extdata.sizeW + extdata.sizeH;
							selecteIndex = i;
						}
					}
				}

				if (selecteIndex < 0)
				{
					//无法继续排序
					return null;
				}

				var data = currExDataList[selecteIndex];
				data.sizeW = (int) (data.sizeW * data.scale);
				data.sizeH = (int) (data.sizeH * data.scale);

				posList = CheckPos();
			}

			return posList;
		}

		/// <summary>
		/// 获取可用位置
		/// </summary>
		public Vector2Int TryGetPos(ExData data, bool isEnd)
		{
			// posMap[i] is the filled top of column i. The item is first tried at the right edge,
			// and the attempt fails if any of those columns is above yMax minus its height.
			var isok = true;
			var currx = xMax - data.sizeW;
			var currY = yMax - data.sizeH;
			for (var i = currx; i < xMax; i++)
			{
				if (!isEmpty(i, currY))
				{
					isok = false;
					break;
				}
			}

			if (!isok)
			{
				return -1 * Vector2Int.one;
			}

			// Rests the item on the highest of its columns, with a 2 px gap unless it sits on the
			// floor.
			var maxYIndex = 0;
			for (var i = currx; i < xMax; i++)
			{
				maxYIndex = Math.Max(posMap[i], maxYIndex);
			}

			var x = currx;
			var y = maxYIndex;
			if (y != 0)
			{
				y += 2;
			}

			// Slides left while each column is no higher than y, stopping at column 1; e.g. in an
			// empty 300-wide map, a 160-wide item starts at 140 and ends at x = 1.
			for (var i = currx; i > 0; i--)
			{
				if (posMap[i] > y)
				{
					break;
				}

				x = i;
			}

			//尾部横向结尾过多
			if (isEnd)
			{
				// Since x never exceeds currx, this moves the last item to the midpoint between
				// its leftmost fit and the right-edge slot.
				x = Math.Max(x, (currx + x) / 2);
			}

			SetMapData(x, data.sizeW, data.sizeH + y);
			return new Vector2Int(x, y);
		}

		/// <summary>
		/// 判断是否为空
		/// </summary>
		public bool isEmpty(int x, int y)
		{
			// Columns past the map count as empty.
			if (x >= posMap.Count)
			{
				return true;
			}

			return posMap[x] <= y;
		}

		/// <summary>
		/// 初始化坐标表
		/// </summary>
		private void IntPos()
		{
			// xMax and yMax are read only when posMap is empty, i.e. on first use or after
			// onDispose; later calls just zero the columns.
			if (posMap == null)
			{
				posMap = new List<int>(xMax);
			}

			if (posMap.Count == 0)
			{
				xMax = (int) Math.Floor(tragetSize.width);
				yMax = (int) Math.Floor(tragetSize.height);
				for (var i = 0; i < xMax; i++)
				{
					posMap.Add(0);
				}
			}
			else
			{
				for (int i = 0; i < posMap.Count; i++)
				{
					posMap[i] = 0;
				}
			}
		}

		/// <summary>
		/// 计算各个大小
		/// </summary>
		private void InitSize()
		{
			// Uses 80 px per cell, or 68 px when rows plus columns reach 5. Width comes from
			// columns and height from rows, so a 2-row, 3-column item becomes 204 x 136.
			for (int i = 0; i < currExDataList.Count; i++)
			{
				var currSize = 80f;
				var config = GExcavateMapItemConfig.getG(currExDataList[i].id);
				var realData = GetRealImageSize(config);
				if (realData.y + realData.x >= 5)
				{
					currSize *= 0.85f;
				}

				currExDataList[i].scale = 0.85f;
				var w = realData.y * currSize;
				var h = realData.x * currSize;
				currExDataList[i].sizeW = (int) w;
				currExDataList[i].sizeH = (int) h;
			}
		}

		/// <summary>
		/// 最后处理，将最顶端的图片向右移动
		/// </summary>
		public void ExpandPos(List<Vector2Int> posList)
		{
			// Among items on the floor (y == 0), the one farthest right moves halfway to the right
			// edge, e.g. x 40 with width 100 in a 300-wide area goes to 120. If none is right of
			// 0, item 0 is used.
			if (posList == null)
				return;
			int selectIndex = 0;
			int maxY = 0;
			for (int i = 0; i < posList.Count; i++)
			{
				if (posList[i].y == 0)
				{
					if (posList[i].x > maxY)
					{
						maxY = posList[i].x;
						selectIndex = i;
					}
				}
			}

			var pos = posList[selectIndex];
			var oldX = pos.x;
			var newX = xMax - currExDataList[selectIndex].sizeW;
			pos.x = (oldX + newX) / 2;
			posList[selectIndex] = pos;
		}

		/// <summary>
		/// 用于计算信息的集合
		/// </summary>
		private List<int> posMap;

		private int xMax;
		private int yMax;

		/// <summary>
		/// 记录坐标信息
		/// </summary>
		public void SetMapData(int x, int w, int h)
		{
			// Sets an absolute top height, not an increment, over columns x to x + w - 1.
			for (int i = x; i < x + w; i++)
			{
				posMap[i] = h;
			}
		}

		/// <summary>
		/// Free rectangle for the fallback packer, with y growing downward from the area's
		/// top-left.
		/// </summary>
		private struct Node
		{
			public bool isuse;
			public Rect rect;
		}

		private List<Node> allNode = new List<Node>(16);

		private List<Rect> GetTargetPos(float size)
		{
			allNode.Clear();
			allNode.Add(new Node {isuse = false, rect = tragetSize});
			
			var list = new List<Rect>();
			for (int i = 0; i < currExDataList.Count; i++)
			{
				GetFindNode(list, i, size);
			}

			return list;
		}

		private float GetFindNode(List<Rect> useRece, int i, float size)
		{
			var config = GExcavateMapItemConfig.getG(currExDataList[i].id);
			var realSize = GetRealImageSize(config);
			// Items with rows plus columns above 5 get 0.9 of the cell size. With no fit, the item
			// is retried at 0.95, where the 0.9 applies again, so the size keeps shrinking until a
			// node fits.
			if (realSize.x + realSize.y > 5)
			{
				size = size * 0.9f;
			}

			var fw = realSize.y * size;
			var fh = realSize.x * size;
			var id = FindNode(fw, fh);
			if (id >= 0)
			{
				// Turns the node's top-left, y-down position into a centre position with y
				// pointing up.
				useRece.Add(new Rect(
					allNode[id].rect.x + fw * 0.5f + tragetSize.width * -0.5f,
					allNode[id].rect.y * -1 - fh * 0.5f + tragetSize.height * 0.5f,
					fw, fh));
			}
			else
			{
				size = GetFindNode(useRece, i, size * 0.95f);
			}

			return size;
		}

		/// <summary>
		/// First fit: the chosen node is marked used and split into the strip below the item and
		/// the strip to its right. E.g. a 400x300 node taking 160x120 yields (0,120,400,180) and
		/// (160,0,240,120).
		/// </summary>
		private int FindNode(float w, float h)
		{
			for (int i = 0; i < allNode.Count; i++)
			{
				var node = allNode[i];
				if (!node.isuse)
				{
					if (node.rect.width >= w && node.rect.height >= h)
					{
						//使用
						node.isuse = true;
						allNode[i] = node;
						allNode.Add(new Node()
						{
							isuse = false,
							rect = new Rect(node.rect.x, node.rect.y + h, node.rect.width,
								node.rect.height - h),
						});

						allNode.Add(new Node()
						{
							isuse = false,
							rect = new Rect(node.rect.x + w, node.rect.y, node.rect.width - w,
								h)
						});

						return i;
					}
				}
			}

			return -1;
		}

		private void CacuBgPos(BgImage image, GExcavateMapItemConfig config)
		{
			// Sizes the icon by its rotated dimensions minus 10 px, then centres it on the
			// unrotated footprint that starts at grid cell (X, Y).
			var rectTran = (RectTransform) image.uploader.transform;
			var realsize = GetRealImageSize(config);
			//配置图片旋转
			var size = new Vector2(gridSize * realsize.y, gridSize * realsize.x);
			rectTran.sizeDelta = size - Vector2.one * 10;
			var bgsize = new Vector2(
				gridSize * config.itemSize.value,
				gridSize * config.itemSize.key
			);

			bgsize /= 2;

			// Moves from the anchor cell's centre to its top-left corner, then by half the
			// footprint; for a 2-row, 3-column item that is +120 in x and -60 in y.
			var dpos = image.trans.InverseTransformPoint(
				gridList[GetGridIndex(image.X, image.Y)].trans.position);
			dpos.x = dpos.x - gridSize * 0.5f + bgsize.x;
			dpos.y = dpos.y + gridSize * 0.5f - bgsize.y;
			((RectTransform) image.uploader.transform).localPosition = dpos;
		}

		public int GetGridIndex(int x, int y)
		{
			return x * this.currData.gridS[x].Length + y;
		}

		/// <summary>
		/// 点击事件
		/// </summary>
		public void OnClickExcavate(int round, Vector2Int pos)
		{
			//连接状态判断
			if (!HGameC.player.hsystem.checkOnline(true))
			{
				return;
			}

			//点击时间
			if (!this._clickTimePassData.isOver())
			{
				return;
			}

			// During the tutorial only cell (0,0) responds. Rejected clicks do not restart the
			// throttle, which restarts only after this check.
			if (GGameC.tutorial.IsGuide)
			{
				if (pos.x != 0 || pos.y != 0)
				{
					return;
				}
			}

			//点击时间
			this._clickTimePassData.reStart();
			//已经挖完
			if (currData.excavatedS[pos.x][pos.y])
			{
				// Tapping an already-dug cell goes straight to the local result handler without
				// sending a request.
				DIntData data = new DIntData();
				data.key = pos.x;
				data.value = pos.y;
				HGameUI.excavateMap.OnExcavateBack(data, true);
				return;
			}

			//不是当前块不可点击
			if (round != currData.rounds)
			{
				return;
			}

			// Sends the request only when the player's energy covers this round's cost; otherwise
			// a tip is shown.
			if (CheckExcavatePhy())
			{
				DIntData data = new DIntData();
				data.key = pos.x;
				data.value = pos.y;
				ExcavateMapExcavateRequest.create(functionID, data).send();
			}
			else
			{
				HGameUI.getTips().showText(GTextEnum.Treasure_adventure_desc_4, default(Vector3), 1200);
			}
		}

		public bool CheckExcavatePhy()
		{
			// Reports false when the function has no main config; the currency comes from that
			// config and the cost from the current round's level config.
			var config = GExcavateMapMainConfig.getG(functionID);
			if (config == null)
			{
				return false;
			}

			var needEnergy = GExcavateMapLevelConfig.getG(functionID, currData.rounds).energyCost;

			if (HGameC.player.role.getCurrency(config.energyCurrency) >= needEnergy)
			{
				return true;
			}

			return false;
		}

		public void HideBgImage()
		{
			for (int i = 0; i < bgImageList.Count; i++)
			{
				bgImageList[i].trans.gameObject.SetActive(false);
			}
		}

		private void ChangeAnim(Transform trans)
		{
			var seq = DOTween.Sequence();
			seq.Append(trans.DOScale(1.2f, 0.2f).SetAutoKill(true).SetEase(Ease.OutCubic));
			seq.Append(trans.DOScale(1, 0.1f).SetAutoKill(true).SetEase(Ease.OutCubic));
		}

		/// <summary>
		/// 获取实际尺寸
		/// </summary>
		/// <param name="config"></param>
		/// <returns></returns>
		private Vector2 GetRealImageSize(GExcavateMapItemConfig config)
		{
			// Only a rotation of exactly 90 swaps key and value; callers treat x as rows and y as
			// columns.
			if (config.iconRotation == 90)
			{
				return new Vector2(config.itemSize.value, config.itemSize.key);
			}

			return new Vector2(config.itemSize.key, config.itemSize.value);
		}
	}
}
