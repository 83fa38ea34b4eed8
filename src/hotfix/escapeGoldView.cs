/*
 * Displays a gold amount as six separate digit texts, with an optional count-up animation through
 * DOTween and helpers to move or fade the whole counter. curNum holds the value last fully shown.
 * Refresh either writes the digits at once or tweens from curNum to the target, and in the tween
 * case curNum is updated only when the tween finishes. initPos records the starting anchored
 * position so MoveInitPos can return there after MoveY.
 */
using DG.Tweening;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class EscapeGoldView
    {
        private UIElement_escapeGoldView _model;
        private int curNum;
        private string norNumStr = "000000";
        private SList<UIText> textList;
        public Vector2 initPos;
        private CanvasGroup _canvasGroup;

        public EscapeGoldView(UIElement_escapeGoldView element, bool showTitle = true)
        {
            _model = element;
            // Captured at construction, before any MoveY, so this is the position MoveInitPos
            // tweens back to.
            initPos = element.transform.anchoredPosition;
            // Refresh and HideAlpha both use this component, so the root needs a CanvasGroup.
            _canvasGroup = _model.root.transform.GetComponent<CanvasGroup>();
            _model.title.setActive(showTitle);
            _model.title.setString(GTextEnum.Pubg_reward01);
            textList = new SList<UIText>();
            // The digits run most significant first: num0 shows the hundred-thousands digit and
            // num5 the units.
            textList.add(_model.num0);
            textList.add(_model.num1);
            textList.add(_model.num2);
            textList.add(_model.num3);
            textList.add(_model.num4);
            textList.add(_model.num5);
        }

        public void Init()
        {
        }

        public void OnEnter()
        {

        }

        // 逃离成功金币累积显示--- 先归零再刷新
        public void ResetRefresh(int num, bool isAnim = true, System.Action cb = null)
        {
            // Zeroing first makes the tween count up from 0 instead of from the last shown value.
            curNum = 0;
            Refresh(num, isAnim, cb);
        }

        // 逃离成功金币累积显示
        public void Refresh(int num, bool isAnim = true, System.Action cb = null)
        {
            _model.title.setString(GTextEnum.Pubg_reward01);
            if (isAnim == true)
            {
                PlayAnim(num, 1f, cb);
            }
            else
            {
                RefreshTextList(num);
                curNum = num;
                cb?.Invoke();
            }
            // Alpha is set back to 1 on every refresh, so a counter faded out by HideAlpha becomes
            // visible again.
            _canvasGroup.alpha = 1f;
        }

        private void PlayAnim(int toNum, float dt, System.Action cb = null)
        {
            int curValue = curNum;
            // The tween drives the local curValue, while curNum keeps the old value until
            // onComplete; a second Refresh during the tween therefore starts from that old value.
            DOTween.To(() => curValue, x => { curValue = x; RefreshTextList(curValue); }, toNum, dt).onComplete = () =>
            {
                curNum = toNum;
                cb?.Invoke();
            };
        }

        private void RefreshTextList(int num)
        {
            var numArray = NumToArray(num);
            for (int i = 0; i < textList.Count; i++)
            {
                // NumToArray always returns six entries, so the else branch matters only if
                // textList holds more than six texts.
                if (i < numArray.Length)
                {
                    textList[i].setString(numArray[i].ToString());
                }
                else
                {
                    textList[i].setString("0");
                }
            }
        }

        /// <summary>
        /// Right-aligns the digits into six slots with leading zeros, so 4230 becomes
        /// [0,0,4,2,3,0]. More than six digits make the index negative and throw
        /// IndexOutOfRangeException, and a negative number's "-" sign makes int.Parse throw a
        /// FormatException.
        /// </summary>
        private int[] NumToArray(int num)
        {
            int[] numArray = new int[6];

            string str = num.ToString();
            if (str.Length > 0)
            {
                int index = numArray.Length - str.Length;
                for (int i = 0; i < str.Length; i++)
                {
                    numArray[i + index] = int.Parse(str[i].ToString());
                }
            }
            return numArray;
        }

        /// <summary>
        /// Uses the same right-aligned zero padding as NumToArray but returns a string, so 75 gives
        /// "000075".
        /// </summary>
        private string NumToString(int num)
        {
            string result = norNumStr;
            string str = num.ToString();
            if (str.Length > 0)
            {
                result = string.Empty;
                int[] numArray = new int[6];
                int index = numArray.Length - str.Length;
                for (int i = 0; i < str.Length; i++)
                {
                    numArray[i + index] = int.Parse(str[i].ToString());
                }

                for (var j = 0; j < numArray.Length; j++)
                {
                    result += numArray[j].ToString();
                }
            }
            return result;
        }

        // 移动初始位置
        public void MoveInitPos(float dt, System.Action cb = null)
        {
            // Tweens back to the position captured in the constructor over dt seconds, then calls
            // cb if one was given.
            _model.transform.DOAnchorPos(initPos, dt).onComplete = () => { cb?.Invoke(); };
        }

        // 金币淡出隐藏
        public void HideAlpha(float dt, System.Action cb = null)
        {
            // Fades the whole root to zero alpha; the next Refresh sets it back to 1.
            _canvasGroup.DOFade(0, dt).onComplete = () =>
            {
                cb?.Invoke();
            };
        }

        // Y轴移动
        public void MoveY(float y, float dt, System.Action cb = null)
        {
            _model.transform.DOAnchorPosY(y, dt).onComplete = () => { cb?.Invoke(); };
        }

        public void OnExit()
        {

        }

        public void OnDispose()
        {

        }
    }
}
