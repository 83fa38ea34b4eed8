/// <summary>
/// Bag ids for item use requests. The default package is the bag's item container, which the func part
/// registers under FuncDataType.Tool.
/// </summary>
public class HKeyIDType
{
	public const int DefaultPackage=FuncDataType.Tool;
}
