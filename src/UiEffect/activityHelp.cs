/*
 * Holds three UI helpers that share nothing but this file. A generic static pool hands out lists
 * of T. A mesh effect recolours UI vertices along one axis using a gradient. A gift-button tool
 * shows a countdown for the activity gift package linked to a function ID: RefreshGift finds the
 * package, RefreshGiftTime starts a one-second interval, and that interval hides the button or
 * moves to another package when the time runs out. A small data class pairs a function ID with a
 * reward ID.
 */
using UiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace UiEffect
{
    /// <summary>
    /// One pool exists per type argument T, because static fields of a generic class are separate
    /// for each T.
    /// </summary>
    public static class UiEffectListPool<T>
    {
        /// <summary>
        /// The second constructor argument empties a list, so lists are cleared when the pool
        /// applies that action.
        /// </summary>
        private static readonly UiEffectObjectPool<System.Collections.Generic.List<T>> s_ListPool = new UiEffectObjectPool<System.Collections.Generic.List<T>>(null, l => l.Clear());

        public static System.Collections.Generic.List<T> Get()
        {
            return s_ListPool.Get();
        }

        public static void Release(System.Collections.Generic.List<T> toRelease)
        {
            s_ListPool.Release(toRelease);
        }
    }
    /// <summary>
    /// http://www.PhotoshopEssentials.com/photo-effects/gradient/#overlay
    /// </summary>
    [AddComponentMenu("UI/Effects/UIGradient")]
    public class UiGradient : BaseMeshEffect
    {
        private enum BlendType
        {
            None = 0,
            Override,
            Add,
            Multiply,
        }
        private enum DirType
        {
            None = 0,
            Horizontal,
            Vertical
        }

        [SerializeField]
        private DirType _dir = DirType.Vertical;
        [SerializeField]
        private BlendType _blend = BlendType.Override;
        [SerializeField]
        private Gradient _gradient = new Gradient
        {
            colorKeys = new GradientColorKey[]{
                new GradientColorKey (Color.black, 0),new GradientColorKey (Color.white, 1)}
        };
        [SerializeField, Range(-1, 1)]
        private float _offset = 0;

        public override void ModifyMesh(VertexHelper vh)
        {
            // Returns early for a disabled component or an empty mesh, so GetInverseLength never
            // reads vertexs[0] from an empty stream.
            if (!IsActive() || vh.currentVertCount == 0)
                return;

            var vertexes = new System.Collections.Generic.List<UIVertex>();
            vh.GetUIVertexStream(vertexes);
            // The None direction falls to the default case, so it keeps true and colours
            // horizontally, the same as Horizontal.
            bool isX = true;
            switch (_dir)
            {
                case DirType.Horizontal:
                    isX = true;
                    break;
                case DirType.Vertical:
                    isX = false;
                    break;
                default:
                    break;
            }
            // The min and max come from the full vertex stream, while the loop below rewrites each
            // vertex in vh by index.
            float inverseLength = GetInverseLength(vertexes, isX, out float min, out float max);
            var vertex = new UIVertex();
            for (int i = 0; i < vh.currentVertCount; i++)
            {
                vh.PopulateUIVertex(ref vertex, i);
                // The gradient position is (coordinate − min) / (max − min) − offset. For example,
                // with min −50 and max 50 the inverse length is 0.01, a vertex at 0 maps to 0.5,
                // and an offset of 0.2 gives 0.3.
                vertex.color = BlendColor(vertex.color, _gradient.Evaluate(((isX ? vertex.position.x : vertex.position.y) - min) * inverseLength - _offset), _blend);
                vh.SetUIVertex(vertex, i);
            }
        }

        private float GetInverseLength(System.Collections.Generic.List<UIVertex> vertexs, bool isX, out float min, out float max)
        {
            // Seeding min and max with the first vertex makes the else-if safe, because a value
            // above max cannot also be below min.
            min = isX ? vertexs[0].position.x : vertexs[0].position.y;
            max = min;
            for (int i = 1; i < vertexs.Count; i++)
            {
                float v = isX ? vertexs[i].position.x : vertexs[i].position.y;
                if (v > max)
                    max = v;
                else if (v < min)
                    min = v;
            }
            return 1f / (max - min);
        }

        private Color BlendColor(Color originalColor, Color newColor, BlendType blendType)
        {
            // Starting from newColor makes BlendType.None act the same as Override.
            Color outputColor = newColor;
            switch (blendType)
            {
                case BlendType.Override:
                    outputColor = newColor;
                    break;
                case BlendType.Add:
                    // Unity's Color addition and multiplication work per channel, alpha included.
                    // Add can therefore push channels above 1, and Multiply can only darken or
                    // keep them.
                    outputColor = originalColor + newColor;
                    break;
                case BlendType.Multiply:
                    outputColor = originalColor * newColor;
                    break;
            }
            return outputColor;
        }
    }
}
namespace src.game.view.tool
{
    public class ActivityGiftShowTool
    {
        /// <summary> 礼包ui </summary>
        private UIElement_btnGiftShow _model;

        /// <summary> 当前活动的UI里的功能ID（具体对应的是活动配置表【OperationsActivity】里 的【AcFunctionId】 </summary>
        /// <remarks>
        /// 例如: 财神守护是35，返回的是 _hme.operationsActivity1.GetActivityPackage(35,out int ，bgimageUID,); 活动ID  这是一个活动;但是 这个id是35，因为两个活动公用一个
        /// </remarks>
        private int functionId;
        /// <summary> 标题 </summary>
        private string title;
        /// <summary> 按钮点击的 回调函数 </summary>
        private System.Action clickCallback;
        /// <summary> 当前礼包活动的倒计时时间 </summary>
        private long _giftCurrentTime;
        /// <summary> 当前倒计时，计时器的索引，方便清除计时器 </summary>
        private int _giftTimeIndex;
        /// <summary> 当前显示倒计时的活动礼包ID； </summary>
        private int _activityId;

        /// <summary> 礼包倒计时 </summary>
        public long GiftCurrentTime { get => _giftCurrentTime; }

        /// <summary>
        /// Reads the player once, when the tool is created.
        /// </summary>
        public HPlayer hme = HGameC.player;

        public ActivityGiftShowTool(UIElement_btnGiftShow model)
        {
            _model = model;
            // The click handler is wired once here, so initData can be called again without adding
            // more handlers.
            _model.btnGiftShow.click = OnBtnGiftShowClick;
        }

        public void initData(int functionId, string title, System.Action clickCallback = null)
        {
            this.functionId = functionId;
            this.title = title;
            this.clickCallback = clickCallback;
            RefreshGift();
        }
        private void OnBtnGiftShowClick()
        {
            if (!hme.hsystem.checkOnline(true))
            {
                return;
            }
            // A click does nothing unless the countdown still has time left.
            if (_giftCurrentTime <= 0)
            {
                return;
            }
            hme.beatBoss.LogBeatBossGiftpackOpen(0, functionId);
            hme.operationsActivity1.GetActivityPackage(functionId, out int acId);
            HGameUI.activityGiftShow.GiftShow(acId, functionId, this.title);
            this.clickCallback?.Invoke();
        }

        /// <summary> 刷新活动礼包按钮里的倒计时 </summary>
        public void RefreshGift()
        {
            // A package ID above 0 means a gift package exists for this function. Otherwise the
            // button is hidden and no timer starts.
            int acId = hme.operationsActivity1.GetActivityPackage(functionId, out int bgUI);
            if (acId > 0)
            {
                _model.gameObject.SetActive(true);
                RefreshGiftTime(acId);
            }
            else
            {
                HideBtnGiftShow();
            }
        }

        public void HideBtnGiftShow()
        {
            _model.gameObject.SetActive(false);
        }
        private void RefreshGiftTime(int acId)
        {
            _activityId = acId;
            var config = (ActivityConfig)GActivityConfig.getG(_activityId);
            // The remaining time is in milliseconds. If the end time is 90,000 ms away, the label
            // starts from 90,000, and each tick below takes 1,000 off.
            long currentTime = config.endTimeT.getNextTime() - ShineEngine.DateControl.getTimeMillis();
            this._giftCurrentTime = currentTime;
            // 清除计时器
            ClearGiftTime();
            if (_giftCurrentTime <= 0)
            {
                _model.Text_giftShowTime.setString("00:00");
                return;
            }

            _model.Text_giftShowTime.setString(ShineEngine.TimeUtils.getDayOrTimeStringByMillis2(_giftCurrentTime, false, true));
            // Ticks every 1000 ms. It stops itself once the model's button transform is gone.
            _giftTimeIndex = ShineEngine.TimeDriver.instance.setInterval((time) =>
            {
                if (_model?.btnGiftShow?.transform == null)
                {
                    ClearGiftTime();
                    return;
                }

                // The time is only taken off while the button object itself is active, so the
                // countdown pauses while the button is hidden.
                if (_model.btnGiftShow.gameObject.activeSelf)
                {
                    _giftCurrentTime -= 1000;
                    if (_giftCurrentTime < 0)
                    {
                        _giftCurrentTime = 0;
                    }
                    _model.Text_giftShowTime.setString(ShineEngine.TimeUtils.getDayOrTimeStringByMillis2(_giftCurrentTime, false, true));
                }

                if (_giftCurrentTime <= 0)
                {
                    if (_model.btnGiftShow.gameObject.activeSelf)
                    {
                        _model.gameObject.SetActive(false);
                    }

                    // 倒计时结束类，如果有其他活动礼包，则显示其他活动的礼包，如果没有则不显示
                    int acId = hme.operationsActivity1.GetActivityPackage(functionId, out int bgUI);
                    // Only a different package restarts the countdown. The recursive call clears
                    // this interval and starts a fresh one.
                    if (acId > 0 && acId != _activityId)
                    {
                        _model.gameObject.SetActive(true);
                        RefreshGiftTime(acId);
                    }
                }
            }, 1000);
        }

        public void ClearGiftTime()
        {
            // An index of 0 or less means no timer is running, and -1 marks that state after a
            // clear.
            if (_giftTimeIndex > 0)
            {
                ShineEngine.TimeDriver.instance.clearInterval(_giftTimeIndex);
            }
            _giftTimeIndex = -1;
        }

        public void ShowGiftUI()
        {
            // Acts like a click only when the button is visible in the hierarchy, so the online
            // and countdown checks still apply.
            if (!_model.gameObject.activeInHierarchy)
            {
                return;
            }
            OnBtnGiftShowClick();
        }
    }
    /// <summary>
    /// Pairs an activity function ID with a top-up tier ID.
    /// </summary>
    public class OnActivityGiftShowBuyClickItem
    {
        public int AcFunctionId;
        /// <summary>
        /// 充值档位ID
        /// </summary>
        public int RewardId;
    }
}
