/*
 * Runs the home-decorating area of the scene. LoadAll loads the decorate root, then builds area
 * entities for unlocked areas and item entities for placed items. Placing, moving, saving and
 * removing items goes through the player's decorate service. Grid cells map to scene positions
 * through the anchor transform and DecorateConst directions. A footprint is placeable when every
 * cell lies in an unlocked area rectangle (isInArea) and it overlaps no item of the same layer
 * (isOverlay). LoadAll must finish before calls that use anchor, decorateRoot or border. The class
 * also clamps the camera to the area border, shows a decoration NPC after the camera enters,
 * persists red-point ids and runs a preview scene.
 */
using System.Linq;
using DG.Tweening;
using GamePlus.Analysis;
using ShineEngine;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Screen = UnityEngine.Screen;
using Time = UnityEngine.Time;

/// <summary>
/// 装修房子区域控制器
/// </summary>
public class DecorateControl : Singleton<DecorateControl>
{
	/// <summary>
	/// Key for every decorateDoMap lookup in this class, so it picks which decorate data is read
	/// and sent to the server.
	/// </summary>
	public   int                                     blockId = 1;
	private  Transform                               decorateRoot;          //根节点
	private  Transform                               anchor;                //左下角锚点
	/// <summary>
	/// True when InitDiyArea received external data. While true, the IsCameraMoveIn setter does
	/// nothing and refreshArea skips the area tips.
	/// </summary>
	private  bool                                    isVisit;
	/// <summary>
	/// Item entities keyed by server instance id. Filled by initDecorateItems, saveEditItems and
	/// InitPreviewItems. An unsaved item (instance id -1) is kept in curEditItem, not here.
	/// </summary>
	private  IntObjectMap<DecorateItemEntity>        itemEntityMap;
	/// <summary>
	/// Area entities keyed by area id, one per unlocked area, created by initAreaGrid.
	/// </summary>
	private  IntObjectMap<DecorateAreaEntity>        areaEntityMap;
	/// <summary>
	/// Hidden marker objects, one per area id, created by RefreshDecorateTips at an area's sign
	/// position and reused on later refreshes. Each is named "area_&lt;id&gt;_anchor", so ClearArea
	/// destroys it.
	/// </summary>
	private  IntObjectMap<GameObject>                areaAnchorMap  = new IntObjectMap<GameObject>(4);
	/// <summary>
	/// The one item being placed or moved. An instance id of -1 means the server has not stored it
	/// yet.
	/// </summary>
	private  DecorateItemEntity                      curEditItem;
	/// <summary>
	/// Busy flag for batch server requests in putAllOnGrid and clearAllDecorate. While set, a
	/// second request returns at once. The request callback clears it.
	/// </summary>
	private  bool                                    decorating = false;
	/// <summary>
	/// Data being displayed: the LoadAll argument when visiting, otherwise filled lazily from the
	/// player's own data for blockId.
	/// </summary>
	private  DecorateData                            curDecorateData;
	/// <summary>
	/// Once true, LoadAll skips resource loading and builds the area directly. BackToLogin sets it
	/// back to false.
	/// </summary>
	private  bool                                    loadResComplete;
	/// <summary>
	/// Resource ids loaded by LoadAll and released by BackToLogin.
	/// </summary>
	private  IntSet                                  resourceSet = new IntSet();
	/// <summary>
	/// Set through showEidtArea. It decides whether area grids are shown, whether NPCs may appear
	/// and which clamping branch GetCameraPosition uses.
	/// </summary>
	public   bool                                    IsEditMode;
	/// <summary>
	/// Added to the x of every cell position in RefreshAreaBorder. Cells with positive x get
	/// offsetX_left, the rest get offsetX_right.
	/// </summary>
	private  float                                   offsetX_left  = 1f;
	private  float                                   offsetX_right = 1f;
	/// <summary>
	/// Four clamp values set by RefreshAreaBorder: x of border slots 0 and 1, then z of slots 2 and
	/// 3. MoveToItem and GetCameraPosition use them.
	/// </summary>
	private  float[]                                 border;
	/// <summary>
	/// Extreme cell positions: slot 0 has the smallest x, 1 the largest x, 2 the smallest z, 3 the
	/// largest z. The slots start as zero vectors and are not reset between refreshes, so the
	/// origin and earlier extremes take part in each comparison.
	/// </summary>
	private  Vector3[]                               borderPosArr  = new Vector3[4];
	/// <summary>
	/// Projected x/z of each border object, filled in the same order as borderGos.
	/// </summary>
	private  Vector2[]                               borderPosArrVe2  = new Vector2[4];
	/// <summary>
	/// Border objects in the order border1, border2, border4, border3. Slot i takes
	/// borderPosArr[i].
	/// </summary>
	private  SList<GameObject>                       borderGos     = new SList<GameObject>();
	private  SList<Vector3>                          borderPos     = new SList<Vector3>();
	/// <summary>
	/// Set when MoveToDecorateArea is called before the root exists. InitDiyArea then replays the
	/// camera move once and clears the flag.
	/// </summary>
	private  bool                                    isWaitGuide;
	public   Transform                               DecorateRoot => decorateRoot;
	private  bool                                    isCameraMoveIn;
	/// <summary>
	/// Configs whose NPC dialogs are waiting. ShowNPCDialog shows them one at a time.
	/// </summary>
	private  SQueue<GDecorateItemConfig>             npcDialogIds = new SQueue<GDecorateItemConfig>();
	/// <summary>
	/// Timeout handle from OnCameraMoveIn. SetNpcVisible(false) cancels it.
	/// </summary>
	private  int                                     timerId;
	private  bool                                    isShowNpc;
	/// <summary>
	/// NPC id mapped to the placed items that NPC may stand beside. RandomNpcPos picks from these
	/// lists.
	/// </summary>
	private  IntObjectMap<SList<DecorateItemEntity>> npcMap = new IntObjectMap<SList<DecorateItemEntity>>();
	/// <summary>
	/// Backing set for RedPoints, loaded on first access from player save data.
	/// </summary>
	private  SSet<int>                               _redPoints;

	public DecorateItemEntity GetCurEditItemEntity()
	{
		return curEditItem;
	}

	/// <summary>
	/// Sets the shared grid step once per instance. DecorateConst.deltaGrid is the grid size scaled
	/// by the cosine of a fixed angle, and getPosByAnchor multiplies every grid offset by it.
	/// </summary>
	public DecorateControl()
	{
		loadResComplete = false;
		itemEntityMap   = new IntObjectMap<DecorateItemEntity>(64);
		areaEntityMap   = new IntObjectMap<DecorateAreaEntity>(64);
		DecorateConst.deltaGrid = Mathf.Cos(0.7853982f) * GGlobal.decorateGridSize;
        IsInPreviewScene=false;
    }

	/// <summary>
	/// On the first call it loads three resources, then in the load callback it sets up the root,
	/// anchor and border objects before InitDiyArea and callback run. So on the first call the
	/// callback runs asynchronously. Later calls build the area and invoke callback straight away.
	/// </summary>
	public void LoadAll(DecorateData decorateData = null, System.Action callback = null)
	{
		if (!loadResComplete)
		{
			resourceSet.clear();
			resourceSet.add(LoadControl.getResourceIDByName(GGlobal.decorateFloor));
			resourceSet.add(LoadControl.getResourceIDByName(GGlobal.decorateEdit));
			resourceSet.add(LoadControl.getResourceIDByName(GGlobal.decorateRoot));
			LoadControl.loadSet(resourceSet, () =>
			{
			    loadResComplete = true;
				// The root is parented under the BuildNewControl scene root. The anchor and four
				// border children are found by path under it, so the prefab must contain those
				// children.
				decorateRoot    = LoadControl.getAsset(GGlobal.decorateRoot).transform;
				decorateRoot.SetParent((Singleton<BuildNewControl>.Instance.SceneRoot.transform));
				anchor = DecorateRoot.Find("anchor");
				border = new float[4];
				// The order of adding decides which borderPosArr slot each object takes in
				// RefreshAreaBorder: border4 gets slot 2 (smallest z) and border3 gets slot 3
				// (largest z).
				borderGos.add(decorateRoot.Find("border/border1").gameObject);
				borderGos.add(decorateRoot.Find("border/border2").gameObject);
				borderGos.add(decorateRoot.Find("border/border4").gameObject);
				borderGos.add(decorateRoot.Find("border/border3").gameObject);
				InitDiyArea(decorateData);
				callback?.Invoke();
			});
		}
		else
		{
			InitDiyArea(decorateData);
			callback?.Invoke();
		}
	}

	/// <summary>
	/// With no visit data, nothing is built unless the player passes the function check for 606.
	/// </summary>
	private void InitDiyArea(DecorateData decorateData) {
		if (decorateData == null && !HGameC.player.func.isFunctionOpen(606)) {
			return;
		}
		// isVisit follows whether data was supplied. Quit calls LoadAll() with no argument, which
		// returns to the player's own area.
		curDecorateData = decorateData;
		isVisit = decorateData != null;
        // Order matters: the root is reparented first, area entities and border follow, then item
        // entities load. isInArea and border clamping depend on the area data being set.
        RefreshParent();
		refreshArea();
		initDecorateItems();
		if (isWaitGuide) {
			MoveToDecorateArea();
			isWaitGuide = false;
		}
	}

	/// <summary>
	/// Edit mode starts only inside the ChangeOutSubMap callback. The camera move, the area display
	/// and clearing the busy flag all wait for it. The flag argument of that callback is ignored.
	/// </summary>
	public void enterEditMode(System.Action callback = null)
	{
        Singleton<SubMapControl>.Instance.ChangeOutSubMap((flag) =>
        {
            moveCameraToArea(callback);
            showEidtArea(true);
            decorating = false;
        });
	}

	/// <summary>
	/// Does nothing when the state is unchanged. Area grids show while editing and NPCs are hidden
	/// while editing.
	/// </summary>
	private void showEidtArea(bool isShow)
	{
		if (IsEditMode == isShow)
		{
			return;
		}
		IsEditMode = isShow;
		areaEntityMap.forEach((k, v) => { v.showArea(isShow); });
		SetNpcVisible(!isShow);
	}


	public void quitEditMode()
	{
		showEidtArea(false);
		// Hides the area grids, which also lets NPCs show again, then dispatches event 677.
		HGameC.player.dispatch(677);
	}

	/// <summary>
	/// 左下角锚点位置转世界坐标系
	/// </summary>
	public Vector3 getPosByAnchor(float gridX, float gridY)
	{
		// Returns zero before LoadAll has found the anchor.
		if (anchor == null)
		{
			return Vector3.zero;
		}

		// The result is local to decorateRoot, and callers add DecorateRoot's position to get a
		// world point. Example: grid (2, 1) gives anchor.localPosition + right*2*deltaGrid +
		// down*1*deltaGrid.
		return anchor.localPosition + DecorateConst.right * (gridX * DecorateConst.deltaGrid) +
		       DecorateConst.down  * (gridY * DecorateConst.deltaGrid);
	}

	/// <summary>
	/// 判断与原有基础地板物品是否有交集，true为重叠,false为没有交集
	/// </summary>
	public bool isOverlay(DecorateItemEntity moveEntity)
	{
		// decorateType 3 items collide only with other type-3 items, and every other type collides
		// only with non-3 types, so type 3 is a separate layer. The entity itself is skipped by
		// InstanceId. Once the flag is set, later entries are still visited but no longer tested.
		var overlay = false;
	    itemEntityMap.forEach((k, v) => {
	        if (!overlay && v.InstanceId != moveEntity.InstanceId)
	        {
	            if ((moveEntity.decorateItemConfig.decorateType == 3 &&
	                 v.decorateItemConfig.decorateType          == 3) ||
	                (moveEntity.decorateItemConfig.decorateType != 3 &&
	                 v.decorateItemConfig.decorateType          != 3))
	            {
	                // Inclusive rectangle test on cells. Example: a mover at x=2 with real width 2
	                // covers cells 2..3. Another item at x=3 with width 1 covers cell 3. Since
	                // 2-1+2=3>=3 and 2<3+1, the x ranges overlap, and the y ranges are tested the
	                // same way.
	                if (moveEntity.gridPosX - 1 + moveEntity.getRealGridX() >= v.gridPosX &&
	                    moveEntity.gridPosX                                 <  v.gridPosX + v.getRealGridX() &&
	                    moveEntity.gridPosY - 1 + moveEntity.getRealGridY() >= v.gridPosY &&
	                    moveEntity.gridPosY                                 <  v.gridPosY + v.getRealGridY())
	                {
	                    overlay = true;
	                }
	            }
	        }
	    });
		return overlay;
	}

	/// <summary>
	/// Same test for a config that is not placed yet. Width and height are swapped when isRotate is
	/// set, and no self-skip is needed because the candidate is not in the map.
	/// </summary>
	private bool isOverlay(GDecorateItemConfig decorateItemConfig, int[] defaultPos, bool isRotate = false)
	{
		var overlay = false;
		int curGridX = isRotate ? decorateItemConfig.gridY : decorateItemConfig.gridX;
		int curGridY = isRotate ? decorateItemConfig.gridX : decorateItemConfig.gridY;

	    itemEntityMap.forEach( (k, v) => {
	        if (!overlay)
	        {
	            if ((decorateItemConfig.decorateType == 3 &&
	                 v.decorateItemConfig.decorateType == 3) ||
	                (decorateItemConfig.decorateType != 3 &&
	                 v.decorateItemConfig.decorateType != 3))
	            {
	                if (defaultPos[0]           - 1 + curGridX >= v.gridPosX &&
	                    defaultPos[0]           < v.gridPosX         + v.getRealGridX() &&
	                    defaultPos[1]           - 1 + curGridY >= v.gridPosY &&
	                    defaultPos[1]           < v.gridPosY         + v.getRealGridY())
	                {
	                    overlay = true;
	                }
	            }
	        }
	    });
		
		return overlay;
	}

	/// <summary>
	/// Tries the unrotated footprint first. If that does not fit and the config allows rotation, it
	/// tries the swapped footprint at the same cell. Returns null, with isRotate false, when
	/// neither fits.
	/// </summary>
	private int[] findValidGrid(int x, int y, GDecorateItemConfig decorateItemConfig,out bool isRotate)
	{
		isRotate = false;
		if (isInArea(x, y, decorateItemConfig.gridX, decorateItemConfig.gridY) &&
		    !isOverlay(decorateItemConfig, new[] {x, y}))
		{
			return new[] {x, y};
		}
		if (decorateItemConfig.canRotate &&
		    isInArea(x, y, decorateItemConfig.gridY, decorateItemConfig.gridX) &&
		    !isOverlay(decorateItemConfig, new[] {x, y}, true))
		{
			isRotate = true;
			return new[] {x, y};
		}
		return null;
	}

	/// <summary>
	/// Full scan. The outer loop runs GGlobal.decorateArea[0] rows used as y, the inner loop runs
	/// decorateArea[1] columns used as x, and the first fitting cell in that order wins.
	/// </summary>
	private int[] findValidGrid(int id, out bool isRotate)
	{
		GDecorateItemConfig decorateItemConfig = GDecorateItemConfig.getG(id);
		isRotate = false;
		for (int i = 0; i < GGlobal.decorateArea[0]; i++)
		{
			for (int j = 0; j < GGlobal.decorateArea[1]; j++)
			{
				var itemPos = findValidGrid(j, i, decorateItemConfig, out isRotate);
				if (itemPos != null)
				{
					return itemPos;
				}
			}
		}

		return null;
	}

	/// <summary>
	/// Searches outward from the cell under the camera. It tries the center, then square rings of
	/// radius 1..min(centerX, centerY) around it, and finally the full scan. Example: center (5,3)
	/// gives rings up to radius 3, and ring 1 covers x 4..6, y 2..4.
	/// </summary>
	private int[] findValidGrid2(int id, out bool isRotate)
	{
		GDecorateItemConfig decorateItemConfig = GDecorateItemConfig.getG(id);
		isRotate = false;
		CalcCameraCenterToGrid(out int centerX, out int centerY);
		int[] itemPos = findValidGrid(centerX, centerY, decorateItemConfig, out isRotate);
		if (itemPos != null)
		{
			return itemPos;
		}

		// Keys are x*1000+y, so a cell that an inner ring already tested is skipped in outer
		// rings. The list starts with 0, which is the key of cell (0,0), so that cell is left to
		// the full scan. The center is not stored, so ring 1 tests it again.
		IntList list = new IntList();
		list.add(0);
		// A negative center coordinate makes minLen negative, so the ring search is skipped and
		// only the full scan runs.
		int minLen = centerX < centerY ? centerX : centerY;
		for (int i = 1; i <= minLen; i++)
		{
			for (int j = -i; j <= i; j++)
			{
				for (int k = -i; k <= i; k++)
				{
					int indexX = centerX + j;
					int indexY = centerY + k;
					if (!list.contains((indexX * 1000 + indexY)))
					{
						itemPos = findValidGrid(indexX, indexY, decorateItemConfig, out isRotate);
						if (itemPos != null)
						{
							return itemPos;
						}
						list.add((indexX * 1000 + indexY));
					}
				}
			}
		}

		return findValidGrid(id, out isRotate);
	}

	/// <summary>
	/// Projects the anchor along forward onto a fixed height plane, the same projection
	/// RefreshAreaBorder and MoveToItem use. It then turns the camera's x/z offset from that point
	/// into two axes: z=(sx+sz)/2 and x=(sx-sz)/2. Example: an offset (6, 2) gives centerX 4 and
	/// centerY 2. The casts truncate toward zero.
	/// </summary>
	private void CalcCameraCenterToGrid(out int centerX, out int centerY)
	{
		float endPosY = Mathf.Abs(anchor.position.y - 43.3f);
		Vector3 adjacent = (anchor.position - endPosY / Mathf.Tan(0.5235988f) * Vector3.forward);
		Vector3 sub = CameraMoveControl.Instance.cameraMove.transform.position - adjacent;
		var z = (sub.x + sub.z) / 2;
		var x = sub.x - z;
		centerX = (int)z;
		centerY = (int)x;
	}

	/// <summary>
	/// 判断指定坐标能否摆下装修物件
	/// </summary>
	public bool isGridValid(int id, int posX, int posY)
	{
		GDecorateItemConfig decorateItemConfig = GDecorateItemConfig.getG(id);
		if (isInArea(posX, posY, decorateItemConfig.gridX, decorateItemConfig.gridY) &&
		    !isOverlay(decorateItemConfig, new[] {posX, posY}))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 一键摆放
	/// </summary>
	public void putAllOnGrid(int themeId)
	{
		// Uses the player's own data for blockId, not curDecorateData, so it works on the player's
		// room even after a visit. If any item is already placed, it shows a tip and stops.
		DecorateData curDecorateData = HGameC.player.decorate.getHPartData().decorateDoMap.get(blockId);
		if (curDecorateData == null)
		{
			return;
		}
		if (curDecorateData.itemInfos.Count > 0)
		{
			HGameUI.getTips().showText(GTextEnum.Decorate_no_place);
			return;
		}
		if (decorating == true)
		{
			return;
		}

		decorating = true;
		SList<DecorateItemPosData> posDos = new SList<DecorateItemPosData>();
		// Takes only owned items of the theme with totalNum >= buyCount. It adds one entry per
		// copy i, using defaultGridPos[i] and defaultRotate[i]. Copies without a default entry, or
		// whose rotated footprint leaves the unlocked area, are dropped. Overlap is not checked
		// here.
		HGameC.player.decorate.getHPartData().dcItems.forEach((k, v) =>
		{
			var itemConfig = GDecorateItemConfig.getG(k);
			if (itemConfig.skinType == themeId && v.totalNum >= itemConfig.buyCount)
			{
				for (var i = 0; i < itemConfig.buyCount; i++)
				{
					if (itemConfig.defaultRotate.Length > i && itemConfig.defaultGridPos[i].Length > 1)
					{
						int gridX = itemConfig.defaultRotate[i] == 1 ? itemConfig.gridY : itemConfig.gridX;
						int gridY = itemConfig.defaultRotate[i] == 1 ? itemConfig.gridX : itemConfig.gridY;
						if (isInArea(itemConfig.defaultGridPos[i][0], itemConfig.defaultGridPos[i][1], gridX, gridY))
						{
							DecorateItemPosData decorateItemPosData = new DecorateItemPosData()
							{
								itemId = k,
								rotate = itemConfig.defaultRotate[i] == 1,
								pos    = new int[] {itemConfig.defaultGridPos[i][0], itemConfig.defaultGridPos[i][1]}
							};
							posDos.add(decorateItemPosData);
						}
					}
				}
			}
		});
		if (posDos.Count > 0)
		{
			// On success, initDecorateItems creates entities for the new instance ids and event
			// 646 is dispatched. The busy flag is cleared whatever the result.
			HGameC.player.decorate.DecorateAll(blockId, posDos, false, (result, instanceId) =>
			{
				if (result)
				{
					initDecorateItems();
					HGameC.player.dispatch(646);
				}
				decorating = false;
			});
		}
		else
		{
			decorating = false;
		}
	}

	/// <summary>
	/// Garbage children are matched by child order to the number of unlocked areas. Example: with 2
	/// unlocked areas, children 0 and 1 fade out and children 2 and above are shown at full alpha.
	/// In a visit room all of them are hidden.
	/// </summary>
	private void ShowGarbage()
	{
		int itemCount = 0;
		DecorateData curDecorateData = HGameC.player.decorate.getHPartData().decorateDoMap.get(blockId);
		if (curDecorateData != null && curDecorateData.unlockedArea.Count > 0)
		{
			itemCount = curDecorateData.unlockedArea.Count;
		}

        // Returns when room 300 is not loaded. Its house/item_garbage child is then used without a
        // null check.
        RoomEntity decorateRoomEntity = BuildNewControl.Instance.GetRoomEntityById(300);
        if (decorateRoomEntity == null)
        {
            return;
        }
		Transform trans = decorateRoomEntity.transform.Find("house/item_garbage");
		for (int i = 0; i < trans.childCount; i++)
		{
			GameObject go = trans.GetChild(i).gameObject;
			if (CommunityControl.Instance.IsInVisitRoom)
			{
				go.SetActive(false);
				continue;
			}

			SpriteRenderer[] renderers = go.GetComponentsInChildren<SpriteRenderer>();
			if (itemCount <= i)
			{
				//恢复正常颜色
				for (var j = 0; j < renderers.Length; j++)
				{
					var color = renderers[j].color;
					renderers[j].color = new Color(color.r, color.g, color.b, 1f);
				}
				go.SetActive(true);
				continue;
			}

			// count is incremented synchronously for each renderer, so it already equals
			// renderers.Length when any fade finishes. The first finished one-second fade
			// deactivates the object.
			int count = 0;
			for (var j = 0; j < renderers.Length; j++)
			{
				++count;
				renderers[j].DOFade(0f, 1f).onComplete = () =>
				{
					if (count >= renderers.Length)
					{
						go.SetActive(false);
					}
				};
			}
		}
		
	}
	/// <summary>
	/// Places item 10008 at a searched cell, and opens the put UI only when a cell was found.
	/// </summary>
	public void createDecerateItem()
	{
		if (createDecerateItem(10008))
		{
			openUI();
		}
	}

	/// <summary>
	/// With posX and posY both -1, findValidGrid2 searches a cell and may choose the rotated
	/// footprint. Explicit coordinates are used as given, unrotated and unchecked. Returns false
	/// with a tip only when the search finds nothing, and true as soon as loading starts.
	/// </summary>
	public bool createDecerateItem(int id, int posX = -1, int posY = -1, System.Action<Vector3> callback = null)
	{
		DecorateItemEntity decorateItemEntity;
		int[] defaultPos = {posX, posY};
		bool isRotate    = false;
		if (posX == -1 && posY == -1)
		{
			defaultPos = findValidGrid2(id, out isRotate);
		}

		if (defaultPos != null)
		{
			DecorateItemPosData decorateItemPosData = new DecorateItemPosData()
			{
				rotate = isRotate,
				itemId = id,
				pos    = defaultPos
			};
			// Created with instance id -1, so it stays out of itemEntityMap until saveEditItems
			// succeeds.
			decorateItemEntity = new DecorateItemEntity(-1, decorateItemPosData);
			// curEditItem is set only once the asset has loaded. The callback receives the item's
			// world position, which callers use for camera moves.
			decorateItemEntity.loadComplete            = () =>
			{
				decorateItemEntity.showSelectState();
				curEditItem = decorateItemEntity;
				callback?.Invoke(decorateItemEntity.GetCurrentObject().transform.position);
			};
			decorateItemEntity.LoadAsset();
		}
		else
		{
			HGameUI.getTips().showText(GTextEnum.Decorate_place_noplot);
			return false;
		}

		return true;
	}

	/// <summary>
	/// 访问：从服务器下载的decorateItemDatas  本地：玩家的unlockedArea
	/// </summary>
	private void initDecorateItems()
	{
		if (curDecorateData == null)
		{
			curDecorateData = HGameC.player.decorate.getHPartData().decorateDoMap.get(blockId);
		}

		if (curDecorateData == null)
		{
			return;
		}

		curDecorateData.itemInfos.forEach((k, v) =>
		{
			if (!itemEntityMap.contains(k))
			{
				DecorateItemEntity decorateItemEntity = new DecorateItemEntity(k, v);
				decorateItemEntity.LoadAsset();
				itemEntityMap.put(k, decorateItemEntity);
			}
		});
	}

	/// <summary>
	/// Sends the item's id, rotation and grid position with its current instance id, which is -1
	/// for a new item. On success the entity is stored under the id the server returned before
	/// saveDecerateItemData and the place log run. On failure the item stays selected.
	/// </summary>
	public void saveEditItems()
	{
		if (curEditItem == null)
		{
			return;
		}

		if (curEditItem.isChanged())
		{
			DecorateItemPosData decorateItemPosData = new DecorateItemPosData()
			{
				itemId = curEditItem.decorateItemConfig.id,
				rotate = curEditItem.isRotate,
				pos    = new int[] {curEditItem.gridPosX, curEditItem.gridPosY}
			};
			HGameC.player.decorate.Decorate(blockId, curEditItem.InstanceId, decorateItemPosData, (result, instanceId) =>
			{
				if (result)
				{
					curEditItem.hideSelectState();
					if (!itemEntityMap.contains(instanceId))
					{
						itemEntityMap.put(instanceId, curEditItem);
					}
					curEditItem.saveDecerateItemData(instanceId);
					PutLog(curEditItem);
					curEditItem = null;
				}
			});
		}
		else
		{
			curEditItem.hideSelectState();
			curEditItem = null;
		}
		// Dispatched straight away, before the server reply arrives.
		HGameC.player.dispatch(646);
	}

	/// <summary>
	/// An unsaved item (-1) is just disposed locally. A saved one is sent to UnDecorate, and only
	/// after success is it logged, removed from the map and disposed. The final false is the same
	/// flag clearAllDecorate passes as isPreview.
	/// </summary>
	public void cancelEditItems()
	{
		if (curEditItem != null)
		{
			if (curEditItem.InstanceId == -1)
			{
				curEditItem.dispose();
				curEditItem = null;
			}
			else
			{
				IntList instanceIds = new IntList(1);
				instanceIds.add(curEditItem.InstanceId);
				HGameC.player.decorate.UnDecorate(blockId, instanceIds, (result) =>
				{
					if (result)
					{
						TakeBackLog(curEditItem);
						if (itemEntityMap.contains(curEditItem.InstanceId))
						{
							itemEntityMap.remove(curEditItem.InstanceId);
						}

						curEditItem.dispose();
						curEditItem = null;
					}
				},false);
			}
		}
		HGameC.player.dispatch(646);
	}

	/// <summary>
	/// Touch is disabled first. Re-enabling is appended to the caller's callback, so it runs after
	/// the caller's own actions.
	/// </summary>
	public void moveCameraToArea(System.Action callback = null)
	{
		GGameC.touch.SetBuildingAndUITouchEnable(false);
		callback += () => { GGameC.touch.SetBuildingAndUITouchEnable(true); };
		var posArray = getAreaCenterPosArray();
		if (posArray != null && posArray.Length > 3)
		{
			// Targets the middle of the unlocked bounding box. Example: bounds (0,0,9,5) give grid
			// (4.5, 2.5), converted to local and then world position.
			Vector3 endPos = getPosByAnchor(((posArray[0] + posArray[2]) / 2f), ((posArray[1] + posArray[3]) / 2f));
			endPos += DecorateRoot.transform.position;
			CameraMoveControl.Instance.MoveToSceneTargetPosition(endPos, callback);
		}
	}
	
	/// <summary>
	/// When the root is not loaded yet, the request is stored in isWaitGuide and replayed by
	/// InitDiyArea.
	/// </summary>
	public void MoveToDecorateArea() {
		if (decorateRoot == null)	{
			isWaitGuide = true;
			return;
		}
	    
		GGameC.touch.SetBuildingAndUITouchEnable(false);

		// The sign position (7.5, 3.5) is used only when the first-area config is missing. On
		// arrival touch is re-enabled and guide event 1028 fires.
		float[] signPos = { 7.5f, 3.5f };
	    GDecorateAreaConfig areaConfig = GDecorateAreaConfig.getG(GGlobal.decorateFirstAreaId);
		if (areaConfig != null) {
			signPos = areaConfig.signPos;
	    }

		Vector3 endPos = getPosByAnchor(signPos[0], signPos[1]);
		endPos += DecorateRoot.transform.position;
		CameraMoveControl.Instance.MoveToSceneTargetPosition(endPos, () =>
		{
			GGameC.touch.SetBuildingAndUITouchEnable(true);
			GameC.guide.triggerEvent(1028, "MoveToDecorateAreaEnd");
		});
	}
	
	/// <summary>
	/// Same target as MoveToDecorateArea but set at once, without animation. It needs DecorateRoot
	/// to exist.
	/// </summary>
	public void SetCameraToFirstArea() {
	    float[] signPos = {7.5f, 3.5f};
	    GDecorateAreaConfig areaConfig = GDecorateAreaConfig.getG(GGlobal.decorateFirstAreaId);
	    if (areaConfig != null) {
	        signPos = areaConfig.signPos;
	    }
	    
	    Vector3 endPos = getPosByAnchor(signPos[0], signPos[1]);
	    endPos += DecorateRoot.transform.position;
	    CameraMoveControl.Instance.SetPositionByItemPos(endPos);
	}

	public void moveCameraToCurItem(float offestX, System.Action callback = null)
	{
		if (curEditItem == null || curEditItem.transform == null)
		{
			return;
		}
		// On screens narrower than 1.4:1, such as 4:3 (1.33), the offset is replaced with 2.
		if (Screen.width * 1f / Screen.height < 1.4f)
		{
			offestX = 2f;
		}

		CameraMoveControl.Instance.MoveToSceneTargetPosition(curEditItem.transform.position + new Vector3(offestX, 0, 0),
			callback);
	}

	public void moveCameraToItem(Vector3 pos, System.Action callback = null)
	{
		int offestX = 0;
		if (Screen.width * 1f / Screen.height < 1.4f)
		{
			offestX = 2;
		}

		CameraMoveControl.Instance.MoveToSceneTargetPosition(pos + new Vector3(offestX, 0, 0), callback);
	}

	/// <summary>
	/// Starts from the first config in the dictionary's value list with a zero array, so the box
	/// always includes grid (0,0). It then merges every other unlocked area. The result is {minX,
	/// minY, maxX, maxY}.
	/// </summary>
	private int[] getAreaCenterPosArray()
	{
		GDecorateAreaConfig decorateAreaConfig = GDecorateAreaConfig.getGDic().getValueList()[0];
		int                 defaultArea        = decorateAreaConfig.id;
		int[]               posArray           = getAreaCenterPosArray(decorateAreaConfig.id, new int[4]);
		DecorateData        curDecorateData    = HGameC.player.decorate.getHPartData().decorateDoMap.get(blockId);
		if (curDecorateData != null)
		{
			curDecorateData.unlockedArea.forEach(areaId =>
			{
				if (areaId != defaultArea)
				{
					posArray = getAreaCenterPosArray(areaId, posArray);
				}
			});
		}

		return posArray;
	}

	/// <summary>
	/// Each area row is an inclusive {minX, minY, maxX, maxY} rectangle, the same layout isInArea
	/// reads. Every rectangle of the area widens the running bounds.
	/// </summary>
	private int[] getAreaCenterPosArray(int areaId, int[] posArray)
	{
		int minX = posArray[0];
		int minY = posArray[1];
		int maxX = posArray[2];
		int maxY = posArray[3];

		int[][] isInAreaArray = GDecorateAreaConfig.getG(areaId).area;
		for (int i = 0; i < isInAreaArray.Length; i++)
		{
			if (isInAreaArray[i][0] < minX)
			{
				minX = isInAreaArray[i][0];
			}
			if (isInAreaArray[i][1] < minY)
			{
				minY = isInAreaArray[i][1];
			}
			if (isInAreaArray[i][2] > maxX)
			{
				maxX = isInAreaArray[i][2];
			}
			if (isInAreaArray[i][3] > maxY)
			{
				maxY = isInAreaArray[i][3];
			}
		}

		return new int[] {minX, minY, maxX, maxY};
	}

	/// <summary>
	/// ShowGarbage runs even when there is no data. Area entities are created for unlocked ids that
	/// have none yet. Tips are skipped while visiting unless unlockItem is set, and the border is
	/// always recomputed.
	/// </summary>
	public void refreshArea(bool unlockItem = false)
	{
		ShowGarbage();
		DecorateData curDecorateData = HGameC.player.decorate.getHPartData().decorateDoMap.get(blockId);
		if(curDecorateData==null)
		{
			return;
		}
		curDecorateData.unlockedArea.forEach(initAreaGrid);

		if (unlockItem)
		{
			RefreshDecorateTips();
			RefreshAreaBorder();
		}
		else
		{
			if (!isVisit)
			{
				RefreshDecorateTips();
			}
			RefreshAreaBorder();
		}
	}

	/// <summary>
	/// Shows a tip for one still-locked area. It runs only when function 606 is open and the player
	/// is in the main hall.
	/// </summary>
	public void RefreshDecorateTips()
	{
		if (!HGameC.player.func.isFunctionOpen(606))
		{
			return;
		}

		if (!HGameC.player.hscene.isMainHall()) {
			return;
		}

		IntObjectMap<GDecorateAreaConfig> areaConDic    = GDecorateAreaConfig.getGDic().clone();
		DecorateData curDecorateData = HGameC.player.decorate.getHPartData().decorateDoMap.get(blockId);
		if (curDecorateData == null)
		{
			return;
		}
		curDecorateData.unlockedArea.forEach(areaId =>
		{
			if (areaConDic.contains(areaId))
			{
				areaConDic.remove(areaId);
			}
		});
		var areaList = areaConDic.getValueList();
		// Areas with no unlock condition sort first. When both conditions have two values, they
		// are ordered by the second value ascending, so [1,5] and [1,3] put the [1,3] area first.
		// Other pairs compare equal.
		areaList.sort((GDecorateAreaConfig A, GDecorateAreaConfig B) =>
		{
			if (A.unlockCondition.Length == 0) return -1;
			if (B.unlockCondition.Length == 0) return 1;
			if (A.unlockCondition.Length == 2 && B.unlockCondition.Length == 2)
			{
				return A.unlockCondition[1] - B.unlockCondition[1];
			}
			return 0;
		});
		// The old tip is removed before the new one is added, so at most one decorate tip is shown
		// from here.
		HGameUI.sceneTips.RemoveDecorate();
		if (areaList.Count != 0)
		{
			var id = areaList[0].id;
			var anchorTrans = areaAnchorMap.get(id);
			if (anchorTrans == null)
			{
				GDecorateAreaConfig decorateAreaConfig = GDecorateAreaConfig.getG(id);
				Vector3            pos                 = getPosByAnchor(decorateAreaConfig.signPos[0], decorateAreaConfig.signPos[1]);
				anchorTrans = new GameObject();
				anchorTrans.SetActive(false);
				anchorTrans.transform.SetParent(DecorateRoot);
				anchorTrans.transform.localPosition = pos;
				anchorTrans.name                    = "area_" + id + "_anchor";
				areaAnchorMap.put(id, anchorTrans);
			}
			HGameUI.sceneTips.RefreshComponent<DecorateTipsComponent>(id, anchorTrans);
		}
	}

	/// <summary>
	/// In the Community state the answer comes from the player's unlocked areas. Otherwise it comes
	/// from the area entities built locally.
	/// </summary>
	public bool CheckHasArea()
	{
		if (GameStateMachine.Instance.CurrentState == GameState.Community)
		{
			DecorateData curDecorateData = HGameC.player.decorate.getHPartData().decorateDoMap.get(blockId);
			if (curDecorateData == null)
			{
				return false;
			}

			return curDecorateData.unlockedArea != null && curDecorateData.unlockedArea.Count > 0;
		}

		if (areaEntityMap == null)
		{
			return false;
		}

		if (areaEntityMap.Count == 0)
		{
			return false;
		}

		return true;
	}

	private void initAreaGrid(int id)
	{
		if (areaEntityMap.contains(id))
		{
			return;
		}

		DecorateAreaEntity decorateAreaEntity = new DecorateAreaEntity(id);
		areaEntityMap.put(id, decorateAreaEntity);
	}

	/// <summary>
	/// Every cell of the footprint must lie in some unlocked area. Example: gridX 2 with width 3
	/// checks columns 2, 3 and 4. A zero width or height checks nothing and returns true.
	/// </summary>
	public bool isInArea(int gridX, int gridY, int realGridX, int realGridY)
	{
		for (int i = gridX; i < gridX + realGridX; i++)
		{
			for (int j = gridY; j < gridY + realGridY; j++)
			{
				if (!isInArea(i, j))
				{
					return false;
				}
			}
		}

		return true;
	}

	/// <summary>
	/// Inclusive bounds. Reads the player's data for blockId, not curDecorateData, so placement
	/// uses the player's own unlocked areas.
	/// </summary>
	private bool isInArea(int gridX, int gridY)
	{
		bool isIn = false;
		IntList listArea = HGameC.player.decorate.getHPartData().decorateDoMap.get(blockId).unlockedArea;
		for (int i = 0; i < listArea.Count; i++)
		{
			int[][] isInAreaArray = GDecorateAreaConfig.getG(listArea[i]).area;
			foreach (var isInArea in isInAreaArray)
			{
				if (gridX >= isInArea[0] && gridY >= isInArea[1] && gridX <= isInArea[2] && gridY <= isInArea[3])
				{
					isIn = true;
					break;
				}
			}

			if (isIn)
			{
				break;
			}
		}
		return isIn;
	}
	/// <summary>
	/// Lists every footprint cell as "x:y,". Example: (1, 2, 2, 1) gives "1:2,2:2,", with a
	/// trailing comma.
	/// </summary>
	public string getGridIds(int gridX, int gridY, int realGridX, int realGridY)
	{
		string result = string.Empty;
		for (int i = gridX; i < gridX + realGridX; i++)
		{
			for (int j = gridY; j < gridY + realGridY; j++)
			{
				result += i + ":" + j + ",";
			}
		}

		return result;
	}

	/// <summary>
	/// Walks every cell of every unlocked area rectangle, shifts its x by the offsets and keeps the
	/// extreme positions in borderPosArr.
	/// </summary>
	private void RefreshAreaBorder()
	{
		IntList listArea = HGameC.player.decorate.getHPartData().decorateDoMap.get(blockId).unlockedArea;
		for (int i = 0; i < listArea.Count; i++)
		{
			int[][] isInAreaArray = GDecorateAreaConfig.getG(listArea[i]).area;
			foreach (var isInArea in isInAreaArray)
			{
				int xCount = isInArea[2] - isInArea[0] + 1;
				int yCount = isInArea[3] - isInArea[1] + 1;
				for (int j = 0; j < xCount; j++)
				{
					for (int k = 0; k < yCount; k++)
					{
						Vector3 pos = getPosByAnchor(isInArea[0] + j, isInArea[1] + k);
						pos = new Vector3(pos.x > 0 ? pos.x + offsetX_left : pos.x + offsetX_right, pos.y, pos.z);
						if (borderPosArr[0].x > pos.x)
						{
							borderPosArr[0] = pos;
						}
						if (borderPosArr[1].x < pos.x)
						{
							borderPosArr[1] = pos;
						}
						if (borderPosArr[2].z > pos.z)
						{	
							borderPosArr[2] = pos;
						}
						if (borderPosArr[3].z < pos.z)
						{
							borderPosArr[3] = pos;
						}
					}
				}
			}
		}

		// Each border object is placed at its slot, then projected along forward onto the fixed
		// height plane. The x/z result is kept in borderPosArrVe2.
		for (int i = 0; i < borderGos.Count; i++)
		{
			borderGos[i].transform.localPosition = borderPosArr[i];
			var position = borderGos[i].transform.position;
			float endPosY = Mathf.Abs(position.y - 43.3f);
			Vector3 value = (position - endPosY / Mathf.Tan(0.5235988f) * Vector3.forward);
            borderPosArrVe2[i]= new Vector2(value.x, value.z);
		}
		
		Transform trans = decorateRoot.Find("border/border1");
		if (trans == null)
		{
			return;
		}
		// The clamp values use border1's height for all four projections. If border1 is missing,
		// the objects are placed but border is left unchanged.
		float endPosY2 = Mathf.Abs(trans.position.y - 43.3f);
		border[0] = (borderGos[0].transform.position - endPosY2 / Mathf.Tan(0.5235988f) * Vector3.forward).x;
		border[1] = (borderGos[1].transform.position - endPosY2 / Mathf.Tan(0.5235988f) * Vector3.forward).x;
		border[2] = (borderGos[2].transform.position - endPosY2 / Mathf.Tan(0.5235988f) * Vector3.forward).z;
		border[3] = (borderGos[3].transform.position - endPosY2 / Mathf.Tan(0.5235988f) * Vector3.forward).z;
	}

	private void openUI()
	{
		if (HGameUI.decoratePut.isShow)
		{
			HGameUI.decoratePut.showOrRefresh();
		}
		else
		{
			HGameUI.decoratePut.show();
		}
	}

	/// <summary>
	/// While another item is being edited, selecting a different one only shows a tip. Otherwise
	/// the area grids are shown and the item becomes curEditItem with the put UI open.
	/// </summary>
	public void setCurChooseEntity(DecorateItemEntity decorateItemEntity)
	{
		if (curEditItem != null && curEditItem.InstanceId != decorateItemEntity.InstanceId)
		{
			HGameUI.getTips().showText(GTextEnum.Decorate_select_put_tips);
			return;
		}
		
		showEidtArea(true);
		if (decorateItemEntity != null)
		{
			curEditItem = decorateItemEntity;
			curEditItem.showSelectState();
			openUI();
		}
	}

	/// <summary>
	/// Dragging is allowed when nothing is being edited or the item is the one being edited.
	/// </summary>
	public bool CheckCanDrag(DecorateItemEntity decorateItemEntity)
	{
		if (curEditItem != null && curEditItem.InstanceId != decorateItemEntity.InstanceId)
		{
			return false;
		}
		return true;
	}

	public bool CheckHasItem()
	{
		if (itemEntityMap.Count == 0)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// 清理物件
	/// </summary>
	public void clearAllDecorate(bool isPreview = false,System.Action callback = null,IntList instanceIds=null)
	{
		if (decorating == true)
		{
			return;
		}
		decorating = true;
		if (instanceIds == null)
		{
			instanceIds = new IntList();
			foreach (var decorateItemEntity in itemEntityMap)
			{
				instanceIds.add(decorateItemEntity.InstanceId);
			}
		}

		HGameC.player.decorate.UnDecorate(blockId, instanceIds, (result) =>
		{
			if (result)
			{
				foreach (var decorateItemEntity in itemEntityMap)
				{
					itemEntityMap.remove(decorateItemEntity.InstanceId);
					decorateItemEntity.dispose();
				}
				curEditItem = null;
				callback?.Invoke();
				HGameC.player.dispatch(646);
			}

			decorating = false;
		},isPreview);
	}

	/// <summary>
	/// 判定一个物件是不是已购买
	/// </summary>
	public bool checkInBuySkins(int id)
	{
		// Reads curDecorateData, so during a visit it checks the visited data.
		if (curDecorateData == null)
		{
			return false;
		}

		if (curDecorateData.buySkins.contains(id))
		{
			return true;
		}

		return false;
	}

	public void ShowOrHideDecorate(bool isShow = true)
	{
		HGameC.player.dispatch(664,isShow);
	}

	/// <summary>
	/// 装修根节点根据场景重置
	/// </summary>
	private void RefreshParent()
	{
		// Passing false keeps the root's local transform when it moves to the current scene root.
		if (DecorateRoot != null && BuildNewControl.Instance.SceneRoot != null)
		{
			DecorateRoot.SetParent(BuildNewControl.Instance.SceneRoot.transform, false);
			DecorateRoot.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Disposes all item and area entities and destroys the area_ markers. The root and loaded
	/// resources stay, so LoadAll can rebuild without reloading. Red points are saved on the way
	/// out.
	/// </summary>
	public void Clear()
	{
		this.itemEntityMap.forEach((id, entity) =>
		{
			entity.dispose();
		});
		this.itemEntityMap?.clear();

		this.areaEntityMap.forEach((id, entity) =>
		{
			entity.dispose();
		});
		this.areaEntityMap?.clear();
		curDecorateData = null;
		curEditItem = null;
		ClearArea();
		SaveRedPointData(); 
	}

	/// <summary>
	/// Also destroys the root and releases the resources. loadResComplete returns to false, so the
	/// next LoadAll loads everything again.
	/// </summary>
	public void BackToLogin() {
		Clear();
		this.loadResComplete = false;
		if (decorateRoot != null) {
			Object.Destroy(decorateRoot.gameObject);
			decorateRoot = null;
		}
		anchor = null;
		border = null;
		borderPos.clear();
		borderGos.clear();
		LoadControl.unloadSet(resourceSet);
		resourceSet.clear();
	}

	private void ClearArea()
	{
		if (DecorateRoot == null)
		{
			return;
		}
		// Object.Destroy takes effect at the end of the frame, so child indices stay valid while
		// this loop runs.
		for (var i = 0; i < DecorateRoot.childCount; i++)
		{
			Transform tran = DecorateRoot.GetChild(i);
			if (tran.name.Contains("area_") == true)
			{
				Object.Destroy(tran.gameObject);
			}
		}

	}
	
	public void TutorialStepLog(int step)
	{
		EventTracker.Instance().Add("tutorial_step", step).LogEvent("diy_tutorial_step");
	}
	
	/// <summary>
	/// The place log also records the total beautification of all current items and the like count.
	/// </summary>
	private void PutLog(DecorateItemEntity decorateItemEntity)
	{
		EventTracker.Instance()
		            .Add("decorateItemId",        decorateItemEntity.decorateItemConfig.id)
		            .Add("decorateGridIds",       decorateItemEntity.getGridIds())
		            .Add("isRotate",              decorateItemEntity.isRotate == true ? 1 : 0)
		            .Add("beautification",        GetBeautification())
		            .Add("thumpsUpNum",           GetLikeCount())
		            .LogEvent("diy_place");
	}
	private void TakeBackLog(DecorateItemEntity decorateItemEntity)
	{
		EventTracker.Instance()
		            .Add("decorateItemId",        decorateItemEntity.decorateItemConfig.id)
		            .Add("decorateGridIds",       decorateItemEntity.getGridIds())
		            .Add("isRotate",              decorateItemEntity.isRotate == true ? 1 : 0)
		            .LogEvent("diy_takeback");
	}

	/// <summary>
	/// Ignores duplicates and configs whose npcDialogId is 0.
	/// </summary>
	public void AddNpcDialog(GDecorateItemConfig config)
	{
		if (npcDialogIds.Contains(config))
		{
			return;
		}
		if (config.npcDialogId != 0)
		{
            npcDialogIds.add(config);
        }
	}
	
	/// <summary>
	/// Passes itself as the dialog's close callback, so the queue drains one dialog after another.
	/// If an item with the config's id is placed, the camera moves to it first.
	/// </summary>
	public void ShowNPCDialog()
	{
		if (npcDialogIds.Count == 0)
		{
			return;
		}

		GDecorateItemConfig config = npcDialogIds.poll();
		var                                itemEntity = itemEntityMap.FirstOrDefault(m => m.decorateItemConfig.id == config.id);
		if (itemEntity != null)
		{
			moveCameraToItem(itemEntity.transform.position,
				() => { HGameUI.novice.showDialog(config.npcDialogId, ShowNPCDialog, null); });
		}
		else
		{
			HGameUI.novice.showDialog(config.npcDialogId, ShowNPCDialog, null);
		}
	}

	/// <summary>
	/// Ignored while visiting. Each set calls a handler even when the value is unchanged, and the
	/// handlers guard themselves with isShowNpc.
	/// </summary>
	public bool IsCameraMoveIn
	{
		get => isCameraMoveIn;
		set
		{
			if (isVisit)
			{
				return;
			}

			isCameraMoveIn = value;
			if (isCameraMoveIn)
			{
				OnCameraMoveIn();
			}
			else
			{
				OnCameraMoveOut();
			}
		}
	}

	/// <summary>
	/// Does nothing outside the main hall. Hiding also cancels the pending show timer, and NPCs are
	/// never shown while IsEditMode is true.
	/// </summary>
	public void SetNpcVisible(bool isVisible)
	{
		if (!HGameC.player.hscene.isMainHall())
		{
			return;
		}
		if (!isVisible)
		{
			isShowNpc = false;
			TimeDriver.instance.clearTimeOut(timerId);
		}

		if (isVisible && !IsEditMode)
		{
			CharaterControl.Instance.SetDecorateNpcVisible(true);
		}
		else
		{
			CharaterControl.Instance.SetDecorateNpcVisible(false);
		}
	}

	//进入场景
	private void OnCameraMoveIn()
	{
		// Starts only once per entry, and not in edit mode. After a 3000 timeout it moves the NPCs
		// and shows them, unless the camera leaves first and cancels it.
		if (isShowNpc || IsEditMode)
		{
			return;
		}

		isShowNpc = true;
		TimeDriver.instance.clearTimeOut(timerId);
		timerId = TimeDriver.instance.setTimeOut(() =>
		{
			timerId = -1;
			RandomNpcPos();
			SetNpcVisible(true);
		},3000);
	}

	//离开场景
	private void OnCameraMoveOut()
	{
		if (!isShowNpc)
		{
			return;
		}
		SetNpcVisible(false);
	}

	/// <summary>
	/// Even-odd ray test: each edge that crosses the horizontal line through p to the right of p
	/// flips the result. Example: square (0,0),(2,0),(2,2),(0,2) with p=(1,1) gives one crossing,
	/// on the x=2 edge, so the point is inside. The half-open y test counts a shared vertex once
	/// and skips horizontal edges, so the division never has a zero denominator.
	/// </summary>
	private bool ContainsPoint(Vector2[] polyPoints, Vector2 p)
	{
		int  j = polyPoints.Length - 1;
		bool inside = false;
		for (int i = 0; i < polyPoints.Length; j = i++)
		{
			Vector2 pi = polyPoints[i], pj = polyPoints[j];
			if (((pi.y <= p.y && p.y < pj.y) || (pj.y <= p.y && p.y < pi.y)) &&
			    (p.x < (pj.x - pi.x) * (p.y - pi.y) / (pj.y - pi.y) + pi.x))
			{
				inside = !inside;
			}
		}


		return inside;
	}
	public void AddDecorateItemByNpcId(int npcId, DecorateItemEntity itemEntity)
	{
		if (npcMap.contains(npcId))
		{
			npcMap[npcId].add(itemEntity);
			return;
		}

		SList<DecorateItemEntity> itemEntities = new SList<DecorateItemEntity>();
		itemEntities.add(itemEntity);
		npcMap.put(npcId, itemEntities);
	}

	/// <summary>
	/// Removes the first matching reference, then moves all NPCs again. The NPC is removed once its
	/// list is empty, while the empty list stays in npcMap.
	/// </summary>
	public void RemoveDecorateItemByNpcId(int npcId, DecorateItemEntity itemEntity)
	{
		if (!npcMap.contains(npcId))
		{
			return;
		}

		SList<DecorateItemEntity> itemEntities = npcMap[npcId];
		foreach (var entity in itemEntities)
		{
			if (entity == itemEntity)
			{
				itemEntities.removeObj(entity);
				break;
			}
		}

		RandomNpcPos();
		if (itemEntities.length() == 0)
		{
			CharaterControl.Instance.RemoveDecorateNpcById(npcId);
		}
	}

	/// <summary>
	/// Each NPC goes to a random item from its list. Random.Range with int arguments excludes the
	/// upper bound. NPCs whose chosen item has no loaded object stay where they are.
	/// </summary>
	private void RandomNpcPos()
	{
		npcMap.forEach((k, v) =>
		{
			if (v != null && v.length() > 0)
			{
				int randIndex = Random.Range(0, v.Count);
				DecorateItemEntity itemEntity = v[randIndex];
				if (itemEntity != null && itemEntity.GetCurrentObject() != null)
				{
					CharaterControl.Instance.GetDecorateNpcById(k).SetPosByDecorateItem(itemEntity);
				}
			}
		});
	}

	///已拥有的装修物件里是否有Npc
	public bool CheckHasNpc(int npcId)
	{
		// True when any owned item config has this npcId, whether or not the item is placed.
		IntObjectMap<DecorateItemInfoData> dcItems = HGameC.player.decorate.getHPartData().dcItems;
		var result = false;
		dcItems.forEach((key, val) =>
		{
			GDecorateItemConfig config = GDecorateItemConfig.getG(key);
			if (config != null && config.npcId == npcId)
			{
				result = true;
			}
		});
		return result;
	}

	//摆房子，进行拖动的时候，停止所有的粒子
	public void StopAllEffect()
	{
		foreach (var itemEntity in itemEntityMap)
		{
			itemEntity.StopAllEffect();
		}
	}
	
	/// <summary>
	/// Loads lazily. It stays null when player save data is not available yet.
	/// </summary>
	private SSet<int> RedPoints
	{
		get
		{
			if (_redPoints == null)
			{
				InitLocalRedPointData();
			}
			return _redPoints;
		}
	}
	
	/// <summary>
	///  比较
	/// </summary>
	/// <param name="index">红点ID</param>
	public int  GetCountRedPoint(int index)
	{
		// RedPoints is a set, so the count is 0 or 1.
		int count = 0;
		foreach (var id in RedPoints)
		{
			if (id == index)
			{
				count++;
			}
		}

		return count;
	}
	
	/// <summary>
	/// 商店ID  部件类型id
	/// </summary>
	/// <param name="id">部件id</param>
	public bool HasRedPoint(int id, bool isParent = false)
	{
		// With isParent, the id is matched against the skinType or decorateType of any red-point
		// item, so one shop or type entry lights up for any of its items.
		if (isParent)
		{
			foreach (var cfgID in RedPoints)
			{
				GDecorateItemConfig config = GDecorateItemConfig.getG(cfgID);
				if (config != null)
				{
					if (config.skinType == id || config.decorateType == id)
					{
						return true;
					}
				}
			}
		}
		else
		{
			if (RedPoints.Contains(id))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Each real change is saved right away and red point 90 is refreshed.
	/// </summary>
	public void AddORedPoint(int id)
	{
		if(RedPoints.Contains(id))
			return;
		RedPoints.add(id);
		SaveRedPointData();
		
		HGameC.redPoint.refreshOne(90);
	}
	
	public void RemoveRedPoint(int id)
	{
		if(!RedPoints.Contains(id))
			return;
		RedPoints.remove(id);
		SaveRedPointData();
		
		HGameC.redPoint.refreshOne(90);
	}
	
	/// <summary>
	/// Saves and refreshes once at the end, and only when at least one id was removed.
	/// </summary>
	public void RemoveRedPointByList(SList<DecorateItemPosData> datas)
	{
		bool needSave = false;
		foreach (var data in datas)
		{
			if (RedPoints.Contains(data.itemId))
			{
				needSave= true;
				RedPoints.remove(data.itemId);
			}
		}

		if (needSave)
		{
			SaveRedPointData();
			HGameC.redPoint.refreshOne(90);
		}
	}
	
	/// <summary>
	/// 主界面红点
	/// </summary>
	public int GetMainRedPoint()
	{
		return RedPoints.Count;
	}
	
	/// <summary>
	/// The saved string holds ids joined by '-'. A blank string gives an empty set.
	/// </summary>
	private void InitLocalRedPointData()
	{
		if (HGameC.playerSave == null)
		{
			return;
		}

		var redPointStr = HGameC.playerSave.getString(ConstData.DECORATE_RED_POINT_PATH);
		SSet<int> points = null;
		if (!string.IsNullOrWhiteSpace(redPointStr))
		{
			points = redPointStr.SplitEx('-');
		}

		if (points == null)
		{
			_redPoints = new SSet<int>();
		}
		else
		{
			_redPoints = points;
		}
	}
	
	/// <summary>
	/// Skips saving when the set was never loaded, so an unloaded state does not overwrite the
	/// saved string.
	/// </summary>
	private void SaveRedPointData()
	{
		if (_redPoints == null)
		{
			return;
		}
		var redPointStr = _redPoints.SerializeSplitEx('-');
		HGameC.playerSave.setString(ConstData.DECORATE_RED_POINT_PATH, redPointStr);
		Ctrl.localLog("保存diy红点数据成功！");
	}
	
	/// <summary>
	/// 摄像机往有物件的地方移动
	/// </summary>
	public void MoveToItem(Vector3 targetPosition, System.Action callback = null)
	{
		// Projects the target along forward onto the fixed height plane, as RefreshAreaBorder does
		// for the border.
		float endPosY = Mathf.Abs(targetPosition.y - 43.3f);
		Vector3 adjacent = (targetPosition - endPosY / Mathf.Tan(0.5235988f) * Vector3.forward);
		
		
		//摄像机的位置限制
		float cameraDemandLong = 11f;
		try
		{
			cameraDemandLong = CameraMoveControl.Instance.mainCamera.orthographicSize * 2;
		}
		catch (System.Exception)
		{
		}

		// The border rectangle is shrunk by twice the orthographic size, capped at 6.5, and falls
		// back to 11 before the cap if the camera lookup throws. Example: size 4 gives 8, capped
		// to 6.5, so border[0]=-10 gives a left limit of -3.5. Needs border from
		// RefreshAreaBorder.
		float cameraLongOffset = cameraDemandLong > 6.5f ? 6.5f : cameraDemandLong;
		//斜向边框
		var leftLimit = border[0] + cameraLongOffset;
		var rightLimit = border[1] - cameraLongOffset;
		var upLimit = border[2] + cameraLongOffset;
		var downLimit = border[3] - cameraLongOffset;

		if (adjacent.x < leftLimit)
		{
			adjacent.x = leftLimit;
		}
		else if (adjacent.x > rightLimit)
		{
			adjacent.x = rightLimit;
		}
		if (adjacent.z < upLimit)
		{
			adjacent.z = upLimit;
		}
		else if (adjacent.z > downLimit)
		{
			adjacent.z = downLimit;
		}

		CameraMoveControl.Instance.MoveToTargetPosition(adjacent, callback);
	}

	/// <summary>
	/// 摄像机根据不同情况计算自己可以移动的范围
	/// </summary>
	public Vector3 GetCameraPosition(Vector3 targetPosition)
	{
		// The orthographic size is capped at 7 before doubling, so the reach is at most 14. It is
		// scaled down only when the screen is taller than ConstData.BASE_HEIGHT. Example: size 5
		// gives 10, and a screen twice the base height gives 5.
		float cameraDemandLong = 11f;
		try
		{
			float size = CameraMoveControl.Instance.mainCamera.orthographicSize;
			if (size > 7f)
			{
				size = 7f;
			}

			cameraDemandLong = size * 2;
		}
		catch (System.Exception)
		{
		}

		float radio = ConstData.BASE_HEIGHT / Screen.height;
		if (radio < 1f)
		{
			cameraDemandLong *= radio;
		}

		if (IsEditMode && curEditItem != null && curEditItem.transform != null)
		{
			//物件在放置状态
			var position = curEditItem.transform.position;
			float endPosY = Mathf.Abs(position.y - 43.3f);
			Vector3 adjacent = (position - endPosY / Mathf.Tan(0.5235988f) * Vector3.forward);

			// With an item being placed, the target stays within demand-1 of the item's projected
			// position on each axis. Example: a demand of 5 allows 4 either way.
			float offset = cameraDemandLong - 1f; //实际移动范围是物件左右移动1格的范围
			
			if (targetPosition.x < adjacent.x - offset)
			{
				targetPosition.x = adjacent.x - offset;
			}
			else if (targetPosition.x > adjacent.x + offset)
			{
				targetPosition.x = adjacent.x + offset;
			}
			if (targetPosition.z < adjacent.z - offset)
			{
				targetPosition.z = adjacent.z - offset;
			}
			else if (targetPosition.z > adjacent.z + offset)
			{
				targetPosition.z = adjacent.z + offset;
			}
			
		}
		else if(IsEditMode && border != null && border.Length > 3)
		{
			//物件不在放置状态
			float cameraLongOffset = cameraDemandLong > 6.5f ? 6.5f : cameraDemandLong;
			//斜向边框
			var leftLimit = border[0] + cameraLongOffset;
			var rightLimit = border[1] - cameraLongOffset;
			var upLimit = border[2] + cameraLongOffset;
			var downLimit = border[3] - cameraLongOffset;

			if (targetPosition.x < leftLimit)
			{
				targetPosition.x = leftLimit;
			}
			else if (targetPosition.x > rightLimit)
			{
				targetPosition.x = rightLimit;
			}
			if (targetPosition.z < upLimit)
			{
				targetPosition.z = upLimit;
			}
			else if (targetPosition.z > downLimit)
			{
				targetPosition.z = downLimit;
			}
		}else if (loadResComplete && !IsEditMode && border != null
		                          && border.Length > 3 && Time.frameCount % 5 == 0
		                          && !BuildingTaskActionController.Instance.isInTask && HGameC.player.hscene.isMainHall()
		                          && HGameC.player.func.isFunctionOpen(606)
		                          && itemEntityMap is { }
		                          && itemEntityMap.length() > 0)
		{
			//未编辑模式
			float leftLimit = border[0];
			float rightLimit = border[1];
			float upLimit = border[2];
			float downLimit = border[3];
			if (targetPosition.x > leftLimit && targetPosition.x < rightLimit && targetPosition.z < downLimit &&
			    targetPosition.z > upLimit)
			{
				//进了大门
				IsCameraMoveIn = true;
			}
			else
			{
				//离开大门
				IsCameraMoveIn = false;
			}
		}

		return targetPosition;
	}
		
	/// <summary>
	/// True when the viewport point lies strictly inside 0..1 on x and y and the dot product of
	/// camera forward with the computed direction is positive.
	/// </summary>
	private bool IsInViewScreen(Camera camera, Vector3 targetPos)
	{
		var screenPoint    = camera.WorldToViewportPoint(targetPos);
		var targetDir      = (camera.transform.position - screenPoint).normalized;
		var cameraPosition = camera.transform.forward;
		return Vector3.Dot(cameraPosition, targetDir) > 0 && 0 < screenPoint.x && screenPoint.x < 1 && 0 < screenPoint.y && screenPoint.y < 1;
	}

	/// <summary>
	/// Groups the placed entities by config id, so each list holds every copy of one item.
	/// </summary>
	public IntObjectMap<SList<DecorateItemEntity>> GetThemeData()
	{
		IntObjectMap<SList<DecorateItemEntity>> themeData = new IntObjectMap<SList<DecorateItemEntity>>();
		foreach (var itemEntity in itemEntityMap)
		{
			if (themeData.contains(itemEntity.decorateItemConfig.id))
			{
				themeData[itemEntity.decorateItemConfig.id].add(itemEntity);
			}
			else
			{
				SList<DecorateItemEntity> list = new SList<DecorateItemEntity>();
				list.add(itemEntity);
				themeData.put(itemEntity.decorateItemConfig.id, list);
			}
		}

		return themeData;
	}

	public bool CanDecorateThemeExport()
	{
		return IsEditMode;
	}
	public int GetBeautification()
	{
		int result = 0;
		foreach (var itemEntity in itemEntityMap)
		{
			result += itemEntity.decorateItemConfig.beautification;
		}
		return result;
	}

	public int GetLikeCount()
	{
		return HGameC.player.decorate.GetLikeNum();
	}

	public void ShowVisitNpc()
	{
		RandomNpcPos();
		CharaterControl.Instance.SetDecorateNpcVisible(true);
	}

	public bool IsInVisit
	{
		get { return isVisit; }
	}
	
	/// <summary>
	/// Set by EnterPreviewScene and cleared inside Quit's room-exit callback. It blocks a second
	/// entry while one is under way.
	/// </summary>
	public bool IsInPreviewScene;
	
	public void EnterPreviewScene(IntList buildingItems)
	{
		if (IsInPreviewScene)
		{
			return;
		}

		IsInPreviewScene = true;
		// Everything runs behind the loading screen. Clear keeps decorateRoot, so
		// SetCameraToFirstArea can run before LoadAll. LoadAll gets built preview data, which
		// makes isVisit true. NPCs show and the UI mask is lifted 2000 after entering the room.
		HGameUI.loadScene.showLoad(2, () =>
		{
			CharaterControl.Instance.RemoveAllCharacter();
			HGameUI.sceneTips.HideDecorateTips();
			Clear();
			//切换到访问模式
			SwitchRoomControl.SwitchToVisitRoom();
			Singleton<DecorateControl>.Instance.SetCameraToFirstArea();
			LoadAll(GetPreviewData(buildingItems));
			SwitchRoomControl.EnterRoom(GGlobal.communityRoomId, (room) =>
			{
				HGameUI.diyCollectionPreview.SetData(buildingItems).Open();
				TimeDriver.instance.setTimeOut(() =>
                 {
                     HGameC.ui.setUIMaskActive(false);
                     ShowVisitNpc();
                 }, 2000);
			});

		},-1,800);
	}

	public void QuitPreviewScene(System.Action callback = null)
	{
		// In scene 2, when outer icons need moving, event 626 is dispatched first and quitting
		// waits GGlobal.moveItemDuration.
		if ((HGameC.scene.isSceneID(2)) && HGameUI.gameOuter.NeedMoveOuter())
		{
			GGameC.player.dispatch(626);
			TimeDriver.instance.setTimeOut(() =>
			{
				Quit(callback);
			},GGlobal.moveItemDuration);
		}
		else
		{
			Quit(callback);
		}
	}

	/// <summary>
	/// The caller's callback runs before Clear. LoadAll() then reloads the player's own data once
	/// the room is left. The load screen is hidden after 100 if still shown, and the hide callback
	/// checks icons.
	/// </summary>
	private void Quit(System.Action callback = null)
	{
		if (!IsInPreviewScene)
		{
			return;
		}
		HGameUI.loadScene.showLoad(2, () =>
		{
			callback?.Invoke();
			Clear();
			SwitchRoomControl.QuitRoom(GGlobal.communityRoomId, () =>
			{
				IsInPreviewScene = false;
				CharaterControl.Instance.LoadHero();
				LoadAll();
				TimeDriver.instance.setTimeOut(() =>
				{
					if (HGameUI.loadScene.isShow)
					{
						HGameUI.loadScene.hideLoad();
					}
				},100);
			});

		},-1,800);

		HGameUI.loadScene.setHideOverCall(() =>
		{
			HGameUI.gameOuter.CheckIconsFly();
		});
	}

	/// <summary>
	/// One entry per default position of each id, keyed 1, 2, 3… because index is incremented
	/// before each put. Example: ids with 2 and 1 default positions give keys 1, 2 and 3. Area and
	/// overlap checks are not made.
	/// </summary>
	private DecorateData GetPreviewData(IntList ids)
	{
		DecorateData dataInfo = new DecorateData();
		IntObjectMap<DecorateItemPosData> map = new IntObjectMap<DecorateItemPosData>();
		int index = 0;

		for (int i = 0; i < ids.Count; i++)
		{
			var id = ids[i];
			GDecorateItemConfig decorateItemConfig = GDecorateItemConfig.getG(id);
			for (int j = 0; j < decorateItemConfig.defaultGridPos.Length; j++)
			{
				if (decorateItemConfig.defaultRotate.Length > j && decorateItemConfig.defaultGridPos[j].Length > 1)
				{
					index++;
					DecorateItemPosData decorateItemPosData = new DecorateItemPosData()
					{
						itemId = id,
						rotate = decorateItemConfig.defaultRotate[j] == 1,
						pos    = new int[] {decorateItemConfig.defaultGridPos[j][0], decorateItemConfig.defaultGridPos[j][1]}
					};
					map.put(index, decorateItemPosData);
				}
			}
		}

		dataInfo.itemInfos = map;
		return dataInfo;
	}

	/// <summary>
	/// Moves to the first placed entity with that config id. Nothing happens when none is placed.
	/// </summary>
	public void MoveToByItemId(int id)
	{
		foreach (var decorateItemEntity in itemEntityMap)
		{
			if (decorateItemEntity.decorateItemConfig.id == id)
			{
				MoveToItem(decorateItemEntity.GetCurrentObject().transform.position);
				return;
			}
		}
	}
	
	/// <summary>
	/// 预览进来  然后一键摆放
	/// </summary>
	public void PreviewDecorate(int id)
	{
		// Only local entities are disposed. Server placement is untouched. GetDefaultGridPos
		// leaves -1, -1 when the default spot is unusable, so createDecerateItem searches a cell
		// instead. Closing the put UI disposes the preview item, rebuilds entities from data and
		// quits edit mode.
		if (!CheckHasArea())
		{
			HGameUI.getTips().showText(GTextEnum.Decorate_no_area);
			return;
		}
        ClearItemsByPreview();

        this.enterEditMode((() =>
		{
			HGameUI.decorate.SetPreview(true).Open();
			GUIControl.setTouchEnabled(false,30000);
			GetDefaultGridPos(id, out int x, out int y);
			this.createDecerateItem(id, x, y, (m) =>
			{
				MoveToItem(m, () =>
				{
					HGameUI.decoratePut.show(true);
					HGameUI.decoratePut.setHideOverCall(() =>
					{
						this.curEditItem?.dispose();
						this.curEditItem = null;
						this.initDecorateItems();
						this.quitEditMode();
						HGameC.player.dispatch(646);
					});
					GUIControl.setTouchEnabled(true,30000);
				});
			});
		}));
	} 
	
	/// <summary>
	/// Uses only the first default position of each id. Entries outside the unlocked area are
	/// dropped, and nothing is sent when none remain.
	/// </summary>
	public void PreviewAllDecorate(int[] ids)
	{
		if (!CheckHasArea())
		{
			HGameUI.getTips().showText(GTextEnum.Decorate_no_area);
			return;
		}
		ClearItemsByPreview();
		this.enterEditMode((() =>
		{
			GUIControl.setTouchEnabled(false,30000);
			HGameUI.decorate.SetPreview(true).Open();
			SList<DecorateItemPosData> posDos = new SList<DecorateItemPosData>();
			for (int i = 0; i < ids.Length; i++)
			{
				var itemConfig = GDecorateItemConfig.getG(ids[i]);
				
				if (itemConfig.defaultRotate.Length > 0 && itemConfig.defaultGridPos[0].Length > 1)
				{
					int gridX = itemConfig.defaultRotate[0] == 1 ? itemConfig.gridY : itemConfig.gridX;
					int gridY = itemConfig.defaultRotate[0] == 1 ? itemConfig.gridX : itemConfig.gridY;
					if (isInArea(itemConfig.defaultGridPos[0][0], itemConfig.defaultGridPos[0][1], gridX, gridY))
					{
						DecorateItemPosData decorateItemPosData = new DecorateItemPosData()
						{
							itemId = ids[i],
							rotate = itemConfig.defaultRotate[0] == 1,
							pos    = new int[] {itemConfig.defaultGridPos[0][0], itemConfig.defaultGridPos[0][1]}
						};
						posDos.add(decorateItemPosData);
					}
				}
			}

			if (posDos.Count > 0)
			{
				// Sent with preview set. Closing the put UI calls clearAllDecorate with exactly
				// the returned instance ids, undoing this preview. After 500, the camera moves to
				// curEditItem, which InitPreviewItems set to the first created entity, and touch
				// is re-enabled.
				HGameC.player.decorate.DecorateAll(blockId, posDos, true, (result, instanceIds) =>
				{
					if (result)
					{
						InitPreviewItems(posDos,instanceIds);
						HGameC.player.dispatch(646);
						HGameUI.decoratePut.show(true);
						HGameUI.decoratePut.setHideOverCall(() =>
						{
							clearAllDecorate(true,() =>
							{
								curEditItem = null;
								initDecorateItems();
								quitEditMode();
								HGameC.player.dispatch(646);
							},instanceIds);
						});
						TimeDriver.instance.setTimeOut(() =>
						{
							MoveToItem(curEditItem.GetCurrentObject().transform.position,()=>
							{
								GUIControl.setTouchEnabled(true,30000);
							});
						},500);				
					}
				});
			}
		}));
	}

	/// <summary>
	/// Disposes local entities and clears the map. Nothing is sent to the server.
	/// </summary>
	private void ClearItemsByPreview()
	{
		curEditItem = null;
		itemEntityMap.forEachValueS(v =>
		{
		    v?.dispose();
		    v = null;
		});
		itemEntityMap.clear();
	}
	
	/// <summary>
	/// Creates entities only for returned instance ids found in the data, and makes the first one
	/// curEditItem. posDos is only checked for null.
	/// </summary>
	private void InitPreviewItems(SList<DecorateItemPosData> posDos = null, IntList instanceIds=null)
	{
		if (curDecorateData == null)
		{
			curDecorateData = HGameC.player.decorate.getHPartData().decorateDoMap.get(blockId);
		}

		if (curDecorateData == null)
		{
			return;
		}
		curEditItem = null;
		if (posDos != null)
		{
			foreach (var id in instanceIds)
			{
				if (curDecorateData.itemInfos.contains(id))
				{
					DecorateItemPosData itemInfo = curDecorateData.itemInfos[id];
					DecorateItemEntity decorateItemEntity = new DecorateItemEntity(id, itemInfo);
					decorateItemEntity.LoadAsset();
					itemEntityMap.put(id, decorateItemEntity);
					if (curEditItem == null)
					{
						curEditItem = decorateItemEntity;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 检查一个物件是否有默认摆放位置,且在房间内
	/// </summary>
	public bool HasDefaultGridPos(params int[] ids)
	{
		foreach (var id in ids)
		{
			var config = GDecorateItemConfig.getG(id);
			if (config?.defaultGridPos?.Length == 0)
			{
				return false;
			}

			if (!IsPreViewItemInArea(id))
			{
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// 检查一个物件是否在指定的房间内
	/// </summary>
	private bool IsPreViewItemInArea(int id)
	{
		GDecorateItemConfig decorateItemConfig = GDecorateItemConfig.getG(id);
		var index = 0;
		//只初始化自己默认摆放的位置
		if (decorateItemConfig.defaultRotate.Length > index && decorateItemConfig.defaultGridPos[index].Length > 1)
		{
			int gridX = decorateItemConfig.defaultRotate[index] == 1
				            ? decorateItemConfig.gridY
				            : decorateItemConfig.gridX;
			int gridY = decorateItemConfig.defaultRotate[index] == 1
				            ? decorateItemConfig.gridX
				            : decorateItemConfig.gridY;
			if (isInArea(decorateItemConfig.defaultGridPos[index][0], decorateItemConfig.defaultGridPos[index][1],
				    gridX, gridY))
			{
				DecorateItemPosData decorateItemPosData = new DecorateItemPosData()
				{
					itemId = id,
					rotate = decorateItemConfig.defaultRotate[index] == 1,
					pos = new int[]
					{
						decorateItemConfig.defaultGridPos[index][0], decorateItemConfig.defaultGridPos[index][1]
					}
				};
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Returns the first default cell when its rotated footprint fits the unlocked area. Otherwise
	/// it leaves -1, -1, which createDecerateItem treats as a request to search.
	/// </summary>
	private bool GetDefaultGridPos(int id, out int x, out int y)
	{
		GDecorateItemConfig decorateItemConfig = GDecorateItemConfig.getG(id);
		var index = 0;
		x = -1;
		y = -1;
		//只初始化自己默认摆放的位置
		if (decorateItemConfig.defaultRotate.Length > index && decorateItemConfig.defaultGridPos[index].Length > 1)
		{
			int gridX = decorateItemConfig.defaultRotate[index] == 1
				            ? decorateItemConfig.gridY
				            : decorateItemConfig.gridX;
			int gridY = decorateItemConfig.defaultRotate[index] == 1
				            ? decorateItemConfig.gridX
				            : decorateItemConfig.gridY;
			if (isInArea(decorateItemConfig.defaultGridPos[index][0], decorateItemConfig.defaultGridPos[index][1],
				    gridX, gridY))
			{
				x =  decorateItemConfig.defaultGridPos[index][0];
				y = decorateItemConfig.defaultGridPos[index][1];
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// 领取奖励后继续领取并一键摆放
	/// </summary>
	public  void AutoPutOnReward(int id)
	{
		if (!CheckHasArea())
		{
			HGameUI.getTips().showText(GTextEnum.Decorate_no_area);
			return;
		}
		
		// A searched cell is used. If none is found, the tip comes from createDecerateItem and
		// edit mode is left. Touch is re-enabled only in the camera-move callback after a
		// successful placement.
		enterEditMode((() =>
		{
			GUIControl.setTouchEnabled(false,30000);
			if (!createDecerateItem(id, -1, -1, m =>
			    {
					MoveToItem(m, () =>
					{
						HGameUI.decorate.Open();
						HGameUI.decoratePut.show(true);
						GUIControl.setTouchEnabled(true,30000);
					});
				}))
			{
				quitEditMode();
			}
		}));
	}


}
