/// <summary>
/// 牌节点的类型(按int使用, 关卡物品表的参数)
/// </summary>
public enum CardNodeType
{
	/// <summary>
	/// 镜像buff牌
	/// </summary>
	CardMirrorCardBuffNode = 1,
}
