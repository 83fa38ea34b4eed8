/*
 * Flies a wild card from the wild prop UI back to a card position. Play spins a holder object
 * along a curved path while a child image shows the card. When shadows are enabled, the holder
 * also gets a shadow image with its own copy of the material, whose offset eases to zero. When the
 * path ends, the callback runs and the material copy and holder are destroyed. init must run
 * before Play.
 */
using DG.Tweening;
using System;
using TriPeaks;
using TriPeaks.Card;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;


public class wildToHandAnim
{
    private Vector3 _wildPos;

    private Action _onAnimComplete;
    private CardSceneBase _scene;

    public void init(Vector3 wildPos, Action callback)
    {
        _wildPos = wildPos;
        _onAnimComplete = callback;
        _scene = HGameC.card.GetCardSceneBase();
    }
    public void Play()
    {
        Transform parent = HGameC.card.GetGameInnerBase().GetUITransRoot();
        var propUI = HGameC.card.GetGameInnerBase().GetPropCardWildUI();
        GameObject wildObj = new GameObject();
        GGameUtils.setCusParent(wildObj.transform, parent);
        wildObj.transform.localScale = Vector3.one * _scene.handScale;
        wildObj.transform.position = propUI.transform.position;
        GameObject wildImage = new GameObject();
        GGameUtils.setCusParent(wildImage.transform, wildObj.transform);
        wildImage.AddComponent<ImageLoader>().setOverFunc(() => {
            wildImage.GetComponent<Image>().SetNativeSize();
        });
        wildImage.GetComponent<ImageLoader>().load(GGlobal.card_wild);
        Material shadowMat = null;
  
        if (GGlobal.isOpenCardShadow)
        {
            var shadowImg = wildObj.AddComponent<Image>();
            var orginMat = ShineEngine.LoadControl.getResource(GGlobal.cardShadowMat) as Material;
            // The material is copied so that animating _Vector does not change the shared
            // resource; the copy is destroyed when the path completes.
            shadowMat = new Material(orginMat);
            shadowImg.material = shadowMat;
            shadowImg.rectTransform.sizeDelta = CardResource.NODE_RECT_SIZE_VECTOR2;
            float centerXOffset_shadow = 50;
            // The offset goes from 50 to 0 over 0.8 seconds, the same length as the path movement.
            Sequence seq = DOTween.Sequence();
            var tw = DOTween.To(() => centerXOffset_shadow, x => {
                centerXOffset_shadow = x;
                //降低水平中心点偏移
                shadowImg.material.SetVector("_Vector", new Vector4(0, 0, centerXOffset_shadow, -centerXOffset_shadow));
            }, 0, 0.8f).SetEase(Ease.Linear);
            seq.Insert(0, tw);
        }

        var start = wildObj.transform.position;
        var end = HGameC.card.GetUIPositionByCardPosition(_wildPos);


        //控制曲线的中心
        Vector3 control = (end / 2) + (start / 2) + new Vector3(0f, 10);

        //计算出贝塞尔曲线路径
        var path = CardUtility.CalculateQuadraticParameter(start, end, control);

        //旋转
        wildObj.transform.DOLocalRotate(Vector3.forward * 360, 0.5f, RotateMode.FastBeyond360).SetEase(Ease.Linear);

        //贝塞尔路径移动
        wildObj.transform.DOPath(path, 0.8f, PathType.Linear, PathMode.Full3D).OnComplete(() =>
        {
            _onAnimComplete();
            if (shadowMat != null) { GameObject.Destroy(shadowMat); }
            // Destroying the holder also removes the child image, because Unity destroys children
            // together with their parent.
            if (wildObj != null) { GameObject.Destroy(wildObj); }
        });


    }
}
