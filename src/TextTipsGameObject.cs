/*
 * Keeps a tip text pinned over a world-space anchor. Each Tick projects the anchor through the
 * main camera into the text parent's local UI space. The text fades out after 2.5 seconds, and at
 * 3 seconds it is hidden and Tick returns true. textTipsTran must be set before Tick, because its
 * setter caches the parent rectangle.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TextTipsGameObject
{
    private RectTransform textParent;

    #region  设置属性
    private RectTransform m_textTipsTran;
    public RectTransform textTipsTran
    {
        get { return m_textTipsTran; }
        set
        {
            m_textTipsTran = value;

            // The parent rect is cached here because ScreenPointToLocalPointInRectangle works in
            // the parent's space, which is what localPosition uses.
            textParent = m_textTipsTran.parent.GetComponent<RectTransform>();

        }
    }

    public GameObject anchorObject;  //挂点

    #endregion

    public Tweener tweener;

    private float time = 0;
    private bool isHide = false;

    /// <summary>
    /// 清理数据
    /// </summary>
    public void Clear()
    {
        // Kills any fade tween and resets the timer and flag so the same object can run another
        // tip.
        if (tweener != null)
        {
            tweener.Kill();
        }
        time = 0;
        isHide = false;

    }

    /// <summary>
    /// 一次性对象，在tick执行完之后
    /// </summary>
    public void Destory()
    {
        Clear();

        MonoBehaviour.DestroyImmediate(textTipsTran.gameObject);

        MonoBehaviour.DestroyImmediate(anchorObject);
    }




    public bool Tick()
    {
        Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(Singleton<CameraMoveControl>.Instance.mainCamera, anchorObject.transform.position);



        //屏幕坐标变成本地坐标
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
            textParent,
            screenPoint,
            ShineEngine.UIControl.getUICameraComponent(),
            out var uiPos);


        textTipsTran.localPosition = uiPos;

        time += Time.deltaTime;  //  2 + 0.5

        // isHide makes sure the fade tween is created only once, even though Tick runs every frame
        // after 2.5 seconds.
        if (time >= 2.5f && !isHide)
        {
            isHide = true;

            var text = textTipsTran.GetComponent<Text>();
            tweener = DOTween.ToAlpha(() => text.color, x => text.color = x, 0, 0.5f);
        }



        if (time >= 3)
        {
            textTipsTran.gameObject.SetActive(false);

            return true;
        }


        return false;


    }
}
