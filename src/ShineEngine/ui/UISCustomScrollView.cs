namespace ShineEngine
{
	/// <summary>
	/// UI自定义滚动容器(滚动与数据同UISScrollView)
	/// </summary>
	public class UISCustomScrollView<T>:UISScrollView<T> where T:UIObject,new()
	{
	}
}
