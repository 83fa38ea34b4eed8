/*
 * Client-side kite activity part that keeps one level counter for activity 10. Each cleared
 * main-line map level adds one, a failure resets it to 0, and an activity reset or close also sets
 * it to 0. The counter is held between 0 and the number of kite config entries.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
///  风筝活动 玩家身上数据
/// </summary>
public class KitePart: PlayerBasePart
{
    public HPlayer hme;
    private KitePartData _d;

    public override void setMe(Player player)
    {
        base.setMe(player);
        hme=(HPlayer)player;
    }
    
    public override void setData(BaseData data)
    {
        base.setData(data);
        _d=(KitePartData)data;
    }

    public KitePartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new KitePartData();
    }
    
    #region function

    public override void init()
    {
    }

    public override void dispose()
    {
    }

    public override void afterReadData()
    {
    }
    
    public override void construct()
    {
    }

    protected override void beforeMakeData()
    {
    }

    public override void onFunctionOpen(int id)
    {
    }

    public override void onFunctionClose(int id)
    {
    }
    #endregion
    
    public override void onDaily()
    {
        base.onDaily();
    }

    //活动重置，级别归零
    public override void onActivityReset(int id,bool atTime)
    {
        base.onActivityReset(id,atTime);
        // Only activity 10 affects the kite level.
        if (id != 10)
        {
            return;
        }

        _d.level = 0;
    }

    //活动关闭，级别归零
    public override void onActivityClose(int id,bool atTime)
    {
        base.onActivityClose(id,atTime);
        if (id != 10)
        {
            return;
        }

        _d.level = 0;
    }

    //活动开启
    public override void onActivityOpen(int id,bool atTime)
    {
        base.onActivityOpen(id,atTime);
    }
    
    /// <summary>
    /// Does nothing when activity 10 cannot be joined, the role is below its open level, or the
    /// real map level's useType is not 1. For example, at level 4 a pass gives 5 and a fail gives
    /// 0. With 5 kite configs, a pass at level 5 stays at 5.
    /// </summary>
    public void changeLevel(int level,bool pass)
    {
        if(!hme.hactivity.checkCanJoinActivity(10, false))
            return;

        if (hme.hrole.getHPartData().levelLevel < GActivityConfig.getG(10).openLevel)
        {
            return;
        }
        int levelActually = hme.hrole.getRealMapLevelLevel(level);
        int levelType = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(),levelActually).useType;
        if (levelType != 1)
        {
            Debug.LogWarning("风筝活动关卡不是主线关卡，不计");
            return;
        }

        var currKiteLevel = _d.level;
        if (!pass)
        {
            //失败-重新开始
            currKiteLevel = 0;
        }
        else
        {
            currKiteLevel++;
        }
        if (currKiteLevel < 0)
        {
            currKiteLevel = 0;
        }else if (currKiteLevel > GActivityKiteConfig.getGDic().length())
        {
            currKiteLevel = GActivityKiteConfig.getGDic().length();
        }

        _d.level = currKiteLevel;
        Debug.LogWarning("风筝活动 当前级别： " + _d.level);
    }

    public void SetStep(int step)
    {
        // Writes the level directly, with no clamping and no activity checks.
        _d.level = step;
    }
}
