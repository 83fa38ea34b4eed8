/*
 * Runs the tutorial overlay. The overlay has a dimmed click mask whose material cuts rectangular
 * or circular holes around a target found by scene path, a Spine hand and arrows that point at the
 * target, and a dialog bubble with an NPC animation. Each highlight or dialog request is stored in
 * heightLightDataList. Every 1.5 s a timer compares each stored target's position with its saved
 * one. If a target has moved, all holes are redrawn; if a target has disappeared, the tutorial is
 * cancelled. Init must run before anything else, because it finds the tutorial canvas and its mask
 * and hand, and caches the shader property IDs. Most remaining overrides are thin bridges that
 * query player state or dispatch player events for the guide system.
 */
using System;
using System.Linq;
using DG.Tweening;
using EngineCore;
using Game.src.core.util;
using Game.src.db;
using GamePlus.manager;
using GamePlus.utils;
using Hotfix;
using hotfix.BattlePass;
using Hotfix.DecorateDescendant;
using Newtonsoft.Json;
using ShineEngine;
using Spine;
using Spine.Unity;
using Tripeaks.ExcavateMaze;
using TriPeaks.Global;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    /// <summary>
    /// Gets its guide flag and guide-facing entry points from GTutorialManager and implements them
    /// against this game's scenes, UI and player data.
    /// </summary>
    public class HTutorialManager : GTutorialManager
    {
        /// <summary>
        /// Root RectTransform of the tutorial canvas. Mask rectangles, touch pass-through rects and
        /// arrow placement all use coordinates local to it, and isTutorial checks whether any of
        /// its direct children is active.
        /// </summary>
        private RectTransform tutorTransform;
        public Image clickMask;
        public SkeletonAnimation handSpine;
        /// <summary>
        /// Extra arrows created when a highlight is added with isAdd. func_HideArrow destroys
        /// these, while the single shared arrowTrans is only deactivated.
        /// </summary>
        public SList<Transform> arrowTransList = new SList<Transform>();
        private int _sortingOrder;
        /// <summary>
        /// Default mask opacity. It is used when a config gives no positive alpha of its own, and
        /// it is also the target of the mask fade-in.
        /// </summary>
        private float alpha = 0.5f;
        public RectTransform dialogObj;
        /// <summary>
        /// Set before the dialog prefab load starts, so LoadDialog starts only one load. While that
        /// load is pending, later LoadDialog calls return at once and their callbacks never run.
        /// dispose resets the flag.
        /// </summary>
        private bool isDialogObjInited;
        public GameObject manAnimObj;
        public SkeletonGraphic manAnim;
        public CanvasGroup dialogTalkObj;
        public RectTransform dialogTalkRect;
        public Text dialogText;
        public Transform arrowTrans;
        private string dialogPath = "prefabs/ui/bottomTip.prefab";
        private string arrowPath = "prefabs/ui/arrowTrans.prefab";
        /// <summary>
        /// Off-screen X positions for the dialog. PlayDialogTips parks the dialog here when a move
        /// callback is given, and func_MoveDialogPosition slides it out to here.
        /// </summary>
        int leftMovePosX = -1600;
        int rightMovePosX = 1600;
        /// <summary>
        /// Added above and below the text height in ResizeDialogBorder. For example, a preferred
        /// text height of 120 gives a bubble height of 120 + 2 × 50 = 220.
        /// </summary>
        int dialogPadding = 50;
        /// <summary>
        /// Only its alpha changes: PlayDialogTips ramps it up together with the bubble fade-in, and
        /// CloseBearTips tweens it back to zero.
        /// </summary>
        Color spineColor = new Color(1, 1, 1, 0);

        /// <summary>
        /// Five rectangle slots, each paired by index with an enable flag in shaderOpenRect, plus
        /// two circle slots in shaderCircleID. _rectIndex and _circleIndex count the slots in use,
        /// and requests beyond capacity are dropped without any error.
        /// </summary>
        private int[] shaderRectID;
        private int[] shaderOpenRect;
        private int[] shaderCircleID;
        private Rect tutorRect;
        private int _circleIndex; //当前高亮的圆数量
        private int _rectIndex; //当前高亮的矩形数量
        private int _onTouchIndex;
        private string _curDot;
        private Camera m_gameCamera;
        private Camera _uiCamera;
        private ScreenClickEffTool _clickEffTool;
        private Canvas _canvas;
        private int diaID;
        private GDialogConfig dialogConfig;
        /// <summary>
        /// These cids point at interchangeable play buttons. If the found target for one of them
        /// reports itself inactive, the highlight code tries each listed cid's focus object in this
        /// order and uses the first active one.
        /// </summary>
        private readonly int[] _enterLevelPlayButton = new[] { 176, 180, 200, 9 };//主城进游戏的id
        private bool isSpiderContinue = true;//继续否定性引导
        /// <summary>
        /// Restarted by every highlight request. onInterval does nothing until 2000 ms have passed
        /// since the last request, so a target still animating into place right after a request is
        /// not taken as a move.
        /// </summary>
        private TimePassData _checkTutorPassData = TimePassData.createForOver(2000);

        /// <summary>
        /// Both constants are in seconds and are multiplied by 1000 for TimeDriver. After 20000 ms,
        /// _ShowNewDialog_ raises event 1137. After 1000 ms, it clears the mask's pass-through
        /// regions and hides the mask.
        /// </summary>
        private const float AutoCloseTime = 20f;
        private const float IgnoreClickTime = 1f;

        public string CurDot => _curDot;
        /// <summary>
        /// Id of the 5 s fallback timeout in SetLockCamera, or -1 when none is pending.
        /// </summary>
        int acTimeIndex = -1;

        /// <summary>
        /// Setting the flag to false also calls the scene's executeSwitchAction(0). Setting it to
        /// true has no side effect.
        /// </summary>
        public override bool IsGuide
        {
            get => _isGuide;
            set
            {
                _isGuide = value;
                if (_isGuide == false)
                {
                    HGameC.player.hscene.executeSwitchAction(0);
                }
            }
        }

        /// <summary>
        /// True while the guide flag is set or while any direct child of the tutorial canvas (mask,
        /// hand, arrow or dialog) is active. Returns false before Init has run, because the canvas
        /// reference is still null.
        /// </summary>
        public bool isTutorial()
        {
            if (IsGuide) return true;
            if (tutorTransform == null) return false;
            var count = tutorTransform.transform.childCount;
            for (var i = 0; i < count; i++)
            {
                if (tutorTransform.transform.GetChild(i).gameObject.activeSelf)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Caches Camera.main lazily. Unity's null check also treats a destroyed camera as null, so
        /// the next read looks the camera up again.
        /// </summary>
        private Camera gameCamera
        {
            get
            {
                if (m_gameCamera == null) m_gameCamera = Camera.main;
                return m_gameCamera;
            }
        }

        /// <summary>
        /// Must run before any other member, because every mask, hand and shader call depends on
        /// what it finds here. The canvas must exist at the given scene path. The last step starts
        /// a repeating 1500 ms interval that drives onInterval.
        /// </summary>
        public void Init()
        {
            tutorTransform = GameObject.Find("Main/UIContainer/TutorialCanvas").GetComponent<RectTransform>();
            tutorTransform.gameObject.SetActive(true);
            // Caches the property IDs once so that later SetVector/SetFloat calls need no string
            // lookup. Index i of shaderRectID belongs with index i of shaderOpenRect.
            shaderRectID = new[]
            {
                Shader.PropertyToID("_rectInfo0"), Shader.PropertyToID("_rectInfo1"),
                Shader.PropertyToID("_rectInfo2"), Shader.PropertyToID("_rectInfo3"), Shader.PropertyToID("_rectInfo4")
            };
            shaderOpenRect = new[]
            {
                Shader.PropertyToID("_openRect0"), Shader.PropertyToID("_openRect1"), Shader.PropertyToID("_openRect2"),
                Shader.PropertyToID("_openRect3"), Shader.PropertyToID("_openRect4")
            };
            shaderCircleID = new[] { Shader.PropertyToID("_circleInfo"), Shader.PropertyToID("_circleInfo1") };
            clickMask = tutorTransform.Find("clickMask").GetComponent<Image>();
            handSpine = tutorTransform.Find("handSpine").GetComponent<SkeletonAnimation>();
            tutorRect = clickMask.rectTransform.rect;
            // The canvas's world camera turns touch positions into canvas-local points in onTouch.
            _uiCamera = tutorTransform.GetComponent<Canvas>().worldCamera;

            TimeDriver.instance.setInterval(onInterval, 1500);
        }

        /// <summary>
        /// Subscribes onTouch to player event 402 and keeps the returned index so that dispose can
        /// unsubscribe it.
        /// </summary>
        public void RegistPlayerEventListener()
        {
            _onTouchIndex = HGameC.player.addListener(402, onTouch);
        }

        /// <summary>
        /// Works in two passes. The first compares each recorded target's current integer world
        /// position with the stored one and updates the stored value. The second runs only if
        /// something moved: it clears every shader slot and replays each highlight with its saved
        /// arguments, so the holes follow the target. Records without a path, such as dialogs or
        /// centre highlights, are skipped. If a recorded path no longer resolves, the whole
        /// tutorial is cancelled.
        /// </summary>
        private void onInterval(int delay)
        {
            if (heightLightDataList.length() == 0) return;
            // Returns early until 2000 ms have passed since the last highlight request.
            if (!_checkTutorPassData.isOver()) return;
            object item = null;
            bool isChange = false;
            for (int i = 0; i < heightLightDataList.length(); ++i)
            {
                item = heightLightDataList.get(i);
                string path = "";
                DIntData originalPos = null;
                if (item is HeightLightData dialogData)
                {
                    path = dialogData.targetPath;
                    originalPos = dialogData.originalPos;
                }
                else if (item is NewHeightLightData newHighLightData)
                {
                    path = newHighLightData.targetPath;
                    originalPos = newHighLightData.originalPos;
                }

                if (!path.Equals(""))
                {
                    var go = GameObject.Find(path);
                    if (go == null)
                    {
                        cancelTutorical();
                        return;
                    }

                    // The casts truncate toward zero. A move from x 1.2 to 1.8 counts as no
                    // change, while a move from 1.8 to 2.1 triggers a redraw.
                    Vector3 pos = go.transform.position;
                    int posX = (int)pos.x;
                    int posY = (int)pos.y;
                    if (originalPos != null)
                    {
                        if (originalPos.key != posX || originalPos.value != posY)
                        {
                            isChange = true;
                            originalPos.key = posX;
                            originalPos.value = posY;
                        }
                    }
                }
            }

            if (isChange)
            {
                // Replays through the private _SetHeightLight_/_SetNewHighLight_ rather than the
                // public wrappers, so the list being iterated is not cleared or appended to during
                // the loop.
                clearAllShaderRect();
                for (int i = 0; i < heightLightDataList.length(); ++i)
                {
                    item = heightLightDataList.get(i);
                    if (item is HeightLightData data)
                    {
                        _SetHeightLight_(data.cid, data.val, data.canClick, data.isAdd);
                    }
                    else if (item is NewHeightLightData newData)
                    {
                        _SetNewHighLight_(newData.cid, newData.val, newData.isAdd);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the guide step key that CurDot exposes. func_SetDot calls this before logging the
        /// step start.
        /// </summary>
        public void SetDotGuide(string dot)
        {
            _curDot = dot;
            ClearClickEffState();
        }
        
        public void SetCloseDotGuide(string dot)
        {
            _curDot = null;
        }
        
        /// <summary>
        /// Shows a tap effect at the touch point only when the event argument is true, the tutorial
        /// is visible, the current scene is not scene 3 and the global effect switch is on. The
        /// effect tool is created on first use and released in dispose.
        /// </summary>
        private void onTouch(object args)
        {
            if ((bool)args && isTutorial() && !HGameC.scene.isSceneID(3))
            {
                if (GGlobal.guideScreenClickEffActive == false) return;
                // Converts the screen touch position into the tutorial canvas's local space so the
                // effect appears under the finger.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(tutorTransform, STouchControl.mousePosition,
                    _uiCamera, out var pos);
                if (_clickEffTool == null) _clickEffTool = new ScreenClickEffTool(tutorTransform);
                //点击触发玩家点击引导播放，调用触摸点击特效
                _clickEffTool.ShowOneEff(pos);
            }
        }

        public void ClearClickEffState()
        {
        }

        /// <summary>
        /// Resets the whole overlay: clears the recorded highlights and deactivates every child of
        /// the tutorial canvas, then logs the cancellation.
        /// </summary>
        private void cancelTutorical()
        {
            func_ShowOrHideUIByName("", false);
            Ctrl.log("引导遇到问题,取消当前引导");
        }

        /// <summary>
        /// Toggles the configured focus object directly in the scene. If the path does not resolve,
        /// it only logs. Inactive objects cannot be found by GameObject.Find, so a hidden object
        /// cannot be shown this way.
        /// </summary>
        public override void func_ShowOrHideUI(int cid, bool active)
        {
            var focusObject = GTutorialConfig.getG(cid).focusObject;
            var object1 = GameObject.Find(focusObject);
            if (object1 == null)
            {
                Ctrl.log("Error!!! path:" + focusObject);
                return;
            }

            object1.SetActive(active);
        }

        /// <summary>
        /// An empty name resets the overlay. Any other name looks for an instantiated child of the
        /// canvas called name + "(Clone)"; for example, "bottomTip" matches "bottomTip(Clone)".
        /// </summary>
        public override void func_ShowOrHideUIByName(string name = "", bool active = false)
        {
            if (string.IsNullOrEmpty(name))
            {
                heightLightDataList.clear();
                hideAll();
            }
            else
            {
                var obj = tutorTransform.transform.Find(name + "(Clone)");
                if (obj)
                {
                    obj.gameObject.SetActive(active);
                }
            }
        }

        /// <summary>
        /// Only deactivates the direct children of the canvas and keeps them for reuse. Shader slot
        /// state is not touched.
        /// </summary>
        private void hideAll()
        {
            var count = tutorTransform.transform.childCount;
            for (var i = 0; i < count; i++)
            {
                var trans = tutorTransform.transform.GetChild(i);
                trans.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Besides filling a circle slot, it forces the mask alpha to 0.5 and registers the
        /// circle's bounding square as a pass-through region. For example, centre (100, 50) with r
        /// = 40 adds Rect(60, 10, 80, 80).
        /// </summary>
        public void SetShaderCircle(Vector2 localPosition, float r)
        {
            if (_circleIndex >= shaderCircleID.Length) return;
            clickMask.color = new Color(0, 0, 0, 0.5f);

            clickMask.GetComponent<TouchIgnore>().AddData(new Rect(localPosition.x - r, localPosition.y - r, r * 2, r * 2));
            clickMask.gameObject.SetActive(true);
            clickMask.material.SetVector(shaderCircleID[_circleIndex],
                new Vector3(localPosition.x, localPosition.y, r));
            _circleIndex++;
        }

        /// <summary>
        /// Clears every hole and hides both the mask and the hand. The arrow and the dialog are
        /// left as they are.
        /// </summary>
        public void ClearShaderCircleAndHand()
        {
            clearAllShaderRect();
            clickMask.gameObject.SetActive(false);
            handSpine.gameObject.SetActive(false);
        }

        /// <summary>
        /// Same slot filling as SetShaderCircle, but it changes neither the mask colour nor the
        /// touch regions. All circle highlights in this class go through this method.
        /// </summary>
        public void SetShaderPro(Vector2 spos, float r)
        {
            if (_circleIndex >= shaderCircleID.Length) return;
            clickMask.gameObject.SetActive(true);
            clickMask.material.SetVector(shaderCircleID[_circleIndex], new Vector3(spos.x, spos.y, r));
            _circleIndex++;
        }

        /// <summary>
        /// Enables the slot's open flag and writes the box as (minX, minY, maxX, maxY) in
        /// canvas-local units.
        /// </summary>
        private void SetShaderRect(Vector4 spos)
        {
            if (_rectIndex >= shaderRectID.Length) return;
            clickMask.gameObject.SetActive(true);
            clickMask.material.SetFloat(shaderOpenRect[_rectIndex], 1);
            clickMask.material.SetVector(shaderRectID[_rectIndex], spos);
            _rectIndex++;
        }

        /// <summary>
        /// Builds the target's box in tutorial-canvas space from its pivot and sizeDelta, padded by
        /// 15 on each side. Example: local position (0, 0), pivot (0.5, 0.5), size (100, 40) gives
        /// min (-50, -20) − 15 = (-65, -35) and max (50, 20) + 15 = (65, 35). With pivot (0, 0),
        /// the box instead runs from the position to position + size.
        /// </summary>
        private Vector4 GetTargetMaskArea(RectTransform target)
        {
            var Offset = Vector2.one * 15;
            var minUIPos = Vector2.zero;
            var maxUIPos = Vector2.zero;
            var localPos = tutorTransform.InverseTransformPoint(target.position);
            minUIPos.x = Mathf.Lerp(localPos.x, localPos.x - target.sizeDelta.x, target.pivot.x);
            minUIPos.y = Mathf.Lerp(localPos.y, localPos.y - target.sizeDelta.y, target.pivot.y);
            minUIPos -= Offset;
            maxUIPos.x = Mathf.Lerp(localPos.x + target.sizeDelta.x, localPos.x, target.pivot.x);
            maxUIPos.y = Mathf.Lerp(localPos.y + target.sizeDelta.y, localPos.y, target.pivot.y);
            maxUIPos += Offset;
            return new Vector4(minUIPos.x, minUIPos.y, maxUIPos.x, maxUIPos.y);
        }

        /// <summary>
        /// Starts a fresh highlight. It restarts the settle timer and clears all holes, then draws
        /// the main target, which replaces the recorded list, and then up to two extra targets with
        /// canClick false. cid 111 keeps the mask hidden. If a card scene exists, guide mode
        /// resumes immediately when timeDelay is −1, or otherwise after timeDelay ms.
        /// </summary>
        public override void SetHeightLight(int cid, string val, bool canClick, int cid1, int cid2, int timeDelay = 100,
            bool needMaskClick = false)
        {
            _checkTutorPassData.reStart();
            clearAllShaderRect();
            if (cid == 111)
            {
                clickMask.gameObject.SetActive(false);
            }
            else
            {
                clickMask.gameObject.SetActive(true);
            }
            
            // Rebinds the mask button so that tapping the dim area raises event 1008. The listener
            // is attached only after 800 ms, so taps during that time do nothing.
            if (needMaskClick)
            {
                var btnMask = clickMask.GetComponent<Button>();
                if (btnMask)
                {
                    btnMask.onClick.RemoveAllListeners();
                    TimeDriver.instance.setTimeOut(() =>
                    {
                        btnMask.onClick.AddListener(() => { GameC.guide.triggerEvent(1008); });
                    }, 800);
                }
            }

            _SetHeightLight(cid, val, canClick);
            // Extra ids are used only when they fall in 1..998; 0 or 999 and above mean there is
            // no extra target.
            if (cid1 is > 0 and < 999)
            {
                _SetHeightLight(cid1, val, false);
            }

            if (cid2 is > 0 and < 999)
            {
                _SetHeightLight(cid2, val, false);
            }

            if (HGameC.card.GetCardSceneBase() != null)
            {
                if (timeDelay == -1)
                {
                    HGameC.player.hscene.resumeGuideMode();
                }
                else
                {
                    TimeDriver.instance.setTimeOut(() => { HGameC.player.hscene.resumeGuideMode(); }, timeDelay);
                }
            }
        }

        
        /// <summary>
        /// Adds a hole without clearing anything first. The recorded list, existing holes and touch
        /// regions remain, so several targets can be lit at once until the five rect or two circle
        /// slots are used up.
        /// </summary>
        public override void func_AddHeightLight(int cid, string val, bool canClick)
        {
            _SetHeightLight(cid, val, canClick, true);
        }

        /// <summary>
        /// A successful highlight is recorded with the target's current integer position so
        /// onInterval can track movement. A failure cancels the whole tutorial, unlike
        /// func_SetNewHighLight, which only skips recording.
        /// </summary>
        private void _SetHeightLight(int cid, string val, bool canClick, bool isAdd = false)
        {
            if (!isAdd)
            {
                heightLightDataList.clear();
            }

            if (_SetHeightLight_(cid, val, canClick, isAdd))
            {
                string targetPath = getTargetPath(cid, val);
                DIntData originalPos = null;
                if (!string.IsNullOrEmpty(targetPath))
                {
                    var go = GameObject.Find(targetPath);
                    originalPos = DIntData.create((int)go.transform.position.x, (int)go.transform.position.y);
                }

                heightLightDataList.add(HeightLightData.create(cid, val, canClick, isAdd, targetPath, originalPos));
            }
            else
            {
                cancelTutorical();
            }
        }

        /// <summary>
        /// Builds the scene path from the config's focus object. A non-empty val is added as a
        /// child name. For cid 166 with no val, the last prop item index is added instead; for
        /// example, 4 prop items give ".../3".
        /// </summary>
        private string getTargetPath(int cid, string val)
        {
            var focusObject = GTutorialConfig.getG(cid).focusObject;
            if (string.IsNullOrEmpty(val) == false)
            {
                focusObject = focusObject + "/" + val;
            }
            else if (cid == 166)
            {
                focusObject = focusObject + "/" + (HGameUI.gameInner.GetPropItemCount() - 1);
            }
            return focusObject;
        }
        
        /// <summary>
        /// Resolves the target, then computes its box in canvas space in one of three ways:
        /// "MainUI" paths are projected game objects, other found targets are RectTransforms, and
        /// an empty path gives a fixed box. It then sets the mask colour, opens a rect or circle
        /// hole and, if the target is clickable, shows an arrow or hand and registers a
        /// pass-through rect. Returns false only when the path fails to resolve or when a "MainUI"
        /// path has no transform.
        /// </summary>
        private bool _SetHeightLight_(int cid, string val, bool canClick, bool isAdd = false)
        {
            GTutorialConfig config = GTutorialConfig.getG(cid);
            string targetPath = getTargetPath(cid, val);
            Transform targetTrans = null;
            if (!string.IsNullOrEmpty(targetPath))
            {
                var go = GameObject.Find(targetPath);
                if (go == null)
                {
                    Ctrl.errorLog("_SetHeightLight is Error!!! path" + targetPath);
                    return false;
                }

                //值查找指定位置
                if (go.activeSelf == false && _enterLevelPlayButton.Contains(cid))
                {
                    var isFind = false;
                    foreach (var preBindId in _enterLevelPlayButton)
                    {
                        config = GTutorialConfig.getG(preBindId);
                        targetPath = config.focusObject;
                        if (string.IsNullOrEmpty(val) == false)
                        {
                            targetPath += "/" + val;
                        }

                        go = GameObject.Find(targetPath);
                        if (go != null && go.activeSelf)
                        {
                            isFind = true;
                            break;
                        }
                    }

                    if (isFind == false)
                    {
                        Ctrl.errorLog(
                            $"SetNewHighLight is Error，进关按钮未找到。 id:{cid} path:{targetPath}");
                        return false;
                    }
                }

                targetTrans = go.transform;
            }

            Vector4 minMaxPos = Vector4.zero;

            // Paths under "MainUI" are treated as game-world objects. Their bounds come from the
            // object's local position projected through the game camera, not from a RectTransform.
            bool isInner = false;
            if (GGameUtils.WillStartsWith(targetPath, "MainUI"))
            {
                isInner = true;
            }

            Vector3 targetPos = Vector3.zero;
            if (isInner)
            {
                if (targetTrans == null)
                {
                    Ctrl.errorLog("_SetHeightLight is isInner error" + targetPath);
                    return false;
                }

                Vector3 mSize;
                // With a 2D collider, the size is the collider size scaled by the x scale plus 40
                // wide and 60 tall. For example, (100, 150) at scale 1 becomes (140, 210). Without
                // a collider, fixed sizes are used: 300×319 for cid 173 and 218×319 otherwise.
                BoxCollider2D _boxCollider = targetTrans.GetComponent<BoxCollider2D>();
                if (_boxCollider != null)
                {
                    mSize = _boxCollider.size * targetTrans.transform.localScale.x + 40 * Vector2.right +
                            60 * Vector2.up;
                }
                else if (cid == 173)
                {
                    mSize = new Vector3(300, 319, 0);
                }
                else
                {
                    mSize = new Vector3(218, 319, 0);
                }

                // For cid 105 this moves the scene object itself to local x = −60 before it is
                // measured, so the hole is computed at the new position.
                if (cid == 105)
                {
                    if (targetTrans.localPosition.x != -60)
                    {
                        targetTrans.localPosition = new Vector3(-60, targetTrans.localPosition.y, 0);
                    }
                }

                // The two opposite corners (localPosition ∓ half size) are projected into canvas
                // space separately. Perspective can therefore make the screen box a different size
                // from mSize.
                var minUIPos =
                    (Vector2)GameObjectUtil.Trans3DLocalPosToUILocalPos(
                        targetTrans.localPosition - mSize / 2, gameCamera, targetTrans.parent,
                        tutorTransform);
                var maxUIPos =
                    (Vector2)GameObjectUtil.Trans3DLocalPosToUILocalPos(
                        targetTrans.localPosition + mSize / 2, gameCamera, targetTrans.parent,
                        tutorTransform);

                minMaxPos.x = minUIPos.x;
                minMaxPos.y = minUIPos.y;
                minMaxPos.z = maxUIPos.x;
                minMaxPos.w = maxUIPos.y;
            }
            else if (targetTrans != null)
            {
                minMaxPos = GetTargetMaskArea(targetTrans.GetComponent<RectTransform>());
            }
            else
            {
                // With no target, the values computed first are overwritten. The box ends up as
                // the fixed vector (30, −60, 0, 0) and targetPos as zero, so any hand is placed at
                // world zero.
                targetPos = UIControl.getUICameraComponent()
                    .ScreenToWorldPoint(new Vector3(BaseSetting.Real_Width / 2,
                        BaseSetting.Real_Height / 2, 0));
                minMaxPos = tutorTransform.InverseTransformPoint(targetPos);
                targetPos = Vector3.zero;
                minMaxPos = Vector3.zero + Vector3.down * 60 + Vector3.right * 30;
            }


            // A config alpha wins when it is positive; otherwise the default 0.5 applies. A config
            // value equal to the default gives the same colour either way.
            if (config.alpha > 0 && alpha != config.alpha)
            {
                clickMask.color = new Color(0, 0, 0, config.alpha);
            }
            else
            {
                clickMask.color = new Color(0, 0, 0, alpha);
            }

            if (isInner)
            {
                SetShaderRect(minMaxPos);
            }
            else
            {
                // The radius defaults to 100 canvas units unless the config sets a positive
                // cirSize.
                float cirSize = 100;
                if (config.cirSize > 0)
                {
                    cirSize = config.cirSize;
                }

                if (config.isShowRect)
                {
                    SetShaderRect(minMaxPos);
                }
                else
                {
                    // The circle is centred on the box's midpoint. For example, box (−65, −35, 65,
                    // 35) gives (0, 0).
                    var pos = (minMaxPos.x + minMaxPos.z) / 2 * Vector2.right +
                              (minMaxPos.y + minMaxPos.w) / 2 * Vector2.up;
                    SetShaderPro(pos, cirSize);
                    // cids 106 and 111 get an arrow in circle mode even when they are not
                    // clickable. The clickable branch below can place the hand as well.
                    if (cid == 106 || cid == 111)
                    {
                        ShowArrow(pos, true, cid);
                    }
                }
            }

            if (canClick)
            {
                Vector3 targetPosition;
                if (targetTrans != null)
                {
                    targetPosition = targetTrans.position;
                }
                else
                {
                    targetPosition = targetPos;
                }

                if (isInner)
                {
                    // Single special case: cid 104 on level 935 with child "9" uses the sideways
                    // arrow. That arrow is rotated −90° and shifted 200 to the right, not raised
                    // above the target.
                    if (cid == 104 && HGameC.player.hrole.getCurLevelLevel2() == 935 &&
                        !string.IsNullOrEmpty(val) && val.Equals("9"))
                    {
                        ShowArrow(WorldToUIPoint(targetPosition), false);
                    }
                    else
                    {
                        ShowArrow(WorldToUIPoint(targetPosition));
                    }
                }
                else
                {
                    ShowFoot(targetPosition, config);
                }

                TouchIgnore touchIgnore = clickMask.GetComponent<TouchIgnore>();
                if (touchIgnore)
                {
                    if (!isAdd)
                    {
                        touchIgnore.ClearData();
                    }

                    // The pass-through rect is inset by 15 on every side, which undoes
                    // GetTargetMaskArea's padding. For example, box (−65, −35, 65, 35) becomes
                    // Rect(−50, −20, 100, 40). Only the first clickable target in a non-add call
                    // clears earlier regions.
                    touchIgnore.AddData(new Rect(minMaxPos.x + 15, minMaxPos.y + 15, minMaxPos.z - minMaxPos.x - 30,
                        minMaxPos.w - minMaxPos.y - 30));
                }
            }
            else
            {
                // A non-clickable target removes every pass-through region, including those added
                // by earlier isAdd calls.
                clickMask.GetComponent<TouchIgnore>().ClearData();
            }

            return true;
        }

        public void ShowClickMask(bool show)
        {
            clickMask.gameObject.SetActive(show);
        }

        /// <summary>
        /// Lights a RectTransform directly, without a config or path. It is not recorded in
        /// heightLightDataList, so onInterval does not follow it if it moves, and existing holes
        /// are not cleared first. edgeWidth grows the hole on every side. Always returns true.
        /// </summary>
        public bool AddHighLightForTransform(Transform target, bool canClick = true, bool showHand = true, Vector2 handOffset = default,
            bool isAdd = false, float edgeWidth = 0)
        {
            Vector4 minMaxPos = Vector4.zero;
            minMaxPos = GetTargetMaskArea(target.GetComponent<RectTransform>());
            clickMask.color = new Color(0, 0, 0, alpha);
            minMaxPos.x -= edgeWidth;
            minMaxPos.y -= edgeWidth;
            minMaxPos.z += edgeWidth;
            minMaxPos.w += edgeWidth;
            SetShaderRect(minMaxPos);
            TouchIgnore touchIgnore = clickMask.GetComponent<TouchIgnore>();
            if (canClick)
            {
                if (touchIgnore)
                {
                    if (!isAdd)
                    {
                        touchIgnore.ClearData();
                    }

                    // The inset is 20 at the min edge and 30 at the max edge. For example, box
                    // (−65, −35, 65, 35) with edgeWidth 0 gives Rect(−45, −15, 80, 20).
                    touchIgnore.AddData(new Rect(minMaxPos.x + 20, minMaxPos.y + 20, minMaxPos.z - minMaxPos.x - 50,
                        minMaxPos.w - minMaxPos.y - 50));
                }
            }
            else
            {
                touchIgnore.ClearData();
            }

            if (showHand)
            {
                var trans = handSpine.transform;
                trans.gameObject.SetActive(true);
                // The hand is first placed at the target's world position. ShowFoot then takes the
                // resulting local position and adds handOffset to it in canvas-local units.
                trans.position = target.position;
                handSpine.transform.localRotation = Quaternion.Euler(Vector3.zero);
                ShowFoot(trans.localPosition, handOffset);
            }

            return true;
        }

        /// <summary>
        /// Projects only the building's local position, so min equals max and the circle of radius
        /// circleSize is centred on that single point. When clickable, it shows an arrow and clears
        /// earlier regions unless isAdd is set, but it registers no pass-through rect of its own.
        /// </summary>
        public bool AddHighLightForBuilding(Transform target, bool canClick, int circleSize, bool showHand,
            Vector2 handOffset, bool isAdd = false)
        {
            Vector4 minMaxPos = Vector4.zero;

            var minUIPos = (Vector2)GameObjectUtil.Trans3DLocalPosToUILocalPos(
                target.localPosition, gameCamera, target.parent, tutorTransform);
            minMaxPos.x = minUIPos.x;
            minMaxPos.y = minUIPos.y;
            minMaxPos.z = minUIPos.x;
            minMaxPos.w = minUIPos.y;

            var pos = (minMaxPos.x + minMaxPos.z) / 2 * Vector2.right + (minMaxPos.y + minMaxPos.w) / 2 * Vector2.up;

            clickMask.color = new Color(0, 0, 0, alpha);
            SetShaderPro(pos, circleSize);
            TouchIgnore touchIgnore = clickMask.GetComponent<TouchIgnore>();
            if (canClick)
            {
                Vector3 targetPosition = target.position;
                ShowArrow(WorldToUIPoint(targetPosition));
                if (touchIgnore)
                {
                    if (!isAdd)
                    {
                        touchIgnore.ClearData();
                    }
                }
            }
            else
            {
                touchIgnore.ClearData();
            }

            if (showHand)
            {
                var trans = handSpine.transform;
                trans.gameObject.SetActive(true);
                trans.position = target.position;
                handSpine.transform.localRotation = Quaternion.Euler(Vector3.zero);
                ShowFoot(trans.localPosition, handOffset);
            }

            return true;
        }

        /// <summary>
        /// Like AddHighLightForBuilding, but when clickable it also registers a square pass-through
        /// region of side 2r around the projected point. For example, point (10, 20) with r = 50
        /// gives Rect(−40, −30, 100, 100).
        /// </summary>
        public bool AddHighLightForBuilding2(Transform target, bool canClick, int circleRadius, bool showHand = true,
            Vector2 handOffset = default, bool isAdd = false)
        {
            Vector4 minMaxPos = Vector4.zero;

            var pos = (Vector2)GameObjectUtil.Trans3DLocalPosToUILocalPos(
                target.localPosition, gameCamera, target.parent, tutorTransform);

            Vector2 minUIPos = Vector2.zero;
            Vector2 maxUIPos = Vector2.zero;
            minUIPos.x = pos.x - circleRadius;
            minUIPos.y = pos.y - circleRadius;
            maxUIPos.x = pos.x + circleRadius;
            maxUIPos.y = pos.y + circleRadius;

            minMaxPos = new Vector4(minUIPos.x, minUIPos.y, maxUIPos.x, maxUIPos.y);

            clickMask.color = new Color(0, 0, 0, alpha);
            SetShaderPro(pos, circleRadius);
            TouchIgnore touchIgnore = clickMask.GetComponent<TouchIgnore>();
            if (canClick)
            {
                Vector3 targetPosition = target.position;
                ShowArrow(WorldToUIPoint(targetPosition));
                if (touchIgnore)
                {
                    if (!isAdd)
                    {
                        touchIgnore.ClearData();
                    }

                    touchIgnore.AddData(new Rect(minMaxPos.x, minMaxPos.y, minMaxPos.z - minMaxPos.x,
                        minMaxPos.w - minMaxPos.y));
                }
            }
            else
            {
                touchIgnore.ClearData();
            }

            if (showHand)
            {
                var trans = handSpine.transform;
                trans.gameObject.SetActive(true);
                trans.position = target.position;
                handSpine.transform.localRotation = Quaternion.Euler(Vector3.zero);
                ShowFoot(trans.localPosition, handOffset);
            }

            return true;
        }

        /// <summary>
        /// Fades the mask from fully transparent to the default alpha over 0.5 s.
        /// </summary>
        public override void func_MaskFadeIn()
        {
            clickMask.gameObject.SetActive(true);
            clickMask.color = new Color(0, 0, 0, 0);
            clickMask.DOFade(alpha, 0.5f);
        }

        /// <summary>
        /// Fades the mask to zero over 0.5 s, then hides the mask, the hand and the shared arrow.
        /// The mask colour is reset to the default alpha so that the next show is not invisible.
        /// Finally event 1180 is raised.
        /// </summary>
        public override void func_MaskFadeOut()
        {
            clickMask.gameObject.SetActive(true);
            clickMask.color = new Color(0, 0, 0, alpha);
            clickMask.DOFade(0f, 0.5f).OnComplete(() =>
            {
                func_HideClickMask();
                func_HideHandSpine();
                clickMask.color = new Color(0, 0, 0, alpha);

                //播关闭提示
                GameC.guide.triggerEvent(1180);
            });
        }

        /// <summary>
        /// 清除所有高亮区域的shader参数
        /// </summary>
        private void clearAllShaderRect()
        {
            // Resetting both counters means the next holes start again from slot 0. Any highlight
            // that skips this call fills only the slots still free.
            _circleIndex = 0;
            _rectIndex = 0;
            for (var i = 0; i < shaderRectID.Length; i++)
            {
                clickMask.material.SetFloat(shaderOpenRect[i], 0);
                clickMask.material.SetVector(shaderRectID[i], Vector3.zero);
            }

            for (var i = 0; i < shaderCircleID.Length; i++)
            {
                clickMask.material.SetVector(shaderCircleID[i], Vector3.zero);
            }
        }

        /// <summary>
        /// Places the hand using config settings. When the config turns the hand off, it returns
        /// and leaves the hand's current state unchanged. Two offset values shift it in local space
        /// and force z to 0. Three rotation values rotate it and switch the animation to "shou2";
        /// otherwise the rotation is reset. Finally it calls the local-position overload.
        /// </summary>
        private void ShowFoot(Vector3 pos, GTutorialConfig config = null, int layer = 203, string name = "dianji")
        {
            if (config != null && !config.isShowHand)
            {
                return;
            }

            var trans = handSpine.transform;
            trans.gameObject.SetActive(true);
            trans.position = pos;
            if (config != null && config.handOffset.Length > 1)
            {
                trans.localPosition = trans.localPosition +
                                      new Vector3(config.handOffset[0], config.handOffset[1]);
                trans.localPosition = new Vector3(trans.localPosition.x, trans.localPosition.y, 0);
            }

            if (config != null && config.handRotation.Length > 2)
            {
                handSpine.transform.localRotation = Quaternion.Euler(new Vector3(config.handRotation[0],
                    config.handRotation[1], config.handRotation[2]));
                name = "shou2";
            }
            else
            {
                handSpine.transform.localRotation = Quaternion.Euler(Vector3.zero);
            }

            ShowFoot(trans.localPosition, Vector3.zero, layer, name);
        }

        /// <summary>
        /// The position is applied immediately. On first use the hand skeleton asset is loaded
        /// asynchronously, and sorting order and animation are applied only once the load finishes.
        /// Later calls set them directly. The animation loops.
        /// </summary>
        public void ShowFoot(Vector3 localPositon, Vector3 offsetPosition, int layer = 203, string name = "dianji")
        {
            var trans = handSpine.transform;
            trans.gameObject.SetActive(true);
            trans.localPosition = localPositon + offsetPosition;

            if (handSpine.skeletonDataAsset == null)
            {
                LoadControl.loadOne(ConstData.handSpinePath, () =>
                {
                    handSpine.skeletonDataAsset =
                        LoadControl.getResource(ConstData.handSpinePath) as SkeletonDataAsset;
                    handSpine.Initialize(true);
                    handSpine.GetComponent<MeshRenderer>().sortingOrder = layer;
                    handSpine.state.SetAnimation(0, name, true);
                });
            }
            else
            {
                handSpine.GetComponent<MeshRenderer>().sortingOrder = layer;
                handSpine.state.SetAnimation(0, name, true);
            }
        }

        /// <summary>
        /// Same as the local-position overload, but takes a world position and rotation.
        /// SetLockCamera uses it with a long-press animation name.
        /// </summary>
        public void ShowFoot(Vector3 pos, Quaternion rotation, int layer = 203, string name = "dianji")
        {
            var trans = handSpine.transform;
            trans.gameObject.SetActive(true);
            trans.position = pos;
            trans.rotation = rotation;
            if (handSpine.skeletonDataAsset == null)
            {
                LoadControl.loadOne(ConstData.handSpinePath, () =>
                {
                    handSpine.skeletonDataAsset =
                        LoadControl.getResource(ConstData.handSpinePath) as SkeletonDataAsset;
                    handSpine.Initialize(true);
                    handSpine.GetComponent<MeshRenderer>().sortingOrder = layer;
                    handSpine.state.SetAnimation(0, name, true);
                });
            }
            else
            {
                handSpine.GetComponent<MeshRenderer>().sortingOrder = layer;
                handSpine.state.SetAnimation(0, name, true);
            }
        }

        /// <summary>
        /// Sets the world position first, then applies local adjustments. Up arrows for cid 188 and
        /// 270 are flipped and moved down by 100 and 190. For cid 106, the flipped arrow's local
        /// position is replaced by pos minus 180 up. Other up arrows stay upright and are raised by
        /// 190. Sideways arrows are rotated −90° about z and moved 200 to the right.
        /// </summary>
        private void SetArrow(Transform arrow, Vector3 pos, bool isUp, int cid)
        {
            arrow.position = pos;
            if (isUp)
            {
                if (cid == 106) //调整材料制作的tips
                {
                    arrow.localRotation = new Quaternion(180, 0, 0, 0);
                    arrow.localPosition = pos - Vector3.up * 180;
                }
                else if (cid == 188) //调整商店的tips
                {
                    arrow.localRotation = new Quaternion(180, 0, 0, 0);
                    arrow.localPosition += new Vector3(0, -100);
                }
                else if (cid == 270) //调整battlePass的tips
                {
                    arrow.localRotation = new Quaternion(180, 0, 0, 0);
                    arrow.localPosition += new Vector3(0, -190);
                }
                else
                {
                    arrow.localRotation = Quaternion.identity;
                    arrow.localPosition += new Vector3(0, 190);
                }
            }
            else
            {
                arrow.localRotation = Quaternion.Euler(new Vector3(0, 0, -90));
                arrow.localPosition += new Vector3(200, 0);
            }
        }

        /// <summary>
        /// Instantiates a new arrow on every call and records it in arrowTransList, so repeated
        /// add-mode highlights each keep their own arrow.
        /// </summary>
        private void AddArrow(Vector3 pos, bool isUp = true, int cid = 0)
        {
            LoadControl.loadOne(arrowPath, () =>
            {
                Transform arrowTrans = LoadControl.getAsset(arrowPath).transform;
                GGameUtils.setCusParent(arrowTrans, tutorTransform);
                arrowTrans.gameObject.SetActive(true);
                SetArrow(arrowTrans, pos, isUp, cid);
                arrowTransList.add(arrowTrans);
            }, -1);
        }

        /// <summary>
        /// In add mode it creates an extra arrow. Otherwise it reuses one shared arrow: the first
        /// call loads it, and the null check is repeated inside the callback so two pending loads
        /// do not both create an instance. Later calls only reactivate and reposition it.
        /// </summary>
        private void ShowArrow(Vector3 pos, bool isUp = true, int cid = 0, bool isAdd = false)
        {
            if (isAdd)
            {
                AddArrow(pos, isUp, cid);
                return;
            }

            if (arrowTrans == null)
            {
                LoadControl.loadOne(arrowPath, () =>
                {
                    if (arrowTrans == null)
                    {
                        arrowTrans = LoadControl.getAsset(arrowPath).transform;
                        GGameUtils.setCusParent(arrowTrans, tutorTransform);
                        arrowTrans.gameObject.SetActive(true);
                    }

                    SetArrow(arrowTrans, pos, isUp, cid);
                }, -1);
            }
            else
            {
                arrowTrans.gameObject.SetActive(true);
                SetArrow(arrowTrans, pos, isUp, cid);
            }
        }

        /// <summary>
        /// Destroys the shared arrow and the dialog, clears the load guard so the dialog can be
        /// loaded again, removes the touch listener and disposes the tap effect tool.
        /// </summary>
        public void dispose()
        {
            if (arrowTrans != null)
            {
                GameObject.Destroy(arrowTrans.gameObject);
                arrowTrans = null;
            }

            if (dialogObj != null)
            {
                GameObject.Destroy(dialogObj.gameObject);
                dialogObj = null;
                isDialogObjInited = false;
            }

            HGameC.player.removeListener(_onTouchIndex);
            _clickEffTool?.Dispose();
        }

        public void GameInnerForce()
        {
            HGameC.player.hrole.tryEnterLevel(HGameC.player.hrole.getNormalLeveLevel(), new IntList());
        }

        /// <summary>
        /// Shows loading screen 2 and then enters the player's current normal level with an empty
        /// list.
        /// </summary>
        public override void func_EntryGameInnerForce()
        {
            HGameUI.loadScene.showLoad(2, GameInnerForce, -1, 800);
        }

        /// <summary>
        /// Lifts the point by 3 world units, projects it to the screen with the main camera, and
        /// maps it back into world space through the canvas camera. z is taken from the canvas's
        /// anchoredPosition3D. A canvas passed in is cached and reused on later calls that pass
        /// none.
        /// </summary>
        public Vector3 WorldToUIPoint(Vector3 wpos, Canvas canvas = null)
        {
            wpos = wpos + new Vector3(0, 3, 0);
            if (canvas != null)
            {
                _canvas = canvas;
            }

            if (_canvas == null)
            {
                _canvas = tutorTransform.transform.GetComponent<Canvas>();
            }

            if (_canvas == null)
            {
                Debug.Log("canvas is null");
                return Vector3.zero;
            }

            var screenPos = Camera.main.WorldToScreenPoint(wpos);
            var screenCal = _canvas.worldCamera.ScreenToWorldPoint(screenPos);
            return new Vector3(screenCal.x, screenCal.y,
                _canvas.GetComponent<RectTransform>().anchoredPosition3D.z);
        }

        /// <summary>
        /// Remembers the dialog id and shows it through the novice UI with a callback that does
        /// nothing.
        /// </summary>
        public override void func_PlayDia(int id, bool isShowBg)
        {
            diaID = id;
            HGameUI.novice.showDialog(id, PlayDiaComplete);
        }

        void PlayDiaComplete()
        {
        }

        /// <summary>
        /// Cancels a pending auto-close. Timer ids are treated as valid only when positive.
        /// </summary>
        private void CloseNormalDialogTimeID()
        {
            if (closeDialogTimeID > 0)
            {
                TimeDriver.instance.clearTimeOut(closeDialogTimeID);
                closeDialogTimeID = -1;
            }
        }

        /// <summary>
        /// Shows a maskless new dialog. Any earlier pending auto-close is cancelled first, so an
        /// old timeout cannot hide this dialog. When delayClose is positive, the dialog hides after
        /// that many ms and then the optional callback runs.
        /// </summary>
        public void ShowNormalDialog(int dialogId, System.Action callBack, int delayClose, System.Action delayCloseCallBack = null)
        {
            CloseNormalDialogTimeID();
            func_ShowNewDialog(dialogId, callBack, 0, false, needMask: false);
            if (delayClose > 0)
            {
                closeDialogTimeID = TimeDriver.instance.setTimeOut(() =>
                {
                    func_HideNewDialog();
                    closeDialogTimeID = -1;

                    if (delayCloseCallBack != null) delayCloseCallBack();
                }, delayClose);
            }
        }
        
        /// <summary>
        /// Saves the arguments of a successful highlight so onInterval can replay it. originalPos
        /// is updated in place each time movement is detected.
        /// </summary>
        private class HeightLightData
        {
            public int cid;
            public string val;
            public bool canClick;
            public bool isAdd;
            public string targetPath;
            public DIntData originalPos;

            public static HeightLightData create(int cid, string val, bool canClick, bool isAdd, string targetPath,
                DIntData originalPos)
            {
                var o = new HeightLightData();
                o.cid = cid;
                o.val = val;
                o.canClick = canClick;
                o.isAdd = isAdd;
                o.targetPath = targetPath;
                o.originalPos = originalPos;
                return o;
            }
        }

        /// <summary>
        /// Replay record for func_SetNewHighLight. It has no canClick, because that path only
        /// places arrows.
        /// </summary>
        private class NewHeightLightData
        {
            public int cid;
            public string val;
            public bool isAdd;
            public string targetPath;
            public DIntData originalPos;

            public static NewHeightLightData create(int cid, string val, bool isAdd, string targetPath,
                DIntData originalPos)
            {
                var o = new NewHeightLightData();
                o.cid = cid;
                o.val = val;
                o.isAdd = isAdd;
                o.targetPath = targetPath;
                o.originalPos = originalPos;
                return o;
            }
        }

        /// <summary>
        /// Saved when ShowDialog runs. onInterval treats it as neither highlight type, so it is
        /// never position-checked or replayed.
        /// </summary>
        private class Dialog
        {
            public int cid;
            public bool isBlack;
            public System.Action callBack;
            public bool isShowCat;
            public float alpha;
            public System.Action movePositionXCallBack;

            public static Dialog create(int cid, bool isBlack, System.Action callBack, bool isShowCat, float alpha,
                System.Action movePositionXCallBack)
            {
                var o = new Dialog();
                o.cid = cid;
                o.isBlack = isBlack;
                o.callBack = callBack;
                o.isShowCat = isShowCat;
                o.alpha = alpha;
                o.movePositionXCallBack = movePositionXCallBack;
                return o;
            }
        }

        /// <summary>
        /// Saved when func_ShowNewDialog runs. onInterval skips it in the same way.
        /// </summary>
        private class NewDialog
        {
            public int cid;
            public System.Action callBack;
            public float alpha;
            public bool isShowCat;
            public System.Action movePositionXCallBack;
            public bool needMask;

            public static NewDialog create(int cid, System.Action callBack, float alpha, bool isShowCat,
                System.Action movePositionXCallBack, bool needMask)
            {
                var o = new NewDialog();
                o.cid = cid;
                o.callBack = callBack;
                o.alpha = alpha;
                o.isShowCat = isShowCat;
                o.movePositionXCallBack = movePositionXCallBack;
                o.needMask = needMask;
                return o;
            }
        }

        /// <summary>
        /// Holds a mix of highlight and dialog records. It is cleared by any non-add highlight and
        /// by cancelling the tutorial.
        /// </summary>
        private SList<object> heightLightDataList = new SList<object>();

        private int closeDialogTimeID = -1;

        /// <summary>
        /// Cancels any pending normal-dialog auto-close, shows the dialog and adds a Dialog record
        /// to the list. The record is added even when the dialog config is missing.
        /// </summary>
        public override void ShowDialog(int cid, bool isBlack, System.Action callBack = null,
            bool isShowCat = true, float alpha = 0.5f, System.Action movePositionXCallBack = null)
        {
            CloseNormalDialogTimeID();
            _ShowDialog_(cid, isBlack, callBack, isShowCat, alpha, movePositionXCallBack);
            heightLightDataList.add(
                Dialog.create(cid, isBlack, callBack, isShowCat, alpha, movePositionXCallBack));
        }

        /// <summary>
        /// An unknown dialog id only logs. Otherwise it clears holes, dims the screen with the
        /// given alpha or hides the mask, and removes every pass-through region, so no highlight
        /// stays clickable under a dialog. The dialog prefab is loaded on first use.
        /// </summary>
        private void _ShowDialog_(int cid, bool isBlack, System.Action callBack = null,
            bool isShowCat = true, float alpha = 0.5f, System.Action movePositionXCallBack = null)
        {
            diaID = cid;
            dialogConfig = GDialogConfig.getG(cid);
            if (dialogConfig == null)
            {
                Ctrl.errorLog("此问题需要解决，否则会有问题，dialogID居然不存在", cid);
                return;
            }

            clearAllShaderRect();
            if (isBlack)
            {
                clickMask.gameObject.SetActive(true);
                clickMask.color = new Color(0, 0, 0, alpha);
            }
            else
            {
                clickMask.gameObject.SetActive(false);
            }

            TouchIgnore touchIgnore = clickMask.GetComponent<TouchIgnore>();
            if (touchIgnore)
            {
                touchIgnore.ClearData();
            }

            if (dialogObj == null)
            {
                LoadDialog(() =>
                {
                    PlayDialogTips(cid, isBlack, callBack, isShowCat, movePositionXCallBack);
                });
            }
            else
            {
                PlayDialogTips(cid, isBlack, callBack, isShowCat, movePositionXCallBack);
            }
        }

        /// <summary>
        /// Loads the dialog prefab once, parents it under the tutorial canvas and caches its
        /// animation, bubble and text parts. If the shared arrow exists, the dialog is placed just
        /// before it among the siblings so the arrow draws on top.
        /// </summary>
        private void LoadDialog(System.Action back)
        {
            if (isDialogObjInited) return;
            isDialogObjInited = true;
            LoadControl.loadOne(dialogPath, () =>
            {
                dialogObj = LoadControl.getAsset(dialogPath).transform as RectTransform;
                GGameUtils.setCusParent(dialogObj, tutorTransform.transform);

                manAnim = dialogObj.Find("Image_bg").GetComponent<SkeletonGraphic>();
                manAnim.Initialize(false);
                manAnimObj = manAnim.gameObject;
                dialogTalkObj = dialogObj.Find("Image").GetComponent<CanvasGroup>();
                dialogTalkRect = dialogObj.Find("Image").GetComponent<RectTransform>();
                dialogText = dialogTalkObj.transform.Find("subtitle").GetComponent<Text>();

                if (arrowTrans != null)
                {
                    dialogObj.SetSiblingIndex(arrowTrans.GetSiblingIndex() - 1);
                }

                if (back != null) back();
            }, -1);
        }
        
        /// <summary>
        /// Keeps the bubble's width and sets its height to the text's preferred height plus padding
        /// on both sides.
        /// </summary>
        private void ResizeDialogBorder(Text text, RectTransform image) 
        {
            float imageX = image.sizeDelta.x;
            float txtY = text.preferredHeight;
            image.sizeDelta = new Vector2(imageX, txtY + dialogPadding * 2);
        }
        
        /// <summary>
        /// Shows or hides the character first. When it is shown, the NPC's skeleton is loaded from
        /// the dialog's NPC config and placed at the NPC's y before the text step runs. Without the
        /// character, the text step runs immediately.
        /// </summary>
        public void PlayDialogTips(int id, bool isBlack, System.Action callBack = null, bool isShowCat = true,
            System.Action movePositionXCallBack = null)
        {
            manAnimObj.gameObject.SetActive(isShowCat);
            if (isShowCat)
            {
                int npcID = GDialogConfig.getG(id).npcID;
                GGameNPCConfig nPCConfig = GGameNPCConfig.getG(npcID);
                string path = nPCConfig.path;
                LoadControl.loadOne(path, () =>
                {
                    manAnim.skeletonDataAsset = LoadControl.getResource(path) as SkeletonDataAsset;
                    manAnim.Initialize(true);
                    manAnimObj.transform.localPosition = new Vector3(manAnimObj.transform.localPosition.x, nPCConfig.posY, 0);
                    PlayDialogTips(id, isBlack, true, callBack, movePositionXCallBack);
                });
            }
            else
            {
                PlayDialogTips(id, isBlack, false, callBack, movePositionXCallBack);
            }
        }

        /// <summary>
        /// Applies the dialog config: bubble scale (default 1.3), text box size (default 407×500),
        /// font size (0 means 30) and alignment (0 means middle-left, anything else centred). The
        /// border resize is deferred with callLater so preferredHeight reflects the new text.
        /// </summary>
        public void PlayDialogTips(int id, bool isBlack, bool isShowCat, System.Action callBack = null,
            System.Action movePositionXCallBack = null)
        {
            GDialogConfig dialogConfig = GDialogConfig.getG(id);
            if (dialogConfig.talkImgScale.Length == 0)
            {
                dialogTalkRect.localScale = new Vector3(1.3f, 1.3f, 0);
            }
            else
            {
                dialogTalkRect.localScale = new Vector3(dialogConfig.talkImgScale[0], dialogConfig.talkImgScale[1], 0);
            }

            if (dialogConfig.talkTxtWidthAndHeight.Length == 0)
            {
                dialogText.rectTransform.sizeDelta = new Vector2(407, 500);
            }
            else
            {
                dialogText.rectTransform.sizeDelta = new Vector2(dialogConfig.talkTxtWidthAndHeight[0],
                    dialogConfig.talkTxtWidthAndHeight[1]);
            }

            dialogText.fontSize = dialogConfig.talkTxtFontSize == 0 ? 30 : dialogConfig.talkTxtFontSize;
            dialogText.alignment = dialogConfig.talkTxtAlignment == 0
                ? (TextAnchor)TextAnchor.MiddleLeft
                : (TextAnchor)TextAnchor.MiddleCenter;
            dialogText.text = BaseC.logic.replaceText(20,
                LanguageConfig.getText(dialogConfig.talk));
            
            TimeDriver.instance.callLater(() =>
            {
                ResizeDialogBorder(dialogText, dialogTalkRect);
            });
            

            // First show: the bubble starts transparent and, after 100 ms, fades in by 0.06 per
            // update. It reaches 0.96 on the 16th update; on the 17th the total passes 0.99 and
            // the updater stops. If the dialog is already visible, only position and voice are
            // refreshed, after 80 ms.
            if (!dialogObj.gameObject.activeSelf)
            {
                if (isShowCat)
                {
                    manAnimObj.transform.localRotation = Quaternion.Euler(0, dialogConfig.isLeft ? 0 : 180, 0);
                    if (dialogConfig.manPos.Length == 2)
                    {
                        manAnimObj.transform.localPosition =
                            new Vector3(dialogConfig.manPos[0], dialogConfig.manPos[1], 0);
                        PlayManAnim(dialogConfig);
                    }
                    else
                    {
                        manAnimObj.gameObject.SetActive(false);
                    }
                }

                dialogObj.gameObject.SetActive(true);
                spineColor.r = spineColor.g = spineColor.b = 1;
                spineColor.a = 0;
                var time = 0.00f;
                int timeID = 0;
                dialogTalkObj.alpha = 0;
                dialogTalkObj.gameObject.SetActive(true);
                TimeDriver.instance.setTimeOut(() =>
                {
                    if (dialogConfig.talkpos.Length == 2)
                    {
                        dialogTalkObj.transform.localPosition =
                            new Vector3(dialogConfig.talkpos[0], dialogConfig.talkpos[1], 0);
                    }
                    
                    if (dialogConfig.characterVoiceId > 0)
                    {
                        GMainC.audio.PlayCharacterVoice(dialogConfig.characterVoiceId);
                    }
                    
                    timeID = TimeDriver.instance.setUpdate(() =>
                    {
                        time += 0.06f;
                        if (time > 0.99f)
                        {
                            TimeDriver.instance.clearUpdate(timeID);
                            time = 0.99f;
                            spineColor.a = time;
                            return;
                        }

                        spineColor.a = time;
                        dialogTalkObj.alpha = time;
                    });
                }, 100);
            }
            else
            {
                if (isShowCat)
                {
                    manAnimObj.transform.localRotation = Quaternion.Euler(0, dialogConfig.isLeft ? 0 : 180, 0);
                    if (dialogConfig.manPos.Length == 2)
                    {
                        manAnimObj.transform.localPosition =
                            new Vector3(dialogConfig.manPos[0], dialogConfig.manPos[1], 0);
                        PlayManAnim(dialogConfig);
                    }
                    else
                    {
                        manAnimObj.gameObject.SetActive(false);
                    }
                }

                TimeDriver.instance.setTimeOut(() =>
                {
                    if (dialogConfig.talkpos.Length == 2)
                    {
                        dialogTalkObj.transform.localPosition =
                            new Vector3(dialogConfig.talkpos[0], dialogConfig.talkpos[1], 0);
                    }
                    
                    if (dialogConfig.characterVoiceId > 0)
                    {
                        GMainC.audio.PlayCharacterVoice(dialogConfig.characterVoiceId);
                    }
                }, 80);
            }

            // With a move callback, the dialog is parked off-screen on its side and the bubble
            // scale is set to zero. The callback is then invoked at once. Without a callback, the
            // dialog is centred on x.
            if (movePositionXCallBack != null)
            {
                dialogObj.localPosition = dialogConfig.isLeft
                    ? new Vector3(leftMovePosX, dialogObj.localPosition.y, 0)
                    : new Vector3(rightMovePosX, dialogObj.localPosition.y, 0);
                dialogTalkRect.localScale = Vector3.zero;
            }
            else
            {
                dialogObj.localPosition = new Vector3(0, dialogObj.localPosition.y, 0);
            }

            if (movePositionXCallBack != null)
            {
                movePositionXCallBack();
            }

            // The mask button is rebound so that a tap runs the callback and then raises event
            // 1026 with the dialog id. The listener is attached only after 800 ms.
            var btnMask = clickMask.GetComponent<Button>();
            if (btnMask)
            {
                btnMask.onClick.RemoveAllListeners();
                TimeDriver.instance.setTimeOut(() =>
                {
                    btnMask.onClick.AddListener(() =>
                    {
                        if (callBack != null) callBack();
                        GameC.guide.triggerEvent(1026, new object[] { id });
                    });
                }, 800);
            }
        }

        /// <summary>
        /// Plays action once and then loops action1 on track 0. The rotation is reset to identity
        /// first. An empty action skips the animation, and an empty action1 leaves the character on
        /// the last frame of action.
        /// </summary>
        void PlayManAnim(GDialogConfig dialogConfig)
        {
            if (string.IsNullOrEmpty(dialogConfig.action))
            {
                Ctrl.log("PlayManAnim dialogConfig.action is null ! " + dialogConfig.id);
                return;
            }

            var anim = dialogConfig.action;
            var anim1 = dialogConfig.action1;
            manAnimObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
            manAnim.Play(anim, false, () =>
            {
                if (string.IsNullOrEmpty(anim1))
                {
                    Ctrl.log("PlayManAnim dialogConfig.action1 is null ! " + dialogConfig.id);
                    return;
                }

                manAnim.AnimationState.SetAnimation(0, anim1, true);
            });
        }

        /// <summary>
        /// Slides the character 50 units toward its own side (negative for left) over 0.2 s and
        /// fades the bubble from 1 to 0 with InQuart. When the fade ends, diaID is cleared and the
        /// dialog is hidden. Does nothing when no dialog exists or the last dialog id has no
        /// config.
        /// </summary>
        public void CloseBearTips()
        {
            if (dialogObj == null)
            {
                return;
            }

            var config = GDialogConfig.getG(diaID);
            if (config == null)
            {
                return;
            }

            //播放文字消失，主角动画消失
            int addValue = config.isLeft ? -50 : 50;
            manAnimObj.transform.DOLocalMoveX(manAnimObj.transform.localPosition.x + addValue, 0.2f);
            DOTween.To(() => 1, (x) =>
            {
                spineColor.a = x;
                dialogTalkObj.alpha = x;
            }, 0, 0.2f).SetEase(Ease.InQuart).onComplete = () =>
            {
                diaID = -1;
                func_HideNewDialog();
            };
        }

        #region 引导关卡过关判定

        /// <summary>
        /// Stored per tutorial id in player guide data. Init is only another name for StageNO.
        /// </summary>
        public enum LevelComStage
        {
            StageNO = 0, //没走过
            StageOne = 1, //第一阶段关卡完成
            StageTwo = 2, //第二阶段关卡完成
            StageCom = 3, //播放关卡结束
            Init = StageNO, //未开始
        }

        /// <summary>
        /// 是否为当前关卡.
        /// 如果关卡已经通关（阶段1、阶段2通过）会认为不是当前关卡
        /// </summary>
        public override bool IsNowTutorLevel(int level)
        {
            // A level with no tutorial config reads as StageNO, so it still counts as current
            // whenever it matches the player's current level.
            return HGameC.player.hrole.getCurLevelLevel2() == level &&
                   GetGuideMapStage(level) != LevelComStage.StageCom;
        }

        /// <summary>
        /// 通过预设置关卡内道具预览数量判断是否为当前关卡<see cref="GTutorialLevelConfig.presetProp"/>
        /// </summary>
        /// <returns></returns>
        public bool IsPresetPropNowTutorLevel(int level)
        {
            // Adds a config gate: only levels whose tutorial config sets presetProp can pass.
            var config = GTutorialLevelConfig.getG(level);
            if (config == null)
            {
                return false;
            }

            if (!config.presetProp)
            {
                return false;
            }


            return IsNowTutorLevel(level);
        }

        /// <summary>
        /// 蒙版是否显示
        /// </summary>
        public bool IsShowTutotialMask()
        {
            // Both the canvas and the mask must be active. Opacity is ignored, so a fully
            // transparent mask still counts as shown.
            return tutorTransform.gameObject.activeSelf && clickMask.gameObject.activeSelf;
        }

        #endregion

        #region NEW

        bool isJumpPropAddMore;
        bool isJumpPropWild;

        /// <summary>
        /// Hides the hand and, unless told otherwise, the shared arrow too. Extra add-mode arrows
        /// are left alone.
        /// </summary>
        public override void func_HideHandSpine(bool isCloseArrow = true)
        {
            handSpine.gameObject.SetActive(false);
            // 隐藏手的同时隐藏箭头
            if (isCloseArrow)
            {
                if (arrowTrans != null && arrowTrans.gameObject.activeSelf)
                {
                    arrowTrans.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// The shared arrow is only deactivated for reuse, while add-mode arrows are destroyed and
        /// the list is emptied.
        /// </summary>
        public override void func_HideArrow()
        {
            if (arrowTrans != null)
            {
                if (arrowTrans.gameObject.activeSelf)
                {
                    arrowTrans.gameObject.SetActive(false);
                }
            }

            foreach (var trans in arrowTransList)
            {
                GameObject.Destroy(trans.gameObject);
            }

            arrowTransList.clear();
        }

        /// <summary>
        /// Hiding also cancels a pending normal-dialog auto-close, so that timeout cannot hide a
        /// later dialog.
        /// </summary>
        public override void func_HideNewDialog()
        {
            if (dialogObj != null && dialogObj.gameObject.activeSelf)
            {
                dialogObj.gameObject.SetActive(false);
                CloseNormalDialogTimeID();
            }
        }

        public bool hasDialog()
        {
            return dialogObj != null && dialogObj.gameObject.activeSelf;
        }

        public int GetSortingOrder()
        {
            return _sortingOrder;
        }

        public bool GetJumpPropAddMore()
        {
            return isJumpPropAddMore;
        }

        /// <summary>
        /// Stores the flag for GetJumpPropAddMore and tells the in-game bottom bar to refresh its
        /// free add-more state.
        /// </summary>
        public override void func_SetJumpPropAddMore(bool jump)
        {
            this.isJumpPropAddMore = jump;
            HGameUI.gameInner.bottomLogic.refreshAddMoreFree(jump);
        }

        //设置通缉令
        public override void func_SetJumpPropWild(bool jump)
        {
            isJumpPropWild = jump;
            if (jump == false)
            {
                if (HGameUI.gameInner.isShow)
                {
                    HGameUI.gameInner.refreshWildFree(false);
                }
            }
        }

        public bool GetJumpPropWild()
        {
            return isJumpPropWild;
        }

        public override void func_SetWildFree()
        {
            if (HGameUI.gameInner.isShow)
            {
                HGameUI.gameInner.refreshWildFree(true);
            }
        }

        public override void func_SetPlayUndoFree()
        {
            if (HGameUI.gameInner.isShow)
            {
                HGameUI.gameInner.setPlayUndoFree(true);
            }
        }

        /// <summary>
        /// Resuming makes the active card scene refresh its tutorial spider. Pausing only changes
        /// the flag that GetSpiderContinue reports.
        /// </summary>
        public override void func_SpiderDisappearContinue(bool isContinue)
        {
            isSpiderContinue = isContinue;
            if (isContinue && HGameC.card.GetCardSceneBase() != null)
            {
                HGameC.card.GetCardSceneBase().refreshTutorialSpider();
            }
        }

        public bool GetSpiderContinue()
        {
            return isSpiderContinue;
        }

        private bool isStopAddCard;

        public bool GetIsStopAddCard()
        {
            return isStopAddCard;
        }

        /// <summary>
        /// Paired with func_ContinueAddCard. The card node that paused itself is expected to
        /// register through SetStopCardObj so that it can be resumed.
        /// </summary>
        public override void func_StopAddCard()
        {
            isStopAddCard = true;
        }

        private CardExtraCardBuffNode addCardObj;

        public void SetStopCardObj(CardExtraCardBuffNode obj)
        {
            addCardObj = obj;
        }

        /// <summary>
        /// Clears the pause flag and resumes the registered node, if any. The node reference is
        /// kept after resuming.
        /// </summary>
        public override void func_ContinueAddCard()
        {
            isStopAddCard = false;
            if (addCardObj == null)
            {
                return;
            }

            addCardObj.ContinueAddCard();
        }

        private bool isStopBigTicket;

        public bool GetIsStopBigTicket()
        {
            return isStopBigTicket;
        }

        /// <summary>
        /// Sets the pause flag and asks the big ticket control to check its guide.
        /// func_ContinueBigTicket clears the flag and resumes through the in-game UI.
        /// </summary>
        public override void func_GuideBigTicket()
        {
            isStopBigTicket = true;
            Singleton<GameBigTicketControl>.Instance.checkGameTicketGuide();
        }

        public override void func_ContinueBigTicket()
        {
            isStopBigTicket = false;
            HGameUI.gameInner.continueBigTicket();
        }

        private bool isStopRandomCard;

        public bool GetIsStopRandomCard()
        {
            return isStopRandomCard;
        }

        public override void func_StopRandomCard()
        {
            isStopRandomCard = true;
        }

        private CardBaseNode addRandomCardObj;

        public void SetStopRandomCardObj(CardBaseNode obj)
        {
            addRandomCardObj = obj;
        }

        /// <summary>
        /// Clears the pause flag and flips the registered card face up, if one was registered
        /// through SetStopRandomCardObj.
        /// </summary>
        public override void func_ContinueRandomCard()
        {
            isStopRandomCard = false;
            if (addRandomCardObj == null)
            {
                return;
            }

            addRandomCardObj.turnBackToFront();
        }

        /// <summary>
        /// True once the level's tutorial has any stage above StageNO. Levels without a tutorial
        /// config always return false.
        /// </summary>
        public bool IsGuideMapHaveId(int level)
        {
            return GetGuideMapStage(level) != LevelComStage.StageNO;
        }

        public LevelComStage GetGuideMapStage(int level)
        {
            var config = GTutorialLevelConfig.getG(level);
            if (config == null)
            {
                return LevelComStage.StageNO;
            }

            // Stored stages are plain ints from the player's guide data, cast back to the enum.
            return (LevelComStage)HGameC.player.hguide.getLevelComStage(config.tutorId);
        }

        public bool isGuideMapStage(int level, LevelComStage target)
        {
            return GetGuideMapStage(level) == target;
        }

        public override void func_HideClickMask()
        {
            clickMask.gameObject.SetActive(false);
        }

        public override void func_StopGameInCatAnim(int id)
        {
        }

        public override void func_StartGameInCatAnim(int id)
        {
        }

        public bool isGuideChangeBuilding = false;
        private bool buildingHandShown = false;

        /// <summary>
        /// When guidance starts, camera locking waits for the loading screen to hide, if one is
        /// showing. When guidance ends, the outer UI leaves its wait stage, and if the skin shop is
        /// open, unlocked functions are checked after it closes.
        /// </summary>
        public override void func_GuidChangeBuilding(bool isGuide)
        {
            isGuideChangeBuilding = isGuide;
            if (isGuide)
            {
                if (HGameUI.loadScene.isShow)
                {
                    HGameUI.loadScene.setHideOverCall(SetLockCamera);
                }
                else
                {
                    SetLockCamera();
                }
            }
            else
            {
                HGameUI.gameOuter.SetWaitStage(false);
                if (HGameUI.buySkin.isShow)
                {
                    HGameUI.buySkin.setHideOverCall(() =>
                    {
                        HGameUI.gameOuter.CheckUnlockFunction();
                    });
                }
            }
        }

        /// <summary>
        /// While building guidance is on, this is true for every item except room 1, index 3 (a
        /// null config also counts as true). GetGuideBuildingClickUp is true only for that one
        /// item.
        /// </summary>
        public bool GetGuideBuilding(GBuildingItemConfig config)
        {
            return isGuideChangeBuilding &&
                   (config == null || config.roomId != 1 || config.itemIndex != 3);
        }

        public bool GetGuideBuildingClickUp(GBuildingItemConfig config)
        {
            return isGuideChangeBuilding &&
                   config != null && config.roomId == 1 && config.itemIndex == 3;
        }

        /// <summary>
        /// Plays the camera-lock action on room 1's item at group index 3. The follow-up ac runs
        /// when the action completes or after 5000 ms, whichever comes first, and clears both the
        /// callback and the fallback timer so it does not run twice. One second later it shows a
        /// long-press hand near the canvas centre, forbids swiping and hides the outer UI.
        /// </summary>
        public void SetLockCamera()
        {
            RoomEntity roomEntity = Singleton<BuildNewControl>.Instance.RoomEntityDic[1];
            int buildingItemID = HGameC.player.building.getGPartData().buildingMap.get(1).buildingGroupMap.get(3);
            BuildItemEntity itemEntity = roomEntity.GetBuildItemEntityById(buildingItemID);
            Action ac = () =>
            {
                itemEntity.actionCompleteCallback = null;
                if (acTimeIndex > 0)
                {
                    TimeDriver.instance.clearTimeOut(acTimeIndex);
                    acTimeIndex = -1;
                }

                TimeDriver.instance.setTimeOut(() =>
                {
                    // buildingHandShown is set to true after this check and nothing in this class
                    // sets it back, so only the first camera lock shows the hand.
                    if (!buildingHandShown)
                    {
                        handSpine.transform.localPosition =
                            Vector3.zero + Vector3.down * 30 + Vector3.right * 10;
                        ShowFoot(handSpine.transform.position, layer: 203, name: "changan");
                        Singleton<BuildingInputSystem>.Instance.ForbidSwipe(true);
                        HGameUI.gameOuter.HideAllUI();
                        HGameUI.gameOuter.SetWaitStage(true);
                    }
                    buildingHandShown = true;
                }, 1000);
            };
            itemEntity.actionCompleteCallback += ac;
            Singleton<BuildItemProxy>.Instance.PlayBuildItemAction(itemEntity, BuildAction.LockCamera);
            acTimeIndex = TimeDriver.instance.setTimeOut(() =>
            {
                ac();
            }, 5000);
        }

        /// <summary>
        /// Requires main task 1003 to be complete and the guide's main step to be 3.
        /// </summary>
        public bool IsCanGuidChangeBuilding()
        {
            return HGameC.player.building.getGPartData().completeSets.contains(1003) &&
                   GameC.player.guide.getMainStep() == 3;
        }

        /// <summary>
        /// Stores the chosen order for GetSortingOrder and applies it to the tutorial canvas.
        /// Either scene id gives 201.
        /// </summary>
        public void SetTutorialSortingOrder(int sceneID)
        {
            if (sceneID == 3)
            {
                _sortingOrder = 201;
            }
            else
            {
                _sortingOrder = 201;
            }

            tutorTransform.GetComponent<Canvas>().sortingOrder = _sortingOrder;
        }

        /// <summary>
        /// Does nothing until a dialog has been loaded and configured. A non-zero position slides
        /// dialog 58 to that x and then grows its bubble back to the config scale. Other dialogs
        /// ignore positionX and slide off to their side over 0.8 s. Zero centres the dialog and
        /// restores the bubble scale (default 1.3).
        /// </summary>
        public override void func_MoveDialogPosition(int positionX = 0)
        {
            if (dialogObj != null && dialogConfig != null)
            {
                if (positionX != 0)
                {
                    if (dialogConfig.id == 58)
                    {
                        dialogObj.transform.DOLocalMoveX(positionX, 0.5f).onComplete = () =>
                            dialogTalkRect.DOScale(
                                dialogConfig.talkImgScale.Length == 0
                                    ? new Vector3(1.3f, 1.3f, 0)
                                    : new Vector3(dialogConfig.talkImgScale[0], dialogConfig.talkImgScale[1],
                                        0), 0.5f);
                    }
                    else
                    {
                        dialogObj.transform.DOLocalMoveX(
                            dialogConfig.isLeft ? leftMovePosX : rightMovePosX, 0.8f);
                    }
                }
                else
                {
                    dialogObj.transform.DOLocalMoveX(positionX, 0.5f).onComplete = () => dialogTalkRect.DOScale(
                        dialogConfig.talkImgScale.Length == 0
                            ? new Vector3(1.3f, 1.3f, 0)
                            : new Vector3(dialogConfig.talkImgScale[0], dialogConfig.talkImgScale[1],
                                0), 0.5f);
                }
            }
        }

        #region 又是一批写死引导的代码

        /// <summary>
        /// Cancels a pending normal-dialog auto-close, shows the dialog and records a NewDialog in
        /// the list. Unlike ShowDialog, its defaults give a transparent mask and no character.
        /// </summary>
        public override void func_ShowNewDialog(int cid, System.Action callBack = null, float alpha = 0f,
            bool isShowCat = false, System.Action movePositionXCallBack = null,
            bool needMask = true)
        {
            CloseNormalDialogTimeID();
            _ShowNewDialog_(cid, callBack, alpha, isShowCat, movePositionXCallBack, needMask);
            heightLightDataList.add(
                NewDialog.create(cid, callBack, alpha, isShowCat, movePositionXCallBack, needMask));
        }

        int _ignoreClickTimer = -1;
        private int _autoCloseTimer = -1;

        /// <summary>
        /// With a mask, the screen is blocked at the given alpha (0 by default, so invisible) for 1
        /// s, then pass-through regions are cleared and the mask is hidden. Every call restarts
        /// that timer and a 20 s timer that raises event 1137 with the dialog id, even when no mask
        /// is used.
        /// </summary>
        private void _ShowNewDialog_(int cid, System.Action callBack = null, float alpha = 0f,
            bool isShowCat = false, System.Action movePositionXCallBack = null,
            bool needMask = true)
        {
            diaID = cid;
            dialogConfig = GDialogConfig.getG(cid);
            if (dialogConfig == null)
            {
                Ctrl.errorLog("此问题需要解决，否则会有问题，dialogID居然不存在", cid);
                return;
            }

            clearAllShaderRect();
            if (needMask)
            {
                clickMask.gameObject.SetActive(true);
                clickMask.color = new Color(0, 0, 0, alpha);

                if (_ignoreClickTimer > 0)
                {
                    TimeDriver.instance.clearTimeOut(_ignoreClickTimer);
                    _ignoreClickTimer = -1;
                }

                _ignoreClickTimer = TimeDriver.instance.setTimeOut(() =>
                {
                    //延时1秒后忽略，不受点击影响关闭面板
                    TouchIgnore touchIgnore = clickMask.GetComponent<TouchIgnore>();
                    if (touchIgnore)
                    {
                        touchIgnore.ClearData();
                    }

                    clickMask.gameObject.SetActive(false);
                }, (int)(IgnoreClickTime * 1000));
            }

            //重新计时
            if (_autoCloseTimer > 0)
            {
                TimeDriver.instance.clearTimeOut(_autoCloseTimer);
                _autoCloseTimer = -1;
            }

            _autoCloseTimer = TimeDriver.instance.setTimeOut(() =>
            {
                GameC.guide.triggerEvent(1137, new object[] { cid });
            }, (int)(AutoCloseTime * 1000));

            if (dialogObj == null)
            {
                LoadDialog(() =>
                {
                    PlayDialogTips(cid, false, callBack, isShowCat, movePositionXCallBack);
                });
            }
            else
            {
                PlayDialogTips(cid, false, callBack, isShowCat, movePositionXCallBack);
            }
        }

        /// <summary>
        /// Restarts the settle timer and replaces the record list unless isAdd is set. Only a
        /// successful call is recorded. A failure just logs and leaves the tutorial running, unlike
        /// SetHeightLight.
        /// </summary>
        public override void func_SetNewHighLight(int cid, string val, bool isAdd = false)
        {
            _checkTutorPassData.reStart();
            if (!isAdd)
            {
                heightLightDataList.clear();
            }

            if (_SetNewHighLight_(cid, val, isAdd))
            {
                string targetPath = getTargetPath(cid, val);
                DIntData originalPos = null;
                if (!string.IsNullOrEmpty(targetPath))
                {
                    var go = GameObject.Find(targetPath);
                    originalPos = DIntData.create((int)go.transform.position.x, (int)go.transform.position.y);
                }

                heightLightDataList.add(NewHeightLightData.create(cid, val, isAdd, targetPath, originalPos));
            }
        }

        /// <summary>
        /// Places arrows only: it clears every hole and opens none, so the mask shows no cutout. On
        /// replay, isAdd affects only whether the arrow is an extra one. An empty path returns true
        /// without showing anything.
        /// </summary>
        private bool _SetNewHighLight_(int cid, string val, bool isAdd = false)
        {
            clearAllShaderRect();
            GTutorialConfig config = GTutorialConfig.getG(cid);
            string targetPath = getTargetPath(cid, val);
            Transform mTarget = null;
            if (!string.IsNullOrEmpty(targetPath))
            {
                var go = GameObject.Find(targetPath);
                if (go == null)
                { 
                    Ctrl.errorLog($"SetNewHighLight is Error，非阻挡式不影响。 path{targetPath}");
                    return false;
                }

                //部分按钮会出现显示节点一直为false问题，特判一下
                if (go.activeSelf == false && _enterLevelPlayButton.Contains(cid))
                {
                    var isFind = false;
                    foreach (var preBindId in _enterLevelPlayButton)
                    {
                        config = GTutorialConfig.getG(preBindId);
                        targetPath = config.focusObject;
                        if (string.IsNullOrEmpty(val) == false)
                        {
                            targetPath += "/" + val;
                        }

                        go = GameObject.Find(targetPath);
                        if (go != null && go.activeSelf)
                        {
                            isFind = true;
                            break;
                        }
                    }

                    if (isFind == false)
                    {
                        Ctrl.errorLog(
                            $"SetNewHighLight is Error，进关按钮未找到。 id:{cid} path:{targetPath}");
                        return false;
                    }
                }


                mTarget = go.transform;
            }


            Vector4 minMaxPos = Vector4.zero;
            Vector3 targetPos = Vector3.zero;
            if (GGameUtils.WillStartsWith(targetPath, "MainUI"))
            {
                if (mTarget == null)
                {
                    Ctrl.errorLog("SetNewHighLight is isInner error，非阻挡式不影响。" + targetPath);
                    return false;
                }

                if (cid == 105)
                {
                    if (mTarget.localPosition.x != -60)
                    {
                        mTarget.localPosition = new Vector3(-60, mTarget.localPosition.y, 0);
                    }
                }

                // "MainUI" targets are converted to canvas space through WorldToUIPoint and use
                // the same cid 104, level 935, child "9" sideways case as _SetHeightLight_.
                targetPos = mTarget != null ? mTarget.position : targetPos;
                if (cid == 104 && HGameC.player.hrole.getCurLevelLevel2() == 935 &&
                    !string.IsNullOrEmpty(val) && val.Equals("9"))
                {
                    ShowArrow(WorldToUIPoint(targetPos), false, cid, isAdd);
                }
                else
                {
                    ShowArrow(WorldToUIPoint(targetPos), true, cid, isAdd);
                }
            }
            else if (mTarget != null)
            {
                // Other targets pass their raw world position. cid 189 nudges the arrow 0.2 to the
                // right, and cid 190 raises it 0.5 and turns it sideways. cid 217 and 198 are also
                // sideways, and every other cid gets an up arrow.
                targetPos = mTarget != null ? mTarget.position : targetPos;
                if (cid == 189)
                {
                    targetPos = targetPos + Vector3.right * 0.2f;
                    ShowArrow(targetPos, true, cid, isAdd);
                }
                else if (cid == 190)
                {
                    targetPos = targetPos + Vector3.up * 0.5f;
                    ShowArrow(targetPos, false, cid, isAdd);
                }
                else if (cid == 217)
                {
                    ShowArrow(targetPos, false, cid, isAdd);
                }
                else if (cid == 198)
                {
                    ShowArrow(targetPos, false, cid, isAdd);
                }
                else
                {
                    ShowArrow(targetPos, true, cid, isAdd);
                }
            }

            return true;
        }

        #endregion

        #region 引导需要写死的内容

        public override void func_ShowSpareCardTip()
        {
            HGameC.card.GetCardSceneBase()?.ShowSpareCardTip();
        }

        public override void func_HideSpareCardTip()
        {
            HGameC.card.GetCardSceneBase()?.HieSpareCardTip();
        }

        public override void func_ShowCardTips(int id)
        {
            // Each card-tip bridge does nothing when there is no card scene or no card with the
            // given id.
            CardBaseNode card = HGameC.card.GetCardSceneBase()?.getCardNode(id);
            card?.showTooltip();
        }

        public override void func_HideCardTips(int id)
        {
            CardBaseNode card = HGameC.card.GetCardSceneBase()?.getCardNode(id);
            card?.hideTooltip();
        }

        public override void func_ShowOutlineEffect()
        {
            HGameUI.gameInner.bottomLogic.SetNoCardEffect(true);
        }

        public override void func_HideOutlineEffect()
        {
            HGameUI.gameInner.bottomLogic.SetNoCardEffect(false);
        }

        /// <summary>
        /// Moves the camera to the room's centre. An unknown room id does nothing.
        /// </summary>
        public override void func_FocusRoom(int id)
        {
            RoomEntity roomEntity = Singleton<BuildNewControl>.Instance.GetRoomEntityById(id);
            if (roomEntity != null)
            {
                Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(roomEntity.CenterTran.position);
            }
        }

        public override void func_ShowBuySkinEff(int index)
        {
            if (HGameUI.buySkin.isShow)
            {
                HGameUI.buySkin.RefreshTutorialGuideEff(index);
            }
        }

        /// <summary>
        /// Empty text does nothing. Otherwise the item text is shown in the shared dialog bubble,
        /// loading the prefab on first use.
        /// </summary>
        public void ShowItemInfo(string explain)
        {
            if (string.IsNullOrEmpty(explain))
            {
                return;
            }

            if (dialogObj == null)
            {
                LoadDialog(() => { ShowItemDialog(explain); });
            }
            else
            {
                ShowItemDialog(explain);
            }
        }

        /// <summary>
        /// Uses fixed styling (scale 1.3, 407×500 text box, font 30, centred) with no character. It
        /// puts up a transparent full-screen mask whose tap hides both the mask and the dialog.
        /// That listener is bound through a 1 ms timeout rather than directly.
        /// </summary>
        private void ShowItemDialog(string explain)
        {
            if (string.IsNullOrEmpty(explain))
            {
                return;
            }

            manAnimObj.gameObject.SetActive(false);

            dialogTalkRect.localScale = new Vector3(1.3f, 1.3f, 1);
            dialogText.rectTransform.sizeDelta = new Vector2(407, 500);

            dialogText.fontSize = 30;
            dialogText.alignment = (TextAnchor)TextAnchor.MiddleCenter;
            dialogText.text = BaseC.logic.replaceText(20, explain);

            TimeDriver.instance.callLater(() =>
            {
                ResizeDialogBorder(dialogText, dialogTalkRect);
            });

            if (!dialogObj.gameObject.activeSelf)
            {
                dialogObj.gameObject.SetActive(true);

                dialogTalkObj.alpha = 0;
                dialogTalkObj.gameObject.SetActive(true);
                // As in PlayDialogTips, a first show waits 100 ms before positioning, but here the
                // bubble fades to 1 with a 0.5 s tween. An already visible bubble is only
                // recentred, after 80 ms.
                TimeDriver.instance.setTimeOut(() =>
                {
                    dialogTalkObj.transform.localPosition = Vector3.zero;
                    dialogTalkObj.DOFade(1, 0.5f);
                }, 100);
            }
            else
            {
                TimeDriver.instance.setTimeOut(() =>
                {
                    dialogTalkObj.transform.localPosition = Vector3.zero;
                }, 80);
            }

            var btnMask = clickMask.GetComponent<Button>();
            clickMask.gameObject.SetActive(true);
            clickMask.color = new Color(0, 0, 0, 0);
            if (btnMask)
            {
                btnMask.onClick.RemoveAllListeners();
                TimeDriver.instance.setTimeOut(() =>
                {
                    btnMask.onClick.AddListener(() =>
                    {
                        clickMask.gameObject.SetActive(false);
                        func_HideNewDialog();
                    });
                }, 1);
            }
        }

        /// <summary>
        /// Makes sure the object has a Button whose graphic receives raycasts, then attaches a
        /// click that shows the item's explanation text.
        /// </summary>
        public void AddItemDialogClick(GameObject obj, GItemConfig item)
        {
            var button = EngineCore.GameObjectUtil.GetOrAddComponent<Button>(obj);
            button.targetGraphic.raycastTarget = true;
            UIButton btnClick = new UIButton();
            btnClick.init(obj);
            btnClick.click = () => { ShowItemInfo(item.explain); };
        }

        #endregion

        /// <summary>
        /// Records the step key, reports the tutorial start to the log service and writes a player
        /// log line.
        /// </summary>
        public override void func_SetDot(string dot)
        {
            SetDotGuide(dot);
            GamePlusLog.Instance.LogTutorialStart(dot);
            HGameC.player.log(9, "TutorGuide=====> SetDot " + dot);
        }

        /// <summary>
        /// Clears the step key and stops any character voice that is still playing.
        /// </summary>
        public override void func_CloseDot(string dot)
        {
            SetCloseDotGuide(dot);
            GMainC.audio.StopCharacterVoice();
            HGameC.player.log(9, "TutorGuide=====> CloseDot " + dot);
        }

        public override void func_CloseAllUI()
        {
            HGameC.ui.HideAllUIExpect();
        }

        /// <summary>
        /// Queued as a scene switch action. It runs the building task action with this id; the
        /// second delegate reports whether that action is no longer in progress.
        /// </summary>
        public override void func_PlayAction(int id)
        {
            HGameC.player.hscene.addSwitchAction(() =>
            {
                Singleton<BuildingTaskActionController>.Instance.Excute(id);
            }, () => !Singleton<BuildingTaskActionController>.Instance.isInTaskActionID(id), false);
        }

        public override void func_CloseGameOut()
        {
            HGameUI.gameOuter.HideAllUI();
            HGameUI.gameOuter.SetWaitStage(true);
        }

        public override int func_GetLevel()
        {
            return HGameC.player.hrole.getNormalLeveLevel();
        }

        public override int func_GetlastScence()
        {
            return HGameC.scene.GetLastScene();
        }

        /// <summary>
        /// Marks the level's tutorial as StageCom, after which IsNowTutorLevel returns false for
        /// that level. Assumes the level has a tutorial config.
        /// </summary>
        public override void func_SetPlayState(int level)
        {
            HGameC.player.hguide.setLevelComStage(GTutorialLevelConfig.getG(level).tutorId,
                (int)LevelComStage.StageCom);
        }

        public override void func_IsCardSceneClick(bool isclick)
        {
            HGameC.card.GetCardSceneBase().setOperateAble(isclick);
        }

        public override void func_SetNextFogMove(int id)
        {
            HGameC.player.dispatch(460, id);
        }

        public override void func_StopBomb()
        {
            HGameC.player.dispatch(445, null);
        }

        public override void func_ContinueBomb()
        {
            HGameC.player.dispatch(439, null);
        }

        public override bool func_IsCompleteMainTask(int id)
        {
            return HGameC.player.building.getGPartData().completeSets.contains(id);
        }

        public override bool func_IsCurrentMainTask(int id)
        {
            return HGameC.player.building.getGPartData().acceptTasks.contains(id);
        }

        public override void func_StopBuildingMove()
        {
            Singleton<BuildingInputSystem>.Instance.ForbidSwipe(true);
        }

        public override void func_ContinueBuildingMove()
        {
            Singleton<BuildingInputSystem>.Instance.ForbidSwipe(false);
        }

        public override void func_GameOutUIOut()
        {
            HGameUI.gameOuter.HideAllUI();
        }

        public override void func_SetTutorIdCompelet(int id)
        {
            // Same completion mark, but keyed directly by tutorial id rather than by level.
            HGameC.player.hguide.setLevelComStage(id, (int)LevelComStage.StageCom);
        }

        public override void func_CloseDialogUI()
        {
            if (HGameUI.novice.isShow)
            {
                HGameUI.novice.Close();
            }
        }

        public override void func_SetGuideMode(bool enable)
        {
            HGameC.player.hscene.setGuideModel(enable);
        }

        public override void func_ContinueGiftNode(int id)
        {
            HGameC.player.dispatch(459, id);
        }

        public override void func_PauseGiftNode(int id)
        {
            HGameC.player.dispatch(458, id);
        }

        public override long func_GetCurrencyNum(int type)
        {
            return HGameC.player.role.getCurrency(type);
        }

        public override void func_SetLevelGuiding(bool value)
        {
            HGameUI.gameInner.setLevelGuiding(value);
        }

        public override bool func_HasBuildingItem(int buildingItemID)
        {
            return HGameC.player.building.getGPartData().unlockItemSets.contains(buildingItemID);
        }

        /// <summary>
        /// Compares a saved integer with the expected value. The setter below saves through the
        /// offline variant.
        /// </summary>
        public override bool func_GetSaveKeepIntInt(int key, int value)
        {
            return HGameC.player.system.getKeepInt(key) == value;
        }

        public override void func_SetSaveKeepIntInt(int key, int value)
        {
            HGameC.player.hsystem.saveKeepIntOffLine(key, value);
        }

        /// <summary>
        /// False while the branch task function is closed. Otherwise the branch task must be
        /// accepted and sit at exactly the given index.
        /// </summary>
        public override bool func_IsBranchLevel(int id, int index)
        {
            if (HGameC.player.hfunc.isFunctionOpen((int)FunctionType.BRANCH_TASK) == false)
            {
                return false;
            }

            var branchAcceptTask = HGameC.player.building.getGPartData().branchAcceptTasks;
            return branchAcceptTask.contains(id) && branchAcceptTask.get(id) == index;
        }

        public override bool func_IsMainLevel()
        {
            return HGameC.player.hrole.isLevelType(1);
        }

        public override bool func_HasSceneSwitchAction()
        {
            return HGameC.player.hscene.hasSwitchAction();
        }

        public override bool func_HasBranchCoin()
        {
            return HGameC.player.building.hasBranchCoin();
        }

        public override void func_ChangeMouseInitStep(int id, int initStep)
        {
            HGameC.player.dispatch(510, new DIntData { key = id, value = initStep });
        }

        public override void func_ChangeCrimpSuit(int id, int suit)
        {
            HGameC.player.dispatch(511, new DIntData { key = id, value = suit });
        }

        public override int func_GetShowUINum()
        {
            return HGameC.ui.getShowUINum();
        }

        public override void func_ForbidInput(bool isForbid)
        {
            Singleton<BuildingInputSystem>.Instance.ForbidInput(isForbid);
        }

        public override bool func_IsBranchCoinCoolDown()
        {
            return HGameC.player.building.isBranchCoinCoolDown();
        }

        public override void func_ChangeSpiderPos(int id)
        {
            if (HGameC.card.GetCardSceneBase() != null)
            {
                HGameC.card.GetCardSceneBase().changeSpiderPos(id);
            }
        }

        public override bool func_CanEnterMainLevel()
        {
            return HGameC.player.hrole.canEnterMainLevel();
        }

        public override bool func_IsMainHall()
        {
            return HGameC.player.hscene.isMainHall();
        }

        /// <summary>
        /// Highlights the first spare card through cid 105, using its id as the child name. An id
        /// of 0 means there is no spare card, and nothing is highlighted.
        /// </summary>
        public override void func_MagicSpareCardsGuide()
        {
            int firstSpareCardId = HGameC.card.GetCardSceneBase().GetFirstSpareCardId();
            if (firstSpareCardId != 0)
            {
                func_SetNewHighLight(105, firstSpareCardId.ToString(), false);
            }
        }

        public override void func_ShowLTECoolDown()
        {
            Singleton<LteFbControl>.Instance.ShowCoolDown();
        }

        public override int func_GetProsperityLevel()
        {
            return HGameC.player.building.getHPartData().curProsperityLv;
        }

        public override int func_GetNextProsperityLevel()
        {
            // Simply current prosperity level + 1; no upper limit is checked here.
            return HGameC.player.building.getHPartData().curProsperityLv + 1;
        }

        public override void func_ShowLteFbMask()
        {
            Singleton<LteFbControl>.Instance.ShowFbMask();
        }

        public override void func_ShowLteFbCoolDown()
        {
            Singleton<LteFbControl>.Instance.ShowFbCoolDown();
        }

        public override void func_ShowLteFbMask2()
        {
            Singleton<LteFbControl>.Instance.ShowFbMask2();
        }

        public override bool func_HasFunctionBuilding()
        {
            return HGameC.player.functionBuildingLevelUP.OwnBuilding();
        }

        public override void func_ChangeMainLevelBet(int bet)
        {
            if (HGameUI.enterLevel.isShow)
            {
                HGameUI.enterLevel.ChangeBet(bet);
            }
        }

        public override void func_ShowLTEMask(int id)
        {
            Singleton<LteFbControl>.Instance.ShowMask(id);
        }

        public override void func_ShowLTEMask2(int id)
        {
            Singleton<LteFbControl>.Instance.ShowMask2(id);
        }

        public override void func_SetBeatBossCriticalGuide(bool isOpen)
        {
        }

        public override void func_MoveToDecorateItem()
        {
            Singleton<DecorateControl>.Instance.moveCameraToCurItem(5);
        }

        public override void func_DecorateGuideLog(int step)
        {
            Singleton<DecorateControl>.Instance.TutorialStepLog(step);
        }

        //装修界面，移动到装修点
        public override void func_MoveToDecorateArea()
        {
            Singleton<DecorateControl>.Instance.MoveToDecorateArea();
        }

        public override void func_GuideComplete(int value)
        {
            HGameC.player.dispatch(674, value);
        }

        public override int func_GetSaveKeepInt(int key)
        {
            return HGameC.player.system.getKeepInt(key);
        }

        /// 高亮显示可以消除的卡片，指示状态
        public override void func_ShowArrowEliminateCard()
        {
            if (HGameC.card.GetCardSceneBase() != null)
            {
                HGameC.card.GetCardSceneBase().ShowArrowEliminateCard();
            }
        }

        /// <summary>
        /// 隐藏高亮显示可以消除的卡片，指示状态
        /// </summary>
        public override void func_HideArrowEliminateCard()
        {
            if (HGameC.card.GetCardSceneBase() != null)
            {
                HGameC.card.GetCardSceneBase().HideArrowEliminateCard();
            }
        }
        ///  判断新手设置是否显示
        public override bool func_CanOpenSettingGuide(int id)
        {
            // A positive value under saved key 626031 blocks the guide. Otherwise the given task
            // must be complete and the account must have been created before the global
            // setting-guide open time.
            if (HGameC.player.hsystem.getKeepInt(626031) > 0)
            {
                return false;
            }

            var isComId = HGameC.player.building.getGPartData().completeSets.contains(id);
            var createDate = HGameC.player.hsystem.getHPartData().createDate;
            var isInOpenTime = GGlobal.settingGuideOpenTime > createDate.getTimeMillis(); //创建日期小于设置日期

            return isComId && isInOpenTime;
        }

        public override void func_GuideStart(int value)
        {
            HGameC.player.dispatch(673, value);
        }

        public override void func_ShowEnterLevelLockUI(int index)
        {
            HGameUI.enterLevel.TutorShowLockUI(index);
        }

        public override void func_SetEnterMainLevelFree()
        {
            HGameUI.enterLevel.SetEnterMainLevelFree();
        }

        public override bool func_HasJewelMergeCanMergeTrigger()
        {
            return HGameUI.jewelMerge.CheckCanMerge();
        }

        public override void func_JewelMergeShowCanMerge()
        {
            HGameUI.jewelMerge.ShowCanMerge();
        }

        public override void func_JewelMergeTutorialLog(int step)
        {
            HGameC.player.jewelMerge.LogTutorial(step);
        }

        public override void func_DreamFloristTutorialLog(int step)
        {
            HGameC.player.dreamFlorist.Log_dinnermerge_newbee(step);
            HGameUI.dreamFloristOrder.Log_dinnermerge_newbee(step);
        }

        public override void func_DreamFloristTutorialOrder(int state)
        {
            HGameUI.dreamFloristOrder.DreamFloristOrderGuide(state);
        }

        public override bool func_HasDinnerPartyMergeCanMergeTrigger()
        {
            return HGameUI.dinnerPartyMerge.CheckCanMerge();
        }

        public override void func_DinnerPartyMergeShowCanMerge()
        {
            HGameUI.dinnerPartyMerge.ShowCanMerge();
        }

        //新三消玩法引导log
        public override void func_ThreeClearTutorialLog(int step, int functionId)
        {
            HGameC.player.threeClear.Log_sheep_newbee(step, functionId);
        }

        public override void func_BingoShowSpinResult()
        {
            HGameUI.bingo.BingoShowSpinResult();
        }

        public override void func_BingoShowGoldNum()
        {
            HGameUI.bingo.BingoShowGoldNum();
        }

        public override void func_BingoShowStarNum()
        {
            HGameUI.bingo.BingoShowStarNum();
        }

        public override void func_BingoTutorialLog(int step)
        {
            HGameUI.bingo.LogTutorial(step);
        }

        /// <summary>
        /// 根据id打开对应的界面
        /// </summary>
        public override void func_OpenUI(int id)
        {
            // Ignores ids that the UI registry cannot resolve; otherwise the window is opened
            // through the window manager.
            var ui = GameC.ui.getUIByID(id);
            if (ui != null)
            {
                WinManager.Instance.OpenWin(ui);
            }
        }

        public override void CloseAll()
        {
            WinManager.Instance.CloseAll();
        }

        /// <summary>
        /// 是否执行当前入口引导
        /// </summary>
        /// <returns></returns>
        public override bool func_IsExecuteEntryGuide()
        {
            // The entry guide runs only when the new-hand setting is on, the nightmare ad campaign
            // is not at its first trigger, and no sub-game is at its first step.
            bool isInNightmareAd = NightmareAdCampaignUtil.Instance.CheckIsFirstTriggerStatus();
            bool isInSubGame = HGameC.player.subGame.CheckHasSubGame() && HGameC.player.subGame.CheckIsSubGameFirstStep(); //是否是子游戏入口第一个步骤
         
            return  isInNightmareAd == false && isInSubGame == false && BaseSetting.needNewHand == true;    
        }

        //新玩法预览引导log
        public override void func_DreamFloristBPTutorialLog(int step)
        {
            HGameC.player.dreamFlorist.Log_dinnermergeBP_newbee(step);
        }

        #region 掘地寻宝

        /// <summary>
        /// 掘地寻宝引导挖道具
        /// </summary>
        /// <param name="bottleId"></param>
        public override void func_GuideBottle(int bottleId)
        {
        }

        public override void func_ShowExcavateItem(int itemType)
        {
            // Only acts while the maze UI is shown.
            if (HGameUI.excavateMaze.isShow)
            {
                HGameUI.excavateMaze.ShowExcavateItem(itemType);
            }
        }

        #endregion

        /// <summary>
        /// 掷骰子引导学习log
        /// </summary>
        /// <param name="step"></param>
        public override void func_DicePKTutorialLog(int step)
        {
        }

        #region BattlePass权限引导相关

        public override bool func_CheckBattlePassIsNew()
        {
            // Asks the battle pass manager which function the current tutorial is for, then
            // whether that function is still new.
            int functionId = Singleton<BattlePassManager>.Instance.GetCurTutorialFunctionId();
            return Singleton<BattlePassManager>.Instance.CheckIsNew(functionId);
        }

        #endregion

        public override void func_ShowNewPlayerLog(string paramsLog)
        {
            SdkMnager.thinkData.LogNewPlayer(paramsLog);
        }

        public override void func_ShowNewTownMask(int roomId)
        {
            Singleton<NewTownControl>.Instance.ShowMask(roomId);
        }

        public override void func_ShowNewTownReward3StageMask()
        {
            Singleton<NewTownControl>.Instance.ShowReward3StageMask();
        }
        
        public override void func_ForestAdventureActivationSpine(bool activation, int saveKey)
        {
            // Dispatches player event 774 with the activation flag. The saveKey argument is not
            // used here.
            HGameC.player.dispatch(774, activation);
        }

        public override void func_ForestAdventureTutorialLog(int step)
        {
            HGameC.player.forestAdventure.choose_new(step);
        }

        public override void func_BlockSetGuideHandActive(bool active)
        {
            HGameC.player.dispatch(790, active);
        }
      
        public override void func_OlympicReward()
        {
        }

        public override void func_OlympicHeightReward()
        {
        }

        public override void func_OlympicHeightModel()
        {
        }
      

        #endregion
    }
}
