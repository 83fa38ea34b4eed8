/// <summary>
/// 图集页的矩形排布器(图集管理插件所需的类; 代码里只有图集页持有它的引用, 没有调用它的成员)
/// </summary>
public class RectanglePacker
{
}
