/*
 * Plays a chat conversation one line at a time inside a prefab that is loaded asynchronously. Each
 * line comes from GNPCBranchWeChatConfig by chat id and index and is shown as a
 * WeChatItemComponent bubble stacked downward in the grid. Lines advance on a mask click or on a
 * timer. A config row with an optionId hands control to optionAction and stops advancing until
 * SetData or Skip is called. Reaching an index with no config either resumes a chat saved by Skip
 * or calls Destory.
 */
using Game;
using System;
using UnityEngine;
using ShineEngine;
using DG.Tweening;
using UnityEngine.UI;
/// <summary>
/// 聊天forBattlepass
/// </summary>
public class WeChatComponent
{
    private Transform m_parent;
    private UIModel_wechat _model;

    private SList<WeChatItemComponent> chatItemArray = new SList<WeChatItemComponent>();
    /// <summary>
    /// Total height taken up by the bubbles placed so far, including the gap before each one. It is
    /// used both to position the next bubble and to size the grid.
    /// </summary>
    private float currentHeigh = 0;
    private string weChatPath = "ui/generateModels/wechat.prefab";
    private int weChatId = 0;
    private int weChatIndex = 0;
    // 对话间隔
    private float itemSpace = 20;
    private float itemUpHeigh = 87;
    private float spaceUp = 26;
    private bool isAnim = false;

    private bool m_isInit = false;
    private System.Action completeAction;

    private GameObject gameObject;

    public Action<int> optionAction;
    /// <summary>
    /// m_cacheId and m_cacheIndex hold the chat that Skip interrupted, so that it can be resumed
    /// when the skipped-to chat runs out of lines.
    /// </summary>
    private int m_cacheId = 0;
    private int m_cacheIndex = -1;
    //确定下一条事件是否能播放
    private bool m_isCanNext = true;
    private bool m_isAutoPlay = false;

    /// <summary>
    /// Loading is asynchronous. Until the load callback sets m_isInit, SetData only stores the id,
    /// and OnInit later plays that chat from index 1.
    /// </summary>
    public WeChatComponent(Transform parent)
    {
        m_parent = parent;
        m_isInit = false;
        LoadControl.loadOne(weChatPath, () =>
        {
            gameObject = LoadControl.getAsset(weChatPath);
            gameObject.transform.SetParent(m_parent, false);
            _model = new UIModel_wechat();
            _model.init(gameObject);
            gameObject.SetActive(true);
            m_isInit = true;
            OnInit();
        });
    }

    private void OnInit()
    {
        _model.mask.click = BtnNext;
        if (weChatId > 0)
        {
            RefreshUI(weChatId, 1);
        }
    }

    public void Destory()
    {
        m_isAutoPlay = false;
        m_isCanNext = true;
        ClearAutoPlay();
        for (int i = 0; i < chatItemArray.Count; i++)
        {
            chatItemArray[i].Destory();
        }
        chatItemArray.clear();
        isAnim = false;

        m_isInit = false;
        weChatId = 0;
        weChatIndex = 0;
        completeAction?.Invoke();
        LoadControl.unloadOne(weChatPath);

        GameObject.Destroy(gameObject);
        gameObject = null;
    }

    public void SetCompleteAction(Action callback)
    {
        this.completeAction = callback;
    }

    /// <summary>
    /// The auto-play flag is stored even before loading finishes, so it already applies to the
    /// first line that OnInit plays.
    /// </summary>
    public void SetData(int weChatId, bool isAutoPlay)
    {
        m_isAutoPlay = isAutoPlay;
        if (!m_isInit)
        {
            this.weChatId = weChatId;
            return;
        }
        m_isCanNext = true;
        RefreshUI(weChatId, 1);
    }

    /// <summary>
    /// Remembers the current chat and position, then starts the other chat from its first line.
    /// </summary>
    public void Skip(int weChatId)
    {
        m_cacheId = this.weChatId;
        m_cacheIndex = weChatIndex;
        m_isCanNext = true;
        RefreshUI(weChatId, 1);
    }

    /// <summary>
    /// Cancels any pending auto-advance before it shows the line at index, so a click and a timer
    /// cannot both advance past the same line.
    /// </summary>
    public void RefreshUI(int weChatId, int index)
    {
        ClearAutoPlay();
        this.weChatId = weChatId;
        this.weChatIndex = index;
        GNPCBranchWeChatConfig _config = GNPCBranchWeChatConfig.getG(weChatId, index);
        if (_config == null)
        {
            // Resuming continues at the saved index plus one. The cache is set to -1 first, so the
            // resumed chat ends with Destory instead of looping back.
            if (m_cacheId > 0)
            {
                int tmpId = m_cacheId;
                int tmpIndex = ++m_cacheIndex;
                m_cacheId = -1;
                m_cacheIndex = -1;
                RefreshUI(tmpId, tmpIndex);
            }
            else
            {
                Destory();
            }
            return;
        }
        if (_config.showFavor)
        {
            HGameUI.npcStoryDialog.TryShowEmoji();
        }
        // An option line adds no bubble and blocks both clicks and auto-play until SetData or Skip
        // sets m_isCanNext back to true.
        if (_config.optionId > 0)
        {
            m_isCanNext = false;
            optionAction?.Invoke(_config.optionId);
        }
        else
        {
            GameObject itemObj = null;
            if (_config.isLeft)
            {
                itemObj = GameObject.Instantiate(_model.wechatItemLeft.gameObject);
            }
            else
            {
                itemObj = GameObject.Instantiate(_model.wechatItemRight.gameObject);
            }
            itemObj.transform.SetParent(_model.grid.transform, false);
            // The bubble stays hidden until it has been sized and positioned and the grid has
            // finished scrolling.
            itemObj.SetActive(false);
            RectTransform rectItemTran = itemObj.GetComponent<RectTransform>();
            WeChatItemComponent itemComponent = new WeChatItemComponent();
            itemComponent.InitGameObject(itemObj);
            // This callback runs once the bubble knows its height; for an image line, that is
            // after the texture has loaded.
            itemComponent.SetData(weChatId, index, () =>
            {
                Vector2 gridSize = _model.grid.transform.sizeDelta;
                // Example: with currentHeigh 0, the first bubble sits at y -107 (87 + 20). If it
                // is 132 high, currentHeigh becomes 152 and the next bubble goes to -259.
                float tempOffset = currentHeigh + itemUpHeigh + itemSpace;
                rectItemTran.anchoredPosition = new Vector2(rectItemTran.anchoredPosition.x, -tempOffset);
                currentHeigh = currentHeigh + itemSpace + itemComponent.GetHeigh();
                _model.grid.transform.sizeDelta = Vector2.right * gridSize.x + Vector2.up * currentHeigh;
                isAnim = true;
                RefreshGridPosition(() => 
                {
                    itemObj.SetActive(true);
                    isAnim = false;
                    AutoPlay();
                });
            });
            chatItemArray.add(itemComponent);
        }
    }

    /// <summary>
    /// Once the content is taller than the background, the grid is tweened upward by the overflow
    /// over 0.3 seconds so the newest bubble stays in view. Otherwise the callback runs at once.
    /// </summary>
    private void RefreshGridPosition(System.Action callback)
    {
        float imageHeigh = _model.bg.transform.rect.height;
        if (currentHeigh > imageHeigh)
        {
            _model.grid.transform.DOAnchorPosY(currentHeigh - imageHeigh, 0.3f, false).SetEase(Ease.OutCubic).OnComplete(() =>
            {
                callback?.Invoke();
            });
        }
        else
        {
            callback?.Invoke();
        }
    }

    /// <summary>
    /// Clicks are ignored while a bubble is still being placed or while an option is pending.
    /// </summary>
    private void BtnNext()
    {
        if (isAnim)
        {
            return;
        }
        if (!m_isCanNext)
        {
            return;
        }

        RefreshUI(weChatId, ++weChatIndex);
    }

    private int auotPlayTimeIndex = -1;
    private void AutoPlay()
    {
        if (!m_isAutoPlay)
        {
            return;
        }
        if (!m_isCanNext)
        {
            return;
        }
        ClearAutoPlay();
        auotPlayTimeIndex = TimeDriver.instance.setTimeOut(() => 
        {
            auotPlayTimeIndex = -1;
            RefreshUI(weChatId, ++weChatIndex);
        }, 2000);
    }

    // 清理时间轴
    private void ClearAutoPlay()
    {
        // The handle is cleared only when positive and is then always reset to -1, so calling this
        // twice is harmless.
        if (auotPlayTimeIndex > 0)
        {
            TimeDriver.instance.clearTimeOut(auotPlayTimeIndex);
        }
        auotPlayTimeIndex = -1;
    }

    public void IsAutoPlay(bool autoPlay)
    {
        m_isAutoPlay = autoPlay;
        if (m_isAutoPlay)
        {
            AutoPlay();
        }
        else
        {
            ClearAutoPlay();
        }
    }
}

/// <summary>
/// One chat bubble: it fills the name and icon from GGameNPCConfig, shows either text or an image,
/// sizes its background, and reports its height back through the callback.
/// </summary>
public class WeChatItemComponent
{
    private GameObject m_rootObj;
    private ImageLoader m_iconLoader;
    private RectTransform m_bgTran;
    private ImageLoader m_texLoader;
    private Text m_contentText;
    private Text m_nameText;
    private RectTransform m_contentTran;
    private int m_weChatId = 0;
    private int m_index = 0;
    private const float space = 15;
    private GNPCBranchWeChatConfig weChatConfig;
    /// <summary>
    /// Largest size allowed for an image. Larger images are scaled down to fit, and smaller ones
    /// are left unchanged.
    /// </summary>
    private Vector2 maxTexSize = new Vector2(568, 460);
    private float maxTextWidth = 567;
    private System.Action m_callback;
    private float m_heigh = 0;

    public void InitGameObject(GameObject obj)
    {
        m_rootObj = obj;
        Transform iconTran = m_rootObj.transform;
        // The child paths "icon", "talk/bg", "talk/tex", "talk/content" and "name" must exist in
        // the bubble prefab.
        m_iconLoader = iconTran.Find("icon").GetComponent<ImageLoader>();
        m_bgTran = iconTran.Find("talk/bg").GetComponent<RectTransform>();
        m_texLoader = iconTran.Find("talk/tex").GetComponent<ImageLoader>();
        m_contentText = iconTran.Find("talk/content").GetComponent<Text>();
        m_contentTran = m_contentText.GetComponent<RectTransform>();
        m_nameText = iconTran.Find("name").GetComponent<Text>();
    }

    public void Destory()
    {

    }

    public void SetData(int weChatId, int index, System.Action callback)
    {
        m_weChatId = weChatId;
        m_index = index;
        float contentWidth = 0;
        float contentHeigh = 0;
        m_callback = callback;
        weChatConfig = GNPCBranchWeChatConfig.getG(weChatId, index);
        GGameNPCConfig npcConfig = GGameNPCConfig.getG(weChatConfig.npcID);
        m_nameText.text = npcConfig.name;
        m_iconLoader.load(npcConfig.weChatIcon);
        // Text takes priority over an image. If both word and icon are empty, neither branch runs,
        // so the callback never fires and the bubble stays inactive.
        if (!string.IsNullOrEmpty(weChatConfig.word))
        {
            string str = weChatConfig.word;
            m_texLoader.gameObject.SetActive(false);
            m_contentText.text = str;
            contentWidth = m_contentText.preferredWidth;
            // Text wider than the cap is clamped to the cap plus 30, so a preferred width of 700
            // becomes 597.
            if (contentWidth > maxTextWidth)
            {
                contentWidth = maxTextWidth + 30;
            }
            contentHeigh = m_contentText.preferredHeight;
            m_contentTran.sizeDelta = new Vector2(contentWidth, contentHeigh);
            RefreshUI(contentWidth, contentHeigh);
            m_contentText.gameObject.SetActive(true);
        }
        else if (!string.IsNullOrEmpty(weChatConfig.icon))
        {
            m_contentText.gameObject.SetActive(false);
            m_texLoader.gameObject.SetActive(false);
            m_texLoader.setOverFunc(() =>
            {
                RectTransform texRectTransform = m_texLoader.transform.GetComponent<RectTransform>();
                contentWidth = texRectTransform.sizeDelta.x;
                contentHeigh = texRectTransform.sizeDelta.y;

                // Uniform scale-down example: a 1136x460 image gives xs 0.5 and ys 1, so it
                // becomes 568x230.
                float xs = maxTexSize.x / contentWidth;
                float ys = maxTexSize.y / contentHeigh;
                if (xs < 1 || ys < 1)
                {
                    float tempSize = Mathf.Min(xs, ys);
                    contentWidth = contentWidth * tempSize;
                    contentHeigh = contentHeigh * tempSize;

                    texRectTransform.sizeDelta = new Vector2(contentWidth, contentHeigh);
                }
                RefreshUI(contentWidth, contentHeigh);
                m_texLoader.gameObject.SetActive(true);
            });
            m_texLoader.load(weChatConfig.icon);
        }
    }

    private void RefreshUI(float width, float heigh)
    {
        // The background pads the content by 30 on each axis. The height it reports adds a further
        // 52, which the parent uses for stacking.
        m_bgTran.sizeDelta = new Vector2(width + 30, heigh + 30);
        // 加30是对的
        m_heigh = heigh + 30 + 52;
        m_callback?.Invoke();
    }

    public float GetHeigh()
    {
        return m_heigh;
    }
}
