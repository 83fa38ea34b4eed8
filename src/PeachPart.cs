/*
 * Player part that ties the player to a PeachPartData record. setMe stores the player as HPlayer,
 * setData keeps the typed data for getHPartData, and createPartData supplies a new empty
 * PeachPartData when data must be built. Every lifecycle and function open/close hook is empty.
 */
using ShineEngine;

/// <summary>
/// 桃花部件
/// </summary>
public class PeachPart : PlayerBasePart
{
    /** 角色 */
    public HPlayer hme;
    /** 数据 */
    private PeachPartData _d;



    public override void setMe(Player player)
    {
        base.setMe(player);
        // The cast throws if the player passed in is not an HPlayer.
        hme = (HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        _d = (PeachPartData)data;
    }

    /** 获取数据 */
    public PeachPartData getHPartData()
    {
        return _d;
    }

    /** 创建部件数据(本类需要重写))(只在构造数据用) */
    protected override BaseData createPartData()
    {
        return new PeachPartData();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void init()
    {
    }

    /// <summary>
    /// 析构
    /// </summary>
    public override void dispose()
    {
    }

    /// <summary>
    /// 读取完毕后
    /// </summary>
    public override void afterReadData()
    {
    }

    /// <summary>
    /// 构造
    /// </summary>
    public override void construct()
    {
    }

    /** 构造数据前 */
    protected override void beforeMakeData()
    {

    }

    public override void onFunctionOpen(int id)
    {
    }

    public override void onFunctionClose(int id)
    {

    }
}
