namespace ShineEngine
{
	/// <summary>
	/// 字典式UI对象(子控件为字段,Dispose时解除绑定)
	/// </summary>
	public class UIDicObject:UIObject
	{
		/// <summary>
		/// 是否由整体析构(为true时Dispose不处理)
		/// </summary>
		public bool isDisposeAll=false;

		/// <summary>
		/// 析构(解除绑定)
		/// </summary>
		public virtual void Dispose()
		{
			doDispose();
		}
	}
}
