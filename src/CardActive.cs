/*
 * Forwards Unity's Awake, Start and OnDestroy to HGameC.card, allows single touch only while
 * alive, raises tween capacity before Start, and saves scene arguments when the app pauses.
 */
using DG.Tweening;
using UnityEngine;

public class CardActive : MonoBehaviour {
    void Awake()
    {
         HGameC.card.Awake(this);
        Input.multiTouchEnabled = false;
    }
    void OnDestroy() {
        HGameC.card.OnDestroy();
        Input.multiTouchEnabled = true;
    }

    void Start()
    {
        // 扩容 - 实测 charter 频繁插入时 日志报错 
        DOTween.SetTweensCapacity(200, 125);
        HGameC.card.Start();
    }

    void OnApplicationPause(bool paused)
    {
        if(paused && HGameC.card.GetCardSceneBase() != null)
            HGameC.card.GetCardSceneBase().saveSceneArgs();
    }
}
