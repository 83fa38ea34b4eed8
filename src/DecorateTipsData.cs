/*
 * Bubble for a locked decorate area. It shows the prosperity level required and, when pressed,
 * asks to unlock the area. A successful unlock records the area in _unlockId, and PlayHideSpine
 * later plays the unlock animation only for that recorded area before reporting that it is done.
 */
using System;
using ShineEngine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class DecorateTipsData: SceneTipsData
{
    private int _areaId = -1;
    /// <summary>
    /// The area unlocked by the last successful press; -1 when there is none.
    /// </summary>
    private int _unlockId = -1;
    private Text _prosperityText;
    private int _level;
    private SkeletonGraphic _spine;
    private GameObject _img;

    protected override void Init()
    {
        base.Init();
        var btn = new UIButton();
        btn.init(transform.gameObject);
        btn.click = OnClickItem;

        _prosperityText = transform.Find("bg/img/Text_num").GetComponent<Text>();
        _img = transform.Find("bg/img").gameObject;
        _spine = transform.Find("bg/spine").GetComponent<SkeletonGraphic>();
    }

    public void ShowTip(int areaId)
    {
        _areaId = areaId;
        _unlockId = -1;
        var decorateAreaConfig = GDecorateAreaConfig.getG(areaId);
        // unlockCondition[1] is the number shown as the required level. If the condition has one
        // element or fewer, _level keeps its previous value.
        if (decorateAreaConfig.unlockCondition.Length > 1 && transform != null)
        {
            _level = decorateAreaConfig.unlockCondition[1];
            _prosperityText.text = _level.ToString();
        }

        _img.gameObject.SetActive(true);
        _spine.gameObject.SetActive(false);
    }

    void OnClickItem()
    {
        // Presses are ignored while a building task action is running.
        if (Singleton<BuildingTaskActionController>.Instance.isInTaskAction)
        {
            return;
        }
        
        HGameC.player.decorate.UnlockArea(_areaId,(result) =>
        {
            if (result)
            {
                GameC.guide.triggerEvent(1195);
                _unlockId = _areaId;
                Singleton<DecorateControl>.Instance.refreshArea();
            }
            else
            {
                // On failure, shows a tip formatted with the required level and clears any
                // recorded unlock.
                HGameUI.getTips().showText(string.Format(GTextEnum.Decorate_unlcok_area, _level), Vector3.zero);
                _unlockId = -1;
            }
        });
    }

    public void PlayHideSpine(int id, Action cb = null)
    {
        // Only the recorded area plays the "decorate" animation, once, on track 0; the callback
        // and the reset wait for its Complete event. Any other id calls back at once.
        if (_unlockId != -1 && _unlockId == id)
        {
            _img.gameObject.SetActive(false);
            if (_spine != null)
            {
                _spine.gameObject.SetActive(true);
                _spine.AnimationState.SetAnimation(0, "decorate", false).Complete += (entry) =>
                {
                    _unlockId = -1;
                    cb?.Invoke();
                };
            }
            else
            {
                cb?.Invoke();
            }
        }
        else
        {
            cb?.Invoke();
        }
    }
}
