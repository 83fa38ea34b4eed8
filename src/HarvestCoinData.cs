/*
 * Turns the tip's root object into a button that claims the harvest-coin reward for the player's
 * current harvest room. It opens the harvest-coin screen only after a successful claim, once the
 * reward display closes. RefreshOffset lets the owner move the tip relative to its anchor.
 */
using Obi;
using ShineEngine;
using UnityEngine;

public class HarvestCoinData : SceneTipsData
{
    BuildItemEntity _buildItemEntity;

    public BuildItemEntity CurBuildItemEntity
    {
        get => _buildItemEntity;
        set => _buildItemEntity = value;
    }

    protected override void Init()
    {
        base.Init();
        var transform = this.transform;
        var btnObj = new UIButton();
        btnObj.init(transform.gameObject);
        btnObj.click = OnClickItem;
    }

    public override void Destory()
    {
        base.Destory();
    }

    public void RefreshOffset(Vector3 offset)
    {
        worldOffsetPosition = offset;
    }

    private void OnClickItem()
    {
        var curRoomId = HGameC.player.personalAdventure.GetHarvestCoinRoomId();
        // The room is read again on each click, so the claim targets whichever room is current at
        // that moment.
        if (HGameC.player.personalAdventure.receiveReward(526, curRoomId))
        {
            // The screen opens from the hide callback, after the reward popup has closed rather
            // than alongside it.
            HGameUI.awesomeItem.addHideOverCall(() => { HGameUI.gameOuter.ShowHarvestCoinFrom(); });
        }
    }
}
