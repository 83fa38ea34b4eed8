/*
 * Shared input for every effect view: the target camera, whether to open or close, and hooks the
 * views may call or set.
 */
using System;
using UnityEngine;

public class PostEffectData
{
    /**添加后处理的应用主摄影机 */
    public GameObject cameraObj;

    /**是否开启后处理 */
    public bool isOpen;

    /// <summary>
    /// CrossAnimatorView invokes callback when it finishes, invokes loadingAction at its midpoint,
    /// and assigns setClose itself.
    /// </summary>
    public Action callback;

    public Action loadingAction;

    public Action<object> setClose;

    public PostEffectData(GameObject cameraObj, bool isOpen)
    {
        this.cameraObj = cameraObj;
        this.isOpen = isOpen;
    }
}
