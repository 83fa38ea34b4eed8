/*
 * Drives the branch-story option panel of up to four choices. Awake binds the nodes, the emoji
 * helper and the CanvasGroup, and must run first. RefreshOptionData lays the panel out from a
 * GNPCBranchOptionConfig: position, costs, wardrobe discount and a 3D costume preview rendered
 * into a RenderTexture. BtnOption handles a click. It checks the balance, may ask for
 * confirmation, calls ChooseOption, sets TransforDialogId and NeedOption, then fires the callbacks
 * the owner registered. OnExit clears the per-panel state and tears down the preview.
 */
using System;
using System.Text;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using Tripeaks.Utils;
using PeltaLor.Analysis;

/// <summary>
/// 分支剧情选项组件 
/// </summary>
public class NpcOptionComponent
{
    /// <summary>
    /// The four slots bound every loop. Config entries beyond index 3 are never shown.
    /// </summary>
    private UIElement_npcStoryDialogOptionNode[] optionNode = new UIElement_npcStoryDialogOptionNode[4];
    UIElement_npcStoryOption m_option;
    /// <summary>
    /// -1 means no panel is active. The ChooseOption callback checks it so that results arriving
    /// after OnExit are dropped.
    /// </summary>
    private int m_currentOptionId = -1;
    private int m_currentIndex = -1;
    /// <summary>
    /// Both per-slot arrays are rebuilt on each RefreshOptionData. isClothingNotBuy marks wardrobe
    /// offers not yet taken and drives CheckAlert.
    /// </summary>
    private bool[] isClothingNotBuy = new bool[4];
    private bool[] isClothing = new bool[4];
    private int _tempDiscountCostIndex = -1;   //已打折的可以换装商品的index
    private int m_chapterId;
    private Action m_selectAction;
    private Action<int, int> m_lackMoneyAction;
    private Action<SList<int>> m_ShowWardrobeAction;
    private Action<string> _branchOptionDiAction;
    private int _castWardrobeCacheId=-1; //NPC换装的缓存

    private GNPCBranchOptionConfig m_optionConfig;
    private NpcEmojiComponent m_emojiCom;

    /// <summary>
    /// 执行分支任务ID
    /// </summary>
    public int TransforDialogId = -1;

    /// <summary>
    /// Set true only after a successful first-time choice. TryShowEmoji consumes it once.
    /// </summary>
    public bool NeedOption;

    private CanvasGroup _canvasGroup;
    private DG.Tweening.Tweener _fadeInOutTweener;

    public void Awake(UIElement_npcStoryOption npcStoryOption, UIElement_npcStoryExpression expression)
    {
        m_option = npcStoryOption;
        optionNode[0] = m_option.npcStoryDialogOptionNode0;
        optionNode[1] = m_option.npcStoryDialogOptionNode1;
        optionNode[2] = m_option.npcStoryDialogOptionNode2;
        optionNode[3] = m_option.npcStoryDialogOptionNode3;

        for (int i = 0; i < optionNode.Length; i++)
        {
            // Each call captures its own i, so every button reports its own slot.
            InitOptionBtn(i);
        }

        m_emojiCom = new NpcEmojiComponent();
        m_emojiCom.Awake(expression);
        // OnEnter and the fade methods use this without a null check, so the root must carry a
        // CanvasGroup.
        _canvasGroup = m_option.root.gameObject.GetComponent<CanvasGroup>();
    }

    public void OnDestory()
    {
        m_emojiCom.OnDestory();
    }

    public void OnEnter()
    {
        m_emojiCom.OnEnter();
        // The panel starts hidden. SetActive(true) or FadeInAni shows it later.
        SetActive(false);

        m_option.explainContent.setString(GTextEnum.NpcStoryBuy);
        _canvasGroup.alpha = 1f;
        _canvasGroup.interactable = true;
    }

    public void OnExit()
    {
        m_emojiCom.OnExit();

        // Only per-choice state is reset. The wardrobe and branch-log callbacks stay registered
        // across exits.
        TransforDialogId = -1;
        m_currentIndex = -1;
        m_selectAction = null;
        m_lackMoneyAction = null;
        m_currentOptionId = -1;
        NeedOption = false;

        // Running fades are killed before the preview is destroyed.
        CheckFadeTweener();
        DestroyNPC();
    }


    public void SetActive(bool active)
    {
        m_option.setActive(active);
    }


    public void SetSelectResultAction(Action callback)
    {
        m_selectAction = callback;
    }

    public void SetLackMoneyAction(Action<int, int> callback)
    {
        m_lackMoneyAction = callback;
    }

    public void ShowWardrobeAction(Action<SList<int>> callback)
    {
        m_ShowWardrobeAction = callback;
    }

    public void SetBranchOptionDiAction(Action<string> callback)
    {
        _branchOptionDiAction = callback;
    }

    private void InitOptionBtn(int i)
    {
        optionNode[i].btn.click = () =>
        {
            BtnOption(i);
        };

        // These shared handlers are reassigned on each of the four calls. The values are
        // identical, so the last assignment is what stays.
        m_option.RawImage.getDrag().onDrag = Rotate;
        // The left button rotates with +1 and the right with -1. A click or drag end on either one
        // stops the rotation.
        m_option.LeftBtn.longPress = () => LongPress(1);
        m_option.LeftBtn.click = LongPressUp;
        m_option.LeftBtn.getDrag().onDragEnd = LongPressUp;
        m_option.RightBtn.longPress = () => LongPress(-1);
        m_option.RightBtn.click = LongPressUp;
        m_option.RightBtn.getDrag().onDragEnd = LongPressUp;
    }

    /// <summary>
    /// 分支剧情，对话选项
    /// </summary>
    public void RefreshOptionData(int optionId, int chapterId)
    {
        _tempDiscountCostIndex = -1;

        // The preview and explanation start hidden. Only a wardrobe offer in slot 0 turns them
        // back on.
        m_option.NPC.setActive(false);
        m_option.explain.setActive(false);
        m_currentOptionId = optionId;
        m_chapterId = chapterId;

        //读取界面配置文件
        m_optionConfig = GNPCBranchOptionConfig.getG(optionId);


        //设置该界面的整体位置
        if (m_optionConfig.pivot == 0)
        {
            // Pivot 0 centres the panel horizontally. Pivot 1 anchors it to the left edge at
            // x=400, and any other value anchors it right at x=-400. The current y is kept in all
            // three cases.
            m_option.optionRoot.transform.anchorMin = Vector2.one * 0.5f;
            m_option.optionRoot.transform.anchorMax = Vector2.one * 0.5f;
            m_option.optionRoot.transform.anchoredPosition = new Vector2(0, m_option.optionRoot.transform.anchoredPosition.y);
        }
        else if (m_optionConfig.pivot == 1)
        {
            m_option.optionRoot.transform.anchorMin = new Vector2(0f, 0.5f);
            m_option.optionRoot.transform.anchorMax = new Vector2(0f, 0.5f);
            m_option.optionRoot.transform.anchoredPosition = new Vector2(400, m_option.optionRoot.transform.anchoredPosition.y);
        }
        else
        {
            m_option.optionRoot.transform.anchorMin = new Vector2(1f, 0.5f);
            m_option.optionRoot.transform.anchorMax = new Vector2(1f, 0.5f);
            m_option.optionRoot.transform.anchoredPosition = new Vector2(-400, m_option.optionRoot.transform.anchoredPosition.y);
        }

        //布局界面
        for (int i = 0; i < optionNode.Length; i++)
        {
            // The flags are cleared before the skip below so that hidden slots carry no stale
            // values.
            isClothingNotBuy[i] = false;
            isClothing[i] =false;

            // The length of favorate sets how many slots show. For example, length 2 hides slots 2
            // and 3.
            if (i >= m_optionConfig.favorate.Length)
            {
                optionNode[i].setActive(false);
                continue;
            }

            //判断是选项是否被选择（已经犯下的错，无法挽回）
            bool haschange = HGameC.player.npcBranch.CheckBranchOptionHasChange(m_optionConfig.npcId, optionId, i);
            // A price shows only for a positive configured cost on an option not chosen before.
            // The text narrows from 567 to 474 to leave room for the coin icon.
            if (i < m_optionConfig.cost.Length && m_optionConfig.cost[i].value > 0 && !haschange)
            {
                optionNode[i].coinIcon.setActive(true);
                SetOptionInfo(i, m_optionConfig.cost[i]);
                optionNode[i].text.transform.sizeDelta = new Vector2(474, optionNode[i].text.transform.sizeDelta.y);
            }
            else
            {
                optionNode[i].coinIcon.setActive(false);
                optionNode[i].text.transform.sizeDelta = new Vector2(567, optionNode[i].text.transform.sizeDelta.y);
            }
            if (IsHasWardrobeSubOption(i))
            {
                isClothing[i] = true;
                m_option.explain.setActive(true);

                if (!haschange)
                {
                    isClothingNotBuy[i] = true;
                }
                _tempDiscountCostIndex = i;
                // The cost is copied so the discount leaves the config entry untouched. Only key 1
                // with a positive discount relabels the price: for example, 500 minus 100 shows
                // 400.
                var tempCost = new DIntData();
                tempCost.key = m_optionConfig.cost[i].key;
                tempCost.value = m_optionConfig.cost[i].value;
                if (tempCost.key == 1)
                {
                    int discountCoin = HGameC.player.npcBranch.GetWardrobeDiscountCoin(m_optionConfig.id);
                    if (discountCoin > 0)
                    {
                        tempCost.value -= discountCoin;
                        SetOptionInfo(i, tempCost);
                    }
                }
                // Each positive id is preloaded through NPCOpen. Every call changes the skin on
                // the same preview entity rather than adding a new one.
                for (int j = 0; j < m_optionConfig.wardrobeIds.Length; j++)
                    if (m_optionConfig.wardrobeIds[j] > 0)
                    {
                        //预加载Npc
                        GWardrobeShopConfig wardrobeShopConfigs = GWardrobeShopConfig.getG(m_optionConfig.wardrobeIds[j]);
                        NPCOpen(wardrobeShopConfigs.wardrobeItemId);
                    }

            }


            // Already-chosen options show the selected image; the others show the unselected one.
            optionNode[i].imgSelected.setActive(haschange);
            optionNode[i].unSelected.setActive(!haschange);
            optionNode[i].text.setString(LanguageConfig.getText(m_optionConfig.optionTxt[i]));
            optionNode[i].setActive(true);
        }
    }

    /// <summary>
    /// 第一个选项有换装
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private bool IsHasWardrobeSubOption(int index)
    {
        // Only slot 0 can carry the wardrobe offer, and only when the config lists wardrobe ids.
        if (index != 0) return false;
        if (m_optionConfig.wardrobeIds.Length == 0) return false;
        return true;
    }

    private void SetOptionInfo(int i, DIntData cost)
    {
        // Key 2 is shown as a formatted dollar price and logs a view-content event. Other keys
        // show the icon of the item bound to that currency, with the raw amount.
        if (cost.key == 2)
        {
            optionNode[i].coinIcon.load(GGlobal.dollar_Icon);
            optionNode[i].coinNum.setString($"{OsUtil.Price(cost.value)}");
            FbEventLog.Instance.log_view_content(cost.value);
        }
        else
        {
            GItemConfig itemConfig = GItemConfig.getG(CurrencyConfig.get(cost.key).bindItemID);
            optionNode[i].coinIcon.load(itemConfig.icon);
            optionNode[i].coinNum.setString(cost.value.ToString());
        }
    }

    private void BtnOption(int i)
    {
        m_currentIndex = i;
        // haschange splits the click. A first choice goes through payment and ChooseOption. A
        // repeat choice replays the result with no charge.
        bool haschange = HGameC.player.npcBranch.CheckBranchOptionHasChange(m_optionConfig.npcId, m_currentOptionId, i);

        //log
        StringBuilder optionBuilder = new StringBuilder();
        // The log string is "configId,index,cost,flag". For example, "12,0,400,True" for a first
        // choice and "12,0,0,False" for a repeat.
        optionBuilder.Append(m_optionConfig.id + "," + i + ",");
        // Balances of currencies 1 and 10 are taken before anything is spent, so the second log
        // event can report pre-choice amounts.
        long goldBefore = HGameC.player.hrole.getCurrency(1);
        long cloverBefore = HGameC.player.hrole.getCurrency(10);


        if (!haschange)
        {
            if (i < m_optionConfig.cost.Length)
            {
                DIntData cost = new DIntData();
                cost.key = m_optionConfig.cost[i].key;
                cost.value = m_optionConfig.cost[i].value;

                // Key 2 prices skip the balance check below.
                if (cost.key == 2)
                {
                    optionBuilder.Append(cost.value);
                }
                else
                {
                    //计算折扣
                    if (cost.key == 1 && IsHasWardrobeSubOption(i))
                    {
                        // The discount is recomputed the same way as in RefreshOptionData, so the
                        // balance check uses the displayed price.
                        int discountCoin = HGameC.player.npcBranch.GetWardrobeDiscountCoin(m_optionConfig.id);
                        if (discountCoin > 0)
                        {
                            cost.value -= discountCoin;
                        }
                    }

                    optionBuilder.Append(cost.value);
                    GItemConfig itemConfig = GItemConfig.getG(CurrencyConfig.get(cost.key).bindItemID);
                    // The currency id comes from the bound item's first use action. When the
                    // balance is short, the lack-money and select callbacks fire, and the click
                    // ends without choosing or saving a timestamp.
                    var hasMoney = HGameC.player.hrole.hasCurrency(itemConfig.useActions[0][1], cost.value);
                    if (!hasMoney)
                    {
                        TransforDialogId = -1;
                        NeedOption = false;
                        m_lackMoneyAction?.Invoke(m_currentOptionId, i);
                        m_selectAction?.Invoke();
                        return;
                    }
                }
            }
            else
            {
                optionBuilder.Append(0);
            }

            //弹通用
            if (!CheckOpened && CheckAlert())
                return;
            // CheckOpened is true only when CheckAlert's confirm re-enters this method. It skips
            // the alert once and is cleared here, so the next click asks again.
            CheckOpened = false;
            // This callback may arrive later. A false result does nothing further.
            HGameC.player.npcBranch.ChooseOption(m_optionConfig.npcId, m_optionConfig.id, i, (bool result) =>
            {
                if (result && m_currentOptionId != -1)
                {
                    if (isClothing[i])
                    {
                        SList<int> list = new SList<int>();
                        // The outer loop stops at the first non-positive id. Because the inner
                        // condition stops at k==j, each id is compared only with earlier ids. For
                        // example, with three ids: j=1 checks k=0, and j=2 checks k=0 and k=1.
                        for (int j = 0; j < m_optionConfig.wardrobeIds.Length && m_optionConfig.wardrobeIds[j] > 0; j++)
                        {
                            int type1 = GWardrobeItemConfig.getG(GWardrobeShopConfig.getG(m_optionConfig.wardrobeIds[j]).wardrobeItemId).type;
                            for (int k = 0; k < m_optionConfig.wardrobeIds.Length && j != k && m_optionConfig.wardrobeIds[k] > 0; k++)
                            {
                                int type2 = GWardrobeItemConfig.getG(GWardrobeShopConfig.getG(m_optionConfig.wardrobeIds[k]).wardrobeItemId).type;

                                // Type 6 paired with any other item, or two items of the same
                                // type, logs an error. It then returns before the dialog target,
                                // logging and select callback run.
                                if (type1 == 6 || type2 == 6)
                                {
                                    Ctrl.errorLog($"套装和其他单件匹配， {m_optionConfig.wardrobeIds[j]}, {m_optionConfig.wardrobeIds[k]}");
                                    return;
                                }

                                if (type1 == type2)
                                {
                                    Ctrl.errorLog($"类型重复， {m_optionConfig.wardrobeIds[j]}, {m_optionConfig.wardrobeIds[k]}");
                                    return;
                                }
                            }

                            list.add(m_optionConfig.wardrobeIds[j]);
                        }
                        //获得套装时弹窗
                        m_ShowWardrobeAction?.Invoke(list);
                    }

                    DateControl.getTimeMillis();
                    // The next dialog comes from the config for this slot. NeedOption lets
                    // TryShowEmoji show the reaction once.
                    TransforDialogId = m_optionConfig.transforDialogId[i];
                    NeedOption = true;
                    optionBuilder.Append("," + true.ToString());
                    LogOption(optionBuilder, goldBefore, cloverBefore);
                    SetActive(false);
                    m_selectAction?.Invoke();
                }
            });
        }
        else
        {
            if (!CheckOpened && CheckAlert())
                return;
            // The repeat path runs the same wardrobe checks but charges nothing and leaves
            // NeedOption unchanged.
            CheckOpened = false;
            if (isClothing[i])
            {
                SList<int> list = new SList<int>();
                for (int j = 0; j < m_optionConfig.wardrobeIds.Length && m_optionConfig.wardrobeIds[j] > 0; j++)
                {
                    int type1 = GWardrobeItemConfig.getG(GWardrobeShopConfig.getG(m_optionConfig.wardrobeIds[j]).wardrobeItemId).type;
                    for (int k = 0; k < m_optionConfig.wardrobeIds.Length && j != k && m_optionConfig.wardrobeIds[k] > 0; k++)
                    {
                        int type2 = GWardrobeItemConfig.getG(GWardrobeShopConfig.getG(m_optionConfig.wardrobeIds[k]).wardrobeItemId).type;

                        if (type1 == 6 || type2 == 6)
                        {
                            Ctrl.errorLog($"套装和其他单件匹配， {m_optionConfig.wardrobeIds[j]}, {m_optionConfig.wardrobeIds[k]}");
                            return;
                        }

                        if (type1 == type2)
                        {
                            Ctrl.errorLog($"类型重复， {m_optionConfig.wardrobeIds[j]}, {m_optionConfig.wardrobeIds[k]}");
                            return;
                        }
                    }

                    list.add(m_optionConfig.wardrobeIds[j]);                    
                }
                //获得套装时弹窗
                m_ShowWardrobeAction?.Invoke(list);
            }


            //相关log写入
            optionBuilder.Append("0," + false.ToString());
            LogOption(optionBuilder, goldBefore, cloverBefore);
            SetActive(false);
            // currentIndex equals i, which was set at the top of this method.
            TransforDialogId = m_optionConfig.transforDialogId[currentIndex];
            m_selectAction?.Invoke();
        }

        // The timestamp is saved at click time, before ChooseOption answers. Paths that returned
        // early save nothing.
        var timestamp = DateControl.getTimeMillis();
        string key = GetOptionSaveKey(m_currentOptionId, i);
        HGameC.playerSave.setStringLong(key, timestamp);
    }


    private string GetOptionSaveKey(int optionId, int index)
    {
        // For example, option 12, slot 0 gives "npcBranchOption_12_0".
        return "npcBranchOption_" + optionId + "_" + index;
    }


    private bool CheckOpened = false;
    /// <summary>
    /// Finds another slot whose wardrobe offer is still unbought and shows a confirm dialog.
    /// Confirm re-runs BtnOption for the current slot with CheckOpened set; the other two handlers
    /// only hide the dialog. Returns true to abort the current click.
    /// </summary>
    private bool CheckAlert()
    {
        for (int i = 0; i < optionNode.Length; i++)
        {
            if (isClothingNotBuy[i] && i != m_currentIndex && !HGameC.player.npcBranch.CheckBranchOptionHasChange(m_optionConfig.npcId, m_currentOptionId, i))
            {
                HGameUI.alert2.showAlert4("", GTextEnum.GiveupBuy, GTextEnum.Okay, GTextEnum.Cancel, () =>
                {
                    HGameUI.alert2.hide();
                    CheckOpened = true;
                    BtnOption(m_currentIndex);
                }, () =>
                {
                    HGameUI.alert2.hide();
                }, () =>
                {
                    HGameUI.alert2.hide();
                });
                return true;
            }
        }
        return false;
    }

    public void TryShowEmoji()
    {
        // The emoji appears only when a dialog target exists and a fresh choice set NeedOption.
        // Clearing the flag stops it from repeating.
        if (TransforDialogId > 0 && NeedOption)
        {
            m_emojiCom.RefreshData(m_optionConfig, m_currentIndex);
            NeedOption = false;
        }
    }

    public int currentIndex
    {
        get { return m_currentIndex; }
    }

    void LogOption(StringBuilder optionBuilder, long goldBefore, long cloverBefore)
    {
        // Two events share the option string. The first reports current balances and total charge;
        // the second reports the balances captured before the choice. The string then goes to the
        // branch-log callback.
        float totalChange = HGameC.player.store.getHPartData().accCharge;
        float goldNum = HGameC.player.role.getCurrency(1);
        float cloverNum = HGameC.player.role.getCurrency(10);
        EventTracker.Instance().Add("chapter_id", this.m_chapterId).Add("option", optionBuilder.ToString()).Add("totalCharge", totalChange).Add("PreChargeGold", goldNum).Add("clover_total_num", cloverNum).LogEvent("npcBranch_option");
        EventTracker.Instance().Add("chapter_id", this.m_chapterId).Add("npc_option", optionBuilder.ToString()).Add("remain_gold_num_before", goldBefore).Add("remain_clover_num_before", cloverBefore).LogEventThinkData("npc_branch_option");
        _branchOptionDiAction?.Invoke(optionBuilder.ToString());
    }

    const string replaceSkinModelPath = "prefabs/replaceSkin/replaceSkin.prefab";
    GameObject skinModelObj;
    private RenderTexture renderTexture;

    //左右滑
    NpcWardRobeEntity m_RobeEntity;
    bool isRotate = false;

    /// <summary>
    /// 点击某个选项时立刻完成预加载
    /// </summary>
    /// <param name="wardrobeId"></param>
    private void NPCOpen(int wardrobeId)
    {
        // The prefab loads asynchronously. A single instance is reused and shifted 10 units on x.
        // Its camera renders into a new 512x800 temporary texture, which is shown in the RawImage
        // after the previous texture is released. The entity is created once with the first item's
        // character; later calls only change the wardrobe id.
        m_option.NPC.setActive(true);
        LoadControl.loadOne(replaceSkinModelPath, () =>
        {
            var obj = LoadControl.getResource(replaceSkinModelPath);
            if (obj != null)
            {
                if (skinModelObj == null)
                {
                    skinModelObj = GameObject.Instantiate(obj as UnityEngine.Object) as GameObject;
                    skinModelObj.transform.position = skinModelObj.transform.position + new Vector3(10, 0, 0);
                }

                Camera camera = skinModelObj.transform.Find("Camera").GetComponent<Camera>();

                if (renderTexture != null)
                {
                    RenderTexture.ReleaseTemporary(renderTexture);
                }
                renderTexture = RenderTexture.GetTemporary(512, 800, 1, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
                camera.targetTexture = renderTexture;
                camera.orthographicSize = 1.5f;
                m_option.RawImage.rawImage.texture = renderTexture;

                GWardrobeItemConfig itemConfig = GWardrobeItemConfig.GetGToB(wardrobeId, HGameC.player.hrole.IsUseNewRole());

                if (m_RobeEntity == null)
                {
                    m_RobeEntity = new NpcWardRobeEntity(itemConfig.npcCharaterID, skinModelObj.transform, true);
                    m_RobeEntity.LoadAsset();
                }

                m_RobeEntity.SetWardrobeId(itemConfig.id, true);
                m_RobeEntity.LoadSkin();
            }
        });
    }


    /// <summary>
    /// Adapts the drag-end signature to the parameterless stop.
    /// </summary>
    private void LongPressUp(Vector2 obj)
    {
        LongPressUp();
    }

    private void LongPressUp()
    {
        isRotate = false;
        m_RobeEntity.StopRotateLerp();
        m_option.Left_Image.setActive(false);
        m_option.Right_Image.setActive(false);
    }

    private void LongPress(int speed)
    {
        // isRotate stops a held press from restarting the rotation. The arrow image matching the
        // direction lights up until LongPressUp hides both.
        if (isRotate) return;
        isRotate = true;
        if (speed > 0)
        {
            m_option.Left_Image.setActive(true);
        }
        else
        {
            m_option.Right_Image.setActive(true);
        }
        m_RobeEntity.RotateLerp(speed);
    }


    void Rotate(Vector2 arg1, Vector2 arg2)
    {
        // Only the x component of the first drag argument drives the rotation.
        m_RobeEntity.Rotate(arg1.x);
    }

    public void DestroyNPC()
    {
        // No entity means nothing was loaded, so teardown is skipped. Otherwise the model is
        // destroyed, the prefab unloaded and the texture released, in that order.
        if (m_RobeEntity==null)
        {
            return;
        }
        m_RobeEntity = null;
        GameObject.DestroyImmediate(skinModelObj);
        LoadControl.unloadOne(replaceSkinModelPath);
        RenderTexture.ReleaseTemporary(renderTexture);
        renderTexture = null;
    }


    public void OnWardrobeAdd(IntList ids)
    {
        for (int i = 0; i < ids.length(); i++)
        {
            if (ids.get(i) == this._castWardrobeCacheId)
            {
                HGameC.player.wardrobe.putOn(this._castWardrobeCacheId);
            }    
        }

    }

    private void CheckFadeTweener()
    {
        // Only a tweener that is still playing is killed. Finished or missing ones are left alone.
        if (_fadeInOutTweener != null && _fadeInOutTweener.IsPlaying())
        {
            _fadeInOutTweener.Kill();
        }
    }

    public void FadeOutAni(Action callback)
    {
        CheckFadeTweener();
        _canvasGroup.interactable = false;
        // Input stays blocked during the 0.3 s fade. On completion the panel is hidden with alpha
        // left at 0, which FadeInAni and OnEnter reset.
        _fadeInOutTweener = _canvasGroup.DOFade(0f, 0.3f).OnComplete(() =>
        {
            SetActive(false);
            _canvasGroup.interactable = true;
            callback?.Invoke();
        });
    }

    public void FadeInAni(Action callback)
    {
        SetActive(true);
        CheckFadeTweener();
        // The panel is activated first, then faded from 0 to 1 over 0.3 s, and it accepts input
        // only once the fade completes.
        _canvasGroup.alpha = 0f;
        _canvasGroup.interactable = false;
        _fadeInOutTweener = _canvasGroup.DOFade(1f, 0.3f).OnComplete(() =>
        {
            _canvasGroup.interactable = true;
            callback?.Invoke();
        });
    }
}
