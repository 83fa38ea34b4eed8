/*
 * Scroll container variant that uses an SFoldScrollView component in place of the base scroll
 * view. It can also strip click callbacks from every grid and that grid's children.
 */
namespace ShineEngine
{
	/// <summary>
	/// UI可展开滚动容器
	/// </summary>
	public class UIFoldSScrollView<T>:UISScrollView<T> where T:UIObject,new()
	{
		/// <summary>
		/// 可展开滚动组件
		/// </summary>
		public new SFoldScrollView scrollView
		{
			get {return (SFoldScrollView)_scrollView;}
		}

		protected override SScrollView getScrollViewComponent()
		{
			return getComponent<SFoldScrollView>();
		}

		/// <summary>
		/// 清除各格子上的点击回调
		/// </summary>
		public void clearClickObjects()
		{
			// Calling gridForEach without an index also clears the callbacks on grids created
			// later.
			gridForEach(clearClick);
		}

		private static void clearClick(T grid)
		{
			grid.click=null;
			grid.gridClick=null;

			UIObject[] children=grid.children.getValues();

			for(int i=0,len=grid.children.size();i<len;++i)
			{
				children[i].click=null;
				children[i].gridClick=null;
			}
		}
	}
}
