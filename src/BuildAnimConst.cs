/// <summary>
/// Integer type codes for building animations; BuildAnimFactory maps each code to one strategy
/// class.
/// </summary>
public class BuildAnimConst
{
    public const int BuildScale = 1;  //城建动画-缩放
    public const int BuildClick = 2;  //城建动画-点击
    public const int ClearGarbage = 3;  //清除垃圾动画
    public const int PlaySpine = 4;  //播放动画
    public const int BuildItemExhibition = 5;  //播放城建物品展览的动画
}
