/*
 * Controls a decoration NPC that sits on a decoration item, fades in and out, and may show a
 * speech bubble picked at random from a pool. SetVisible runs a DOTween fade on the _Alpha
 * property of every child renderer. It keeps one tween in the tweener field, and each new call
 * completes or kills that tween before starting another. Showing may open a bubble through
 * ShowBuildSpeakIds, while hiding interrupts the bubble through HGameUI.buildSpeak. SetSpeakIds
 * must fill the bubble pool first, and SetPosByDecorateItem parents the model to the item and
 * turns it relative to the UI camera.
 */
using DG.Tweening;
using ShineEngine;
using UnityEngine;

public class DecorateNpcEntity : CharaterEntity
{
    #region 循环播放气泡ID
    /// <summary>
    /// 循环播放气泡ID
    /// </summary>
    private int loopSpeakId;
    /// <summary>
    /// Bubble pool set by SetSpeakIds; ShowBuildSpeakId does nothing while it is null or empty.
    /// </summary>
    private int[] loopSpeakIds;
    private int loopSpeakTimeIndex;
    private int loopDelayTimeIndex;
    private Tweener tweener;
    #endregion

    #region ctor
    public DecorateNpcEntity(int npcId, Vector3 startPos, Vector3 rotate) : base(npcId, startPos, rotate)
    {
    } 
    public DecorateNpcEntity(int npcId) : base(npcId)
    {
    }
    #endregion

    public void SetVisible(bool visible, bool needClearAnim = false, bool needFade = true, float duration = 0.3f)
    {
        if(m_gameobject == null)
        {
            return;
        }
        if(this.visible == visible)
        {
            return;
        }

        this.visible = visible;

        SetEnable(visible);

        // Passing true includes inactive children, since the object may still be inactive when a
        // fade-in starts.
        var renderer = transform.GetComponentsInChildren<Renderer>(true);
       
        if(!needFade)
        {
            if (tweener != null)
            {
                tweener.Kill();
                // Alpha is snapped to the target only once a tween has been created, so a
                // half-faded model doesn't keep a partial alpha.
                SetEntityAlpha(renderer, Shader.PropertyToID("_Alpha"), visible ? 1 : 0);
            }
            m_gameobject.SetActive(visible);
            return;
        }

        float startAlpha = visible ? 0 : 1;
        float endAlpha = visible ? 1 : 0;

        int alphaID = Shader.PropertyToID("_Alpha");

        if (tweener != null)
        {
            // Complete runs the previous tween's OnComplete first, which may deactivate the
            // object; activation below comes after it, so a quick hide followed by a show still
            // ends active.
            tweener.Complete();
            tweener.Kill();
            SetEntityAlpha(renderer, alphaID, startAlpha);
        }
        
        if (visible)
        {
            m_gameobject.SetActive(visible);
            ShowBuildSpeakIds();
        }
        else
        {
            HGameUI.buildSpeak.Interrput(m_charaterConfig.id);
        }

        // Example: hiding with duration 0.3 moves alpha from 1 to 0 over 0.3 seconds, and only
        // then does OnComplete deactivate the object.
        tweener = DOTween.To(() => { return startAlpha; }, x => {
            startAlpha = x;
            SetEntityAlpha(renderer, alphaID, startAlpha);
        }, endAlpha, duration).OnComplete(() =>
        {
            SetEntityAlpha(renderer, alphaID, endAlpha);

            if (!visible)
            {
                m_gameobject.SetActive(visible);
            }
           
        }).SetAutoKill(true);
    }

    /// <summary>
    /// 显示设定气泡ID
    /// </summary>
    public void ShowBuildSpeakId() {
        if (m_gameobject == null || !m_gameobject.activeInHierarchy)
        {
            return;
        }
        if (loopSpeakIds == null || loopSpeakIds.Length == 0 || charaterConfig == null) {
            return;
        }

        int index = UnityEngine.Random.Range(0, loopSpeakIds.Length);
        HBuildSpeakUI.Open(charaterConfig.id, loopSpeakIds[index]);
    }

    /// <summary>
    /// 设置播放的气泡ID
    /// </summary>
    /// <param name="speakIds"></param>
    public void SetSpeakIds(int[] speakIds) {
        loopSpeakIds = speakIds;
    }

    private bool CanShow()
    {
        // Range with int bounds returns 0 to 9, so this is true for 6 to 9, four times in ten.
        return UnityEngine.Random.Range(0, 10) > 5;
    }
    private void ShowBuildSpeakIds() {
        // A true CanShow skips the bubble, so ShowBuildSpeakId is reached at most six times in
        // ten, and never during a building task action.
        if (CanShow()) {
            return;
        }
        if (Singleton<BuildingTaskActionController>.Instance.isInTaskAction)
        {
            return;
        }
        ShowBuildSpeakId();
    }

    /// <summary>
    /// 初始化AI
    /// </summary>
    protected override void SetAIComponent()
    {
        this.AIStatus = CharaterAIStatus.Stop;
    }

    /// <summary>
    /// 设置模型挂在装修物品上
    /// </summary>
    /// <param name="itemEntity"></param>
    public void SetPosByDecorateItem(DecorateItemEntity itemEntity)
    {
        if (itemEntity == null)
        {
            return;
        }
        var parent = itemEntity.transform.Find("anchor");
        m_gameobject.transform.parent = parent == null ? itemEntity.transform : parent;
        m_gameobject.transform.position = parent == null ? itemEntity.transform.position : parent.position;
        var configD = itemEntity.decorateItemConfig;
        if (configD == null || configD.npcPos.Length == 0)
        {
            return;
        }
        // Each npcPos entry is read as an x, z pair with y 0; entry 0 is used for an unrotated
        // item and entry 1 for a rotated one, falling back to the zero vector when only one entry
        // exists.
        Vector3 leftPos = new Vector3(configD.npcPos[0][0], 0, configD.npcPos[0][1]); 
        Vector3 rightPos = configD.npcPos.Length <= 1 ? new Vector3() : new Vector3(configD.npcPos[1][0], 0, configD.npcPos[1][1]);
        transform.localPosition = itemEntity.isRotate? rightPos : leftPos;

        var camera = UIControl.getUICameraComponent().transform.position;
        // Forward is set along the horizontal line from the UI camera through the NPC, ignoring
        // height.
        transform.forward = new Vector3(transform.position.x, 0, transform.position.z) - new Vector3(camera.x, 0, camera.z);
    }
}
