/*
 * Flies a wild card image from a card position to the wild prop UI. init stores the card position,
 * callback and scene, and Play builds a temporary image under the UI root, scales it by the
 * scene's hand scale and moves it there in 0.5 seconds. init must run before Play.
 */
using DG.Tweening;
using ShineEngine;
using System;
using UnityEngine;
using UnityEngine.UI;

public class HandToWildAnim
{
    private Vector3 _wildPos;
    private Action _onAnimComplete;
    private CardSceneBase _scene;

    public void init(Vector3 wildPos,Action callback)
    {
        _wildPos = wildPos;
        _onAnimComplete = callback;
        _scene = HGameC.card.GetCardSceneBase();
    }
    public void Play()
    {
        Transform parent= HGameC.card.GetGameInnerBase().GetUITransRoot();
        var propUI = HGameC.card.GetGameInnerBase().GetPropCardWildUI();

        Vector3 startPos= HGameC.card.GetUIPositionByCardPosition(_wildPos);
        GameObject wildImage = new GameObject();
        Vector3 endPos = propUI.transform.position;
        GGameUtils.setCusParent(wildImage.transform, parent.transform);
        wildImage.transform.localScale = Vector3.one * _scene.handScale;
        wildImage.transform.position = startPos;

        wildImage.AddComponent<ImageLoader>().setOverFunc(() => {
            wildImage.GetComponent<Image>().SetNativeSize();
        });
        wildImage.GetComponent<ImageLoader>().load(GGlobal.card_wild);
        // DOMove works in world space, so the end point is the prop UI's world position. The
        // callback runs first, and then the temporary image is destroyed.
        wildImage.transform.DOMove(endPos, 0.5f).OnComplete(() =>{
            _onAnimComplete();
            if (wildImage != null) { GameObject.Destroy(wildImage); }
        });

    }
}
