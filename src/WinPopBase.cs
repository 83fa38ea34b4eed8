/*
 * Base class for a pop-up step: doExecute runs the overridable execute only when checkCondition
 * allows it, and cancelAction turns that check off for the rest of this object's life.
 */
using Game;


public class WinPopBase
{
    /// <summary>
    /// Subclasses read this flag; several of them then require HGameUI.gameOuter.canPop() before
    /// popping.
    /// </summary>
    public bool countIn = false;

    public int winPopType = 0;
    /// <summary>
    /// 是否取消
    /// </summary>
    protected bool IsCancelAction = false;
    /// <summary>
    /// 检查执行条件
    /// </summary>
    /// <returns></returns>
    public bool checkCondition()
    {
        if (HGameC.scene.WinPopNotExecute == true)
        {
            return false;
        }

        // 如果有气球奖励需要领取，需立即弹出
        if (HGameC.player.airBalloon.HasReward())
        {
            return true;
        }

        //如果还在地图上，不弹出
        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            return false;
        }

        //个人冒险
        if (Singleton<PersonalAdventureControl>.Instance.IsInPersonalAdventure)
        {
            return false;
        }

        // Lte fb
        if (Singleton<LteFbControl>.Instance.IsInLteFb)
        {
            return false;
        }
        // 新城镇
        if (Singleton<NewTownControl>.Instance.IsInNewTown)
        {
            return false;
        }
        // 是否取消
        if (IsCancelAction)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 执行
    /// </summary>
    public void doExecute()
    {
        if (!checkCondition())
        {
            return;
        }
        execute();
    }
    public virtual void execute()
    {
    }
    /// <summary>
    /// 取消
    /// </summary>
    public void cancelAction()
    {
        IsCancelAction = true;
    }
}
