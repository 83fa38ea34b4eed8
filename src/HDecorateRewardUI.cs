/*
 * Shows a decoration reward panel with a theme icon and a prosperity amount taken from the show
 * arguments. Tapping the button hides the animator and flies prosperity icons toward the shared
 * resource column. Touch input is locked during the flight, a resource refresh event is dispatched
 * after the icons land, and then the panel unlocks touch and hides itself. On exit it resumes the
 * decorate NPC dialog and two outer game move states.
 */
using DG.Tweening;
using ShineEngine;
using System;
using TriPeaks.Card;
using UnityEngine;


/// <summary>
/// 装修获得
/// </summary>
public class HDecorateRewardUI : HGameUIBase
{
    private UIModel_decorateRewardUI _model;

    public HPlayer hme = HGameC.player;

    private int typeId;//装修主题
    private int rewardVal;//繁荣值
    protected override ShineEngine.UIModel createModel()
    {
        return _model = new UIModel_decorateRewardUI();
    }

    protected override void init()
    {
        base.init();
        _model.Button.click = Fly;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        // Needs at least two arguments with an int first; otherwise typeId and rewardVal keep
        // whatever values they already had.
        if (_showArgs != null && _showArgs.Length > 1 && _showArgs[0] is int)
        {
            typeId = (int)_showArgs[0];
            rewardVal = (int)_showArgs[1];
        }
        // A typeId of 0 is treated as no reward, so the animator, icon and amount are left
        // unchanged.
        if (typeId != default)
        {
            _model.animator.setActive(true);
            GDecorateTypeConfig typeConfig = GDecorateTypeConfig.getG(typeId);
            _model.image_icon.load(typeConfig.themeIcon);
            _model.decorateCostItem.Text_cost.setString(rewardVal.ToString());
            _model.decorateCostItem.Image_cost.load(GGlobal.prosperityIcon);
        }
    }

    private void Fly()
    {
        _model.animator.setActive(false);
        FlyIcon(_model.decorateCostItem.Image_cost.transform, GGlobal.prosperityIcon);
    }

    /// <summary>
    /// 飞繁荣值
    /// </summary>
    /// <param name="startPos">开始位置</param>
    /// <param name="iconPath">图片路径</param>
    private void FlyIcon(RectTransform startPos, string iconPath)
    {

        Vector3 from = startPos.transform.localPosition;
        Vector3 to = HGameUI.commonColumn.GetProsperityPos();
        // The corner point takes the target's x and the start's y; each icon then shifts it by a
        // random -100..99 on x and -150..149 on y so the curves spread apart.
        Vector3 mid = new Vector3(to.x, from.y);
        // 飞行道具的数量
        int itemCount = 5;
        Vector3 lsv3_scale = new Vector3(0.5f, 0.5f, 1);
        // This lock is released only in the sequence's OnComplete, using the same 30000 argument.
        GUIControl.setTouchEnabled(false, 30000);
        Sequence mySequence = DOTween.Sequence();
        for (int i = 0; i < itemCount; i++)
        {
            GameObject flyItem = new GameObject();
            flyItem.AddComponent<UnityEngine.UI.Image>();
            ImageLoader loader = flyItem.AddComponent<ImageLoader>();
            loader.load(iconPath);
            loader.image.SetNativeSize();
            flyItem.SetActive(false);
            flyItem.transform.SetParent(_model.transform);
            flyItem.transform.localPosition = from;
            flyItem.transform.localScale = lsv3_scale;
            flyItem.SetActive(true);
            Vector3 random = mid + new Vector3(UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(-150, 150), 0);
            Vector3[] movePath = CardUtility.CalculateQuadraticParameter(from, to, random);
            // The five 0.08 s waits stagger the launches over 0.4 s; each 1 s flight is a separate
            // tween, so the last icon lands at about 1.4 s.
            mySequence.AppendInterval(0.08f);
            mySequence.AppendCallback(() =>
            {
                flyItem.transform.DOLocalPath(movePath, 1f, PathType.CatmullRom).SetEase(Ease.InCubic).OnComplete(() =>
                {
                    VibrationControl.play(VibrationType.Short);
                    flyItem.gameObject.SetActive(false);
                    UnityEngine.Object.Destroy(flyItem);
                });
            });
        }
        // The refresh fires at 0.4 + 1.8 = 2.2 s, after all icons have landed, and the panel hides
        // 0.3 s later at 2.5 s.
        mySequence.AppendInterval(1.80f);
        mySequence.AppendCallback(() =>
        {
            hme.dispatch(GameEventType.RefreshUIResource, default);
        });
        mySequence.AppendInterval(0.3f);
        mySequence.OnComplete(() =>
        {
            GUIControl.setTouchEnabled(true, 30000);
            hide();
        });
    }


    protected override void onExit()
    {
        base.onExit();
        HGameUI.decorateNpc.ShowNpcDialog();
        HGameUI.gameOuter.changeMoveState((int)GoChatType.decoreTip);
        HGameUI.gameOuter.changeMoveState((int)GoChatType.canPlayInfo);
    }
}
