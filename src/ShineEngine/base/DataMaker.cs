using System;

namespace ShineEngine
{
	/// <summary>
	/// 数据构造器(子类在构造函数里设offSet,并在list[数据ID-offSet]放创建方法)
	/// </summary>
	public class DataMaker
	{
		/// <summary>
		/// 数据ID偏移(list[0]对应的数据ID)
		/// </summary>
		protected int offSet;

		/// <summary>
		/// 创建方法组
		/// </summary>
		protected Func<BaseData>[] list;

		/// <summary>
		/// 数据ID偏移
		/// </summary>
		public int getOffSet()
		{
			return offSet;
		}

		/// <summary>
		/// 创建方法组
		/// </summary>
		public Func<BaseData>[] getList()
		{
			return list;
		}
	}
}
