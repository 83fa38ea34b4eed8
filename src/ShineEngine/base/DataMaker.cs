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

		/// <summary>
		/// 通过数据ID创建数据(不在本构造器范围内返回null)
		/// </summary>
		public BaseData getDataByID(int dataID)
		{
			if(list==null)
				return null;

			int index=dataID-offSet;

			if(index<0 || index>=list.Length)
				return null;

			Func<BaseData> func=list[index];

			if(func==null)
				return null;

			return func();
		}
	}
}
