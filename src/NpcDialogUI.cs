/*
 * Drives one NPC portrait in the story dialog, drawn as a Spine skeleton or, when the config path
 * ends in ".png", as a static image. Init must run first, because it reads the config, the scale
 * range and the portrait kind that LoadNpc, Play, Hide and Leave all branch on. Play and Hide
 * share currentValue, a 0–1 progress. Play tweens it toward 1 (scale toward maxScale, tint toward
 * white) and Hide tweens it back to 0 (minScale, gray), so an interrupted animation resumes from
 * where it stopped. Play, Leave and Hide each kill the tracked tween before starting their own,
 * and _aniState makes repeated Leave or Hide calls return early.
 */
using System;
using DG.Tweening;
using ShineEngine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class NpcDialogUI
{
	private bool hasSpine;
	public GGameNPCConfig npcConfig;
	public UISkeletonGraphicLoader spine;
	public UIImageLoader image;
	public Transform transform;
	/// <summary>
	/// Scale of the dimmed portrait; Init derives both bounds from config percentages, e.g.
	/// minScale {80, 90} gives (0.8, 0.9, 1).
	/// </summary>
	private Vector3 minScale;
    private Vector3 maxScale = Vector3.zero;
    /// <summary>
    /// The single tracked tween; its OnKill handler sets this back to null, and Play, Leave and
    /// Hide kill it before assigning a new one.
    /// </summary>
    private Tweener tweener;
    /// <summary>
    /// Progress between the dimmed and the highlighted look. Tweens start from its current value,
    /// so if Hide is interrupted at 0.5, the next Play runs 0.5→1 in the same 0.2 s.
    /// </summary>
    private float currentValue = 0f;

    /// <summary>
    /// Tint of an inactive portrait, and the color a normal Play brightens from.
    /// </summary>
    private Color blackColor = Color.gray;
    private Color leaveColor = new Color(1, 1, 1, 0); //立绘离开时颜色（判断是否走过场动画）
    
    private GNPCBranchDialogConfig _dialogConfig;
    private Sequence _sequence;

    private string staticSpineAnim = string.Empty;

    private float _aniInterval = 0.2f;

    public enum AniState
    {
        Leave = 0, //离开
        Play = 1, //播放
        Hide = 2, //隐藏

    }

    private AniState _aniState; //动画状态

    private bool _isSetNpcInfo = false;
    
    public NpcDialogUI(UIElement_npcStory_Npc npcModel)
    {
        transform = npcModel.transform;
        spine = npcModel.npcl1;
        image = npcModel.npcl_image1;

        // Starts as Leave, so a Leave call before any Play returns at once without running its
        // callback.
        _aniState = AniState.Leave;
    }

    public void Init(int npcId)
    {
        _isSetNpcInfo = false;
        currentValue = 0f;
        npcConfig = GGameNPCConfig.getG(npcId);
        // Fewer than two config entries fall back to unit scale; the values are percentages, so
        // {100, 100} equals the fallback.
        if (npcConfig.minScale.Length < 2)
        {
            minScale = Vector3.one;
        }
        else
        {
            minScale = new Vector3(npcConfig.minScale[0] * 0.01f, npcConfig.minScale[1] * 0.01f, 1);
        }
        if (npcConfig.maxScale.Length < 2)
        {
            maxScale = Vector3.one;
        }
        else
        {
            maxScale = new Vector3(npcConfig.maxScale[0] * 0.01f, npcConfig.maxScale[1] * 0.01f, 1);
        }

        // Any path not ending in ".png" is treated as a Spine asset; everything after this
        // branches on hasSpine.
        hasSpine = !npcConfig.path.EndsWith(".png");
    }

    public void SetNpcPosition()
    {
        //角色位置
        spine.transform.localPosition = new Vector3(spine.transform.localPosition.x, npcConfig.posY, spine.transform.localPosition.z);
        image.transform.localPosition = new Vector3(image.transform.localPosition.x, npcConfig.posY, image.transform.localPosition.z);
    }

    public void LoadNpc(int layer, Action callback)
    {
        if (hasSpine)
        {
            spine.setOverFunc(callback);
            spine.load(npcConfig.path);
        }
        else
        {
            // An image NPC with no icon has nothing to load, so the callback runs immediately.
            if (!string.IsNullOrEmpty(npcConfig.icon))
            {
                image.setOverFunc(callback);
                image.load(npcConfig.icon);
                // The image starts with the gray tint, so it shows as an inactive speaker until
                // Play brightens it.
                image.image.color = blackColor;
                image.setActive(true);
            }
            else
            {
                callback?.Invoke();
            }
        }
    }

    /// <summary>
    /// 进入场景，对话状态，npc载入，设置栏ui显示加载图片
    /// </summary>
    /// <param name="dialogConfig"></param>
    /// <param name="callback"></param>
    public void LoadNpc(GNPCBranchDialogConfig dialogConfig, Action<GNPCBranchDialogConfig> callback)
    {
        // The completion lambdas below read this field only when they run, so the callback
        // receives whichever config was stored last.
        _dialogConfig = dialogConfig;
        //加载指定立绘之前，设置设置栏界面的立绘图片，增加体验感
        if (hasSpine)
        {
            spine.setOverFunc(() => { callback?.Invoke(_dialogConfig);});
            spine.load(npcConfig.path);
        }
        else
        {
            if (!string.IsNullOrEmpty(npcConfig.icon))
            {
                image.setOverFunc(() => { callback?.Invoke(_dialogConfig);});
                image.load(npcConfig.icon);
                image.image.color = blackColor;
                image.setActive(true);
            }
            else
            {
                callback?.Invoke(_dialogConfig);
            }
        }

        // Runs right after the load starts, without waiting for it to finish.
        SetNpcPosition();
    }

    public void Play(string spineAnimName, bool isFlip, string staticSpineAnim, bool isEnter = false)
    {
        // The state is set before the readiness check, so even a Play that returns early lets a
        // later Leave or Hide proceed.
        _aniState = AniState.Play;
        //如果已经存在动画，把所有在动画全部停止
        if (tweener != null && tweener.IsPlaying())
        {
            tweener.Kill();
        }

        // A Spine portrait whose skeleton hasn't finished loading can't be animated, so Play stops
        // here.
        if (hasSpine && (spine.skeletonGraphic == null || spine.skeletonGraphic.Skeleton == null))
        {
            return;
        }

        this.staticSpineAnim = staticSpineAnim;
        SetLeaveColor(false);
        //若是进入动画则立绘颜色从白色过渡到白色
        Color tempColor = isEnter ? leaveColor : blackColor;
        if (hasSpine)
        {
            if (isEnter)
            {
                // On entry the Spine portrait jumps straight to maxScale, and the tween below only
                // changes its color.
                spine.transform.localScale = maxScale;
            }
            //防止动画映射出错
            if (spine.skeletonGraphic.AnimationState.Data.SkeletonData.FindAnimation(spineAnimName) == null)
            {
                Ctrl.localLog("缺少spine动画," + spineAnimName);
                return;
            }
            // Flipping is a 180° Y rotation, not a negative scale, so the scale tween, which
            // overwrites localScale, leaves it intact.
            spine.transform.localEulerAngles = isFlip ? Vector3.up * 180 : Vector3.zero;
            spine.skeletonGraphic.AnimationState.SetAnimation(0, spineAnimName, false);

            // Removing the handler before adding it keeps a single subscription across repeated
            // Play calls. It is attached only when there is an idle animation to switch to.
            spine.skeletonGraphic.AnimationState.Complete -= SpineComplete;
            if (!string.IsNullOrEmpty(staticSpineAnim))
            {
                spine.skeletonGraphic.AnimationState.Complete += SpineComplete;
            }
            spine.skeletonGraphic.color = Color.white;
            spine.setActive(true);
            // Tweens currentValue to 1 over _aniInterval seconds; the setter lerps scale and
            // color, e.g. at 0.5 the scale is halfway between minScale and maxScale.
            tweener = DOTween.To(() => currentValue,
                x =>
                {
                    currentValue = x;
                    if (!isEnter)
                    {
                        spine.transform.localScale = Vector3.Lerp(minScale, maxScale, currentValue);
                    }

                    spine.skeletonGraphic.color = Color.Lerp(tempColor, Color.white, currentValue);
                }, 1, _aniInterval).OnKill(() => { tweener = null; });
        }
        else
        {
            image.transform.localEulerAngles = isFlip ? Vector3.up * 180 : Vector3.zero;
            image.setActive(true);
            tweener = DOTween.To(() => currentValue,
                x =>
                {
                    currentValue = x;
                    if (!isEnter)
                    {
                        image.transform.localScale = Vector3.Lerp(minScale, maxScale, currentValue);
                    }

                    image.image.color = Color.Lerp(tempColor, Color.white, currentValue);
                }, 1, _aniInterval).OnKill(() => { tweener = null; });
        }
    }

    /// <summary>
    /// Runs when an animation on the skeleton completes; it unsubscribes itself and loops the idle
    /// animation on track 0 if the skeleton has it.
    /// </summary>
    private void SpineComplete(Spine.TrackEntry trackEntry)
    {
        if (this.spine.skeletonGraphic.Skeleton == null)
        {
            return;
        }

        this.spine.skeletonGraphic.AnimationState.Complete -= SpineComplete;
        
        if (!string.IsNullOrEmpty(staticSpineAnim))
        {
            if (spine.skeletonGraphic.SkeletonData.FindAnimation(staticSpineAnim) != null)
            {
                spine.skeletonGraphic.AnimationState.SetAnimation(0, staticSpineAnim, true);
            }
        }
    }

    public void Leave(Action callback = null)
    {
        // Repeated Leave calls return here without running their callback.
        if (_aniState == AniState.Leave)
        {
            return;
        }
        _aniState = AniState.Leave;
        if (tweener != null && tweener.IsPlaying())
        {
            tweener.Kill();
        }

        if (hasSpine && spine.skeletonGraphic.Skeleton == null)
        {
            return;
        }

        // Records the current tint with alpha 0 before the fade starts.
        SetLeaveColor();
        
        if (hasSpine)
        {
            // Fades alpha to 0. The callback is attached to OnComplete, so it runs only if the
            // fade finishes, not when a later Play or Hide kills it.
            tweener = spine.skeletonGraphic.DOFade(0, _aniInterval).OnComplete(() =>
            {
                callback?.Invoke();
            }).OnKill(() => { tweener = null; });
        }
        else
        {
            tweener = image.image.DOFade(0, _aniInterval).OnComplete(() =>
            {
                callback?.Invoke();
            }).OnKill(() => { tweener = null; });
        }
    }

    /// <summary>
    /// 隐藏的时候播放动画
    /// </summary>
    public void Hide()
    {
        // Hide after Hide is ignored.
        if (_aniState == AniState.Hide)
        {
            return;
        }
        _aniState = AniState.Hide;
        if (tweener != null && tweener.IsPlaying())
        {
            tweener.Kill();
        }
        if (hasSpine && spine.skeletonGraphic.Skeleton == null)
        {
            return;
        }
        SetLeaveColor();
        Color tempColor = blackColor;
        if (hasSpine)
        {
            // Tweens currentValue back to 0, returning the portrait to minScale and the gray tint,
            // e.g. from 1 it shrinks to minScale over 0.2 s.
            tweener = DOTween.To(() => currentValue,
                x =>
                {
                    currentValue = x;
                    spine.transform.localScale = Vector3.Lerp(minScale, maxScale, currentValue);
                    spine.skeletonGraphic.color = Color.Lerp(tempColor, Color.white, currentValue);
                }, 0, _aniInterval).OnKill(() => { tweener = null; });
        }
        else
        {
            tweener = DOTween.To(() => currentValue,
                x =>
                {
                    currentValue = x;
                    image.transform.localScale = Vector3.Lerp(minScale, maxScale, currentValue);
                    image.image.color = Color.Lerp(tempColor, Color.white, currentValue);
                }, 0, _aniInterval).OnKill(() => { tweener = null; });
        }
    }

    /// <summary>
    /// 记录离开时颜色（判断是否走过场动画）
    /// </summary>
    private void SetLeaveColor(bool isLeave = true)
    {
        // Play passes false to get white for its entry fade, while Leave and Hide record the
        // portrait's current tint. Both paths end with alpha 0.
        if (isLeave)
        {
            leaveColor = hasSpine ? spine.skeletonGraphic.color : image.image.color;
        }
        else
        {
            leaveColor = Color.white;
        }
        leaveColor.a = 0;
    }

    /// <summary>
    /// 判断是否播放结束
    /// </summary>
    public void SetHide()
    {
        // Fades out first unless the state is already Leave; both paths end with the Spine and
        // image objects deactivated.
        if (_aniState != AniState.Leave)
        {
            Leave(() =>
            {
                _aniState = AniState.Leave;
                spine.setActive(false);
                image.setActive(false);
            });
        }
        else
        {
            _aniState = AniState.Leave;
            spine.setActive(false);
            image.setActive(false);
        }
    }

    public void NpcDoFade(float endValue, float duration)
    {
        // Only a playing portrait fades. This tween isn't stored in tweener, so Play, Leave and
        // Hide don't kill it.
        if (_aniState != AniState.Play)
        {
            return;
        }

        if (hasSpine)
        {
            spine.skeletonGraphic.DOFade(endValue, duration);
        }
        else
        {
            image.image.DOFade(endValue, duration);
        }
    }
    
}
