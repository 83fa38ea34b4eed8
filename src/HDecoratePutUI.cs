/*
 * Shows the placement overlay with rotate, close and confirm buttons, which follows the decoration
 * currently being edited. Each fixed update maps the edited entity's world position into this UI
 * so the buttons track it. Confirming saves the edit when a spare owned copy exists or the entity
 * is already placed; otherwise it buys one copy. Player event 644 then saves with a cost and
 * prosperity fly-up animation and may open the NPC screen. When the screen was opened with show
 * arguments, each save goes on to place another copy in a neighbouring grid cell, keeping the
 * player's last direction of movement where it can.
 */
using DG.Tweening;
using ShineEngine;
using UnityEngine;

public class HDecoratePutUI : HGameUIBase
{
    private UIModel_decoratePutUI _model;

    public HPlayer hme = HGameC.player;

    private DecorateItemEntity decorateItemEntity;

    private DecorateItemInfoData itemData;

    //是否是单击放置
    private bool isSimpleTap;

    //是否是商店购买跳转过来的
    private bool isFromShop;

    //是否是预览
    private bool isPreview;

    /// <summary>
    /// 记录每次se添加后的位置 首次添加设置为-1
    /// </summary>
    private int lastPosX = -1;
    private int lastPosY = -1;

    /// <summary>
    /// 连放 放置的方向 -1为首次 其余为dirs的配置索引
    /// </summary>
    private int continuePutDir = -1;

    /// <summary>
    /// 连放路线顺序
    /// </summary>
    private int[] dirs = {1, 0, 0, 1, -1, 0, 0, -1};

    protected override UIModel createModel()
    {
        return _model = new UIModel_decoratePutUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        _model.Button_close.click = onClose;
        _model.Button_rotate.click = onRotate;
        _model.Button_check.click = onOk;

        registPlayerEventListener(644, OnBuyHandler);
        registPlayerEventListener(650, OnSimpleTap);
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();

        //先计算
        decorateItemEntity = Singleton<DecorateControl>.Instance.GetCurEditItemEntity();
        if (decorateItemEntity == null)
        {
            Ctrl.localLog("没有选中的装饰物");
            // Without an edited entity the screen stays up but is not positioned, and no fixed
            // update is registered.
            return;
        }
        //是否是从商店跳转过来的
        if (_showArgs == null)
        {
            isFromShop = false;
        }
        else
        {
            isFromShop = true;
        }

        //是否是预览
        isPreview = HGameUI.decorate.IsPreview();
        _model.Button_check.setActive(!isPreview);

        // Looked up once here. It is null when dcItems has no entry for the item.
        itemData = hme.decorate.getHPartData().dcItems.get(decorateItemEntity.decorateItemConfig.id);

        _model.decorateCostItem.setActive(false);
        _model.root.setActive(true);
        _model.Button_rotate.setActive(decorateItemEntity.decorateItemConfig.canRotate);

        // Runs once directly so the overlay is placed before the first fixed update.
        onFixedUpdate();
        setFixedUpdate(onFixedUpdate);
    }

    private void onFixedUpdate()
    {
        if (decorateItemEntity == null || decorateItemEntity.transform == null)
            return;

        if (!isShow || Singleton<CameraMoveControl>.Instance.mainCamera == null)
            return;

        Vector3 worldPos = decorateItemEntity.transform.position;
        // Converts world to screen through the scene camera, then screen to this UI's local space
        // through the UI camera.
        Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(Singleton<CameraMoveControl>.Instance.mainCamera, worldPos);

        Vector2 localPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_model.transform, screenPoint, UIControl.getUICameraComponent(), out localPos);
        
        _model.root.transform.localPosition = localPos;
    }

    protected override void onRefreshLanguage()
    {
    }

    protected override void onExit()
    {
        base.onExit();
    }

    /// <summary>
    /// 点击旋转按钮
    /// </summary>
    private void onRotate()
    {
        var itemEntity = Singleton<DecorateControl>.Instance.GetCurEditItemEntity();
        if (itemEntity == null)
        {
            Ctrl.localLog("没有选中的装饰物");
            return;
        }
        itemEntity.changeRotation();
    }

    private void onClose()
    {
        // In preview the edit is left as it is and the decorate screen is hidden; otherwise the
        // unsaved edit is cancelled. Both paths reset the continued-placement state.
        if (isPreview)
        {
            if (HGameUI.decorate.isShow)
                HGameUI.decorate.hide();

            clearDir();
            isSimpleTap = false;
            hide();
            return;
        }

        Singleton<DecorateControl>.Instance.cancelEditItems();
        clearDir();
        isSimpleTap = false;
        hide();
    }

    /// <summary>
    /// 点击确定
    /// </summary>
    private void onOk()
    {
        // Read again from DecorateControl rather than using the entity stored on entry.
        decorateItemEntity = Singleton<DecorateControl>.Instance.GetCurEditItemEntity();
        if (decorateItemEntity == null)
        {
            return;
        }
        // A spare owned copy, or an entity already placed (InstanceId not -1), is saved directly.
        // Otherwise one copy is bought, and saving waits for the purchase event.
        if (itemData != null && itemData.totalNum > itemData.useNum)
        {
            //保存
            SaveData();
        }
        else if (decorateItemEntity.InstanceId != -1)
        {
            SaveData();
        }
        else
        {
            if (!HGameC.player.hsystem.checkOnline(true))
            {
                return;
            }

            // When buying is refused, the edit is cancelled through onClose.
            if (!CheckCanBuy())
            {
                onClose();
                return;
            }

            hme.decorate.BuyItem(decorateItemEntity.decorateItemConfig.id, 1);
        }

        // Fired after a save or a sent buy request, but not when the offline or affordability
        // checks return early.
        GameC.guide.triggerEvent(1195);
    }

    private bool CheckCanBuy()
    {
        // The currency check runs first, but an item with sellType 1 is refused without a tip.
        var config = decorateItemEntity.decorateItemConfig;
        bool flag = hme.hrole.hasCurrency(config.cost.key, config.cost.value);
        if (decorateItemEntity.decorateItemConfig.sellType == 1)
        {
            return false;
        }
        if (!flag)
        {
            HGameUI.getTips().showText(GTextEnum.Decorate_not_enough_money, Vector3.zero, 1200);
        }
        return flag;
    }

    private void OnSimpleTap()
    {
        // A tap made with more than one finger down is ignored.
        if (Input.touchSupported && Input.touchCount > 1)
        {
            return;
        }

        if (isPreview)
            return;

        // Marks the placement as driven by a tap, so PutNextItem closes instead of continuing
        // unless the screen came from the shop.
        isSimpleTap = true;
        if (itemData != null && itemData.totalNum > itemData.useNum)
        {
            onOk();
        }
        else
        {
            if (decorateItemEntity.InstanceId != -1)
            {
                //保存
                onOk();
                return;
            }
            // Only the tip is shown; a tap never buys.
            HGameUI.getTips().showText(GTextEnum.Decorate_select_put_tips, Vector3.zero, 1200);
        }
    }

    private void SaveData(bool isFly = false)
    {
        if (decorateItemEntity == null)
            return;

        // An entity that cannot be saved where it stands shows the tip, and nothing is saved.
        if (!decorateItemEntity.canSave)
        {
            HGameUI.getTips().showText(GTextEnum.Decorate_select_put_tips, Vector3.zero, 1200);
            return;
        }

        Singleton<DecorateControl>.Instance.saveEditItems();
        // After a purchase the fly animation runs first, and placement continues in its callback.
        if (isFly)
        {
            FlyIcon(() =>{PutNextItem();});
            return;
        }
        
        if (isFromShop)
        {
            PutNextItem();
            return;
        }

        onClose();
    }

    private void PutNextItem()
    {
        // Tap placement outside the shop flow ends after one item.
        if (isSimpleTap && !isFromShop)
        {
            onClose();
            return;
        }

        // Continuing needs the item to allow another copy and a free neighbouring cell.
        bool canPut = CanContinuePut();
        int itemId = decorateItemEntity.decorateItemConfig.id;
        int nextPosX = -1;
        int nextPosY = -1;

        if (canPut)
        {
            canPut = findPutPos(out nextPosX, out nextPosY);
        }

        // Recorded after findPutPos, which compares the entity's current cell with the cell of the
        // previous placement.
        lastPosX = decorateItemEntity.gridPosX;
        lastPosY = decorateItemEntity.gridPosY;
        if (canPut)
        {
            // A new entity of the same item is created at the chosen cell and showOrRefresh is
            // called. If creation fails, the screen closes.
            if (Singleton<DecorateControl>.Instance.createDecerateItem(itemId, nextPosX, nextPosY, null))
            {
                showOrRefresh();
            }
            else
            {
                onClose();
            }
        }
        else
        {
            onClose();
        }
    }

    private void OnBuyHandler()
    {
        // Saves with the fly animation, then checks for an NPC straight away without waiting for
        // the animation to end.
        SaveData(true);
        ShowNpcUI();
    }

    private void ShowNpcUI()
    {
        if (decorateItemEntity.decorateItemConfig.npcId == 0)
        {
            return;
        }

        // The NPC is offered only when the record read on entry shows at most one copy owned.
        if(itemData != null && itemData.totalNum > 1)
        {
            return;
        }

        HGameUI.decorateNpc.show(decorateItemEntity.decorateItemConfig);
    }

    private void FlyIcon(System.Action callback = null)
    {
        var itemConfig = decorateItemEntity.decorateItemConfig;
        // Plays the cost fly-up, then the prosperity fly-up, then runs the callback.
        FlyCostIcon(itemConfig, () =>
        {
            FlyProsperityIcon(itemConfig, callback);
        });
    }

    private void FlyProsperityIcon(GDecorateItemConfig itemConfig, System.Action callback = null)
    {
        if (itemConfig.prosperity == 0)
        {
            // With no prosperity there is no animation, and the callback runs after a setTimeOut
            // of 100.
            setTimeOut((() => { callback?.Invoke(); }), 100);
            return;
        }

        Fly(GGlobal.prosperityIcon, " x" + itemConfig.prosperity.ToString(), callback);
    }

    private void FlyCostIcon(GDecorateItemConfig itemConfig, System.Action callback = null)
    {
        if (itemConfig.cost == null)
        {
            setTimeOut((() => { callback?.Invoke(); }), 100);
            return;
        }

        string icon = GCurrencyConfig.getG(itemConfig.cost.key).icon;
        Fly(icon, " -" + itemConfig.cost.value.ToString(), callback);
    }

    private void Fly(string path, string num, System.Action callback = null)
    {
        _model.decorateCostItem.Image_cost.load(path);
        _model.decorateCostItem.Text_cost.setString(num);

        var seq = DOTween.Sequence();

        seq.AppendCallback(() =>
        {
            // Touch is disabled for the animation and enabled again in OnComplete.
            GUIControl.setTouchEnabled(false, 30000);
            _model.decorateCostItem.setActive(true);
            // The floating icon starts where the button root sits, and the root is hidden.
            _model.decorateCostItem.transform.anchoredPosition = _model.root.transform.anchoredPosition;
            _model.root.setActive(false);
        });

        // Rises 50 units from its start over 0.3 seconds.
        seq.Append(_model.decorateCostItem.transform.DOLocalMoveY(50, 0.3f).SetRelative());

        seq.OnComplete(() =>
        {
            _model.decorateCostItem.setActive(false);
            GUIControl.setTouchEnabled(true, 30000);
            callback?.Invoke();
        });
    }

    private void clearDir()
    {
        lastPosX = -1;
        lastPosY = -1;
        continuePutDir = -1;
    }

    private bool findPutPos(out int nextPosX, out int nextPosY)
    {
        nextPosX = -1;
        nextPosY = -1;
        // Without a previous placement, the first valid direction in dirs order is used.
        if (lastPosX != -1 && lastPosY != -1)
        {
            if (continuePutDir == -1)
            {
                FindNewDir(out nextPosX, out nextPosY);
            }
            else
            {
                // newDir is the move from the last placement to the current entity. An angle of 0
                // means it matches the direction in use, so that direction is kept.
                Vector3 newDir = new Vector3(decorateItemEntity.gridPosX - lastPosX, decorateItemEntity.gridPosY - lastPosY);
                Vector3 curDir = new Vector3(dirs[continuePutDir * 2], dirs[continuePutDir * 2 + 1]);
                if (Vector3.Angle(newDir, curDir) == 0)
                {
                    ContinueDir(out nextPosX, out nextPosY);
                }
                else
                {
                    // Otherwise the larger axis of the move picks the direction. Example: last
                    // (2,2) and current (2,5) give absX 0 and absY 3 with a positive y change, so
                    // continuePutDir becomes 1 (+y).
                    int absX = Mathf.Abs(decorateItemEntity.gridPosX - lastPosX);
                    int absY = Mathf.Abs(decorateItemEntity.gridPosY - lastPosY);
                    if (absX > absY)
                    {
                        if (decorateItemEntity.gridPosX - lastPosX > 0)
                        {
                            continuePutDir = 0;
                        }
                        else
                        {
                            continuePutDir = 2;
                        }
                    }
                    else
                    {
                        if (decorateItemEntity.gridPosY - lastPosY > 0)
                        {
                            continuePutDir = 1;
                        }
                        else
                        {
                            continuePutDir = 3;
                        }
                    }
                    ContinueDir(out nextPosX, out nextPosY);
                }
            }

            // Both values at -1 mean no direction gave a valid cell, so placement stops.
            if (nextPosX == -1 && nextPosY == -1)
            {
                return false;
            }
        }
        else
        {
            FindNewDir(out nextPosX, out nextPosY);
        }        
        return true;
    }

    /// <summary>
    /// 按指定方向id查找格子是否可放
    /// </summary>
    /// <param name="dir"></param>
    /// <param name="nextPosX"></param>
    /// <param name="nextPosY"></param>
    /// <returns></returns>
    private bool FindPosByDir(int dir, out int nextPosX, out int nextPosY)
    {
        nextPosX = -1;nextPosY = -1;
        int xLen = decorateItemEntity.decorateItemConfig.gridX;
        int yLen = decorateItemEntity.decorateItemConfig.gridY;
        // Steps over by one footprint of the item. Example: an entity at (4,6) with gridX 2 and
        // gridY 3, going in direction 3, gives (4,3).
        int posX = decorateItemEntity.gridPosX + dirs[dir*2] * xLen;
        int posY = decorateItemEntity.gridPosY + dirs[dir*2+1] * yLen;
        
        if (Singleton<DecorateControl>.Instance.isGridValid(decorateItemEntity.decorateItemConfig.id, posX, posY))
        {
            nextPosX = decorateItemEntity.gridPosX + dirs[dir*2] * xLen;
            nextPosY = decorateItemEntity.gridPosY + dirs[dir*2+1] * yLen;
            return true;
        }
        return false;
    }

    private void ContinueDir(out int nextPosX, out int nextPosY)
    {
        if (!FindPosByDir(continuePutDir, out nextPosX, out nextPosY))
        {
            // If the current direction is blocked, the search restarts from direction 0 and may
            // replace continuePutDir.
            FindNewDir(out nextPosX, out nextPosY);
        }
    }

    private void FindNewDir(out int nextPosX, out int nextPosY)
    {
        nextPosX = -1;nextPosY = -1;
        for (int i = 0; i < 4; i++)
        {
            // Stops at the first valid direction. If none fits, both outputs stay -1 and
            // continuePutDir is unchanged.
            if (FindPosByDir(i, out nextPosX, out nextPosY))
            {
                continuePutDir = i;
                return;
            }
        }
    }

    private bool CanContinuePut()
    {
        // Type 3 items start allowed and others do not, so with no owned record only type 3 can
        // continue.
        bool canPut = (decorateItemEntity.decorateItemConfig.decorateType == 3);
        int itemId = decorateItemEntity.decorateItemConfig.id;
        var partData = hme.decorate.getHPartData();
        if (partData.dcItems != null && partData.dcItems.contains(itemId))
        {
            DecorateItemInfoData data = partData.dcItems.get(itemId);
            // Other types continue only while fewer copies are placed than owned and the limit is
            // not reached.
            if (decorateItemEntity.decorateItemConfig.decorateType != 3)
            {
                if (data.useNum >= decorateItemEntity.decorateItemConfig.buyLimit)
                {
                    canPut = false;
                }
                else
                {
                    canPut = data.useNum < data.totalNum;
                }                
            }

            // For every type, reaching buyLimit placed copies stops continuing. Example: buyLimit
            // 10 and useNum 10 give false.
            if (data.useNum >= decorateItemEntity.decorateItemConfig.buyLimit)
            {
                canPut = false;
            }
        }
        return canPut;
    }
}
