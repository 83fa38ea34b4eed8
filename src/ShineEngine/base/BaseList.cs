namespace ShineEngine
{
	/// <summary>
	/// 列表基类
	/// </summary>
	public abstract class BaseList<T>
	{
		/// <summary>
		/// 元素个数
		/// </summary>
		public abstract int size();

		/// <summary>
		/// 元素个数
		/// </summary>
		public abstract int length();

		/// <summary>
		/// 是否为空
		/// </summary>
		public abstract bool isEmpty();

		/// <summary>
		/// 清空
		/// </summary>
		public abstract void clear();

		/// <summary>
		/// 确保能放下capacity个元素
		/// </summary>
		public abstract void ensureCapacity(int capacity);

		/// <summary>
		/// 取元素
		/// </summary>
		public abstract T get(int index);
	}
}
