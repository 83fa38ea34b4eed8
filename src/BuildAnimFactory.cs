//动作策略工厂
public class BuildAnimFactory
{
    /// <summary>
    /// Creates a new strategy on every call and leaves pooling to the caller.
    /// </summary>
    public static IBuildAnim Get(int animType)
    {
        IBuildAnim buildAnim = null;
        // Any code outside the five constants, such as 0 or 6, matches no case. It returns null,
        // which BuildAnimControl treats as having no animation.
        switch (animType)
        {
            //缩放
            case BuildAnimConst.BuildScale:
                buildAnim = new BuildScaleAnimStrategy();
                break;
            //点击触发
            case BuildAnimConst.BuildClick:
                buildAnim = new BuildClickAnimStrategy();
                break;
            //清除垃圾
            case BuildAnimConst.ClearGarbage:
                buildAnim = new ClearGarbageAnimStrategy();
                break;
            //播放动作
            case BuildAnimConst.PlaySpine:
                buildAnim = new BuildSpineAnimStrategy();
                break;
            //建筑物品展览
            case BuildAnimConst.BuildItemExhibition:
                buildAnim = new BuildItemExhibitionAnimStrategy();
                break;
        }
        return buildAnim;
    }
}
