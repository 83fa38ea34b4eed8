using System;

namespace ShineEngine
{
	/// <summary>
	/// 泛型UI容器(按创建方法生成子元素)
	/// </summary>
	public class UIGenericityContainer<T>:UIObject where T:UIObject,new()
	{
		/// <summary>
		/// 子元素创建方法
		/// </summary>
		private Func<UIObject> _createFunc;

		public UIGenericityContainer()
		{
			_type=UIObjectType.Container;
		}

		/// <summary>
		/// 设置子元素创建方法(须返回T;不设时为new T())
		/// </summary>
		public void setCreateFunc(Func<UIObject> func)
		{
			_createFunc=func;
		}

		/// <summary>
		/// 创建一个子元素
		/// </summary>
		protected T createOne()
		{
			if(_createFunc!=null)
				return (T)_createFunc();

			return new T();
		}
	}
}
