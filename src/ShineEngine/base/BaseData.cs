using System;

namespace ShineEngine
{
	/// <summary>
	/// 数据基类
	/// 生成的数据类覆写to*方法,外部只调用这里的公开包装方法(readBytesFull,writeBytesFull,copy,shadowCopy,clone,dataEquals,toDataString,release...)
	/// </summary>
	public class BaseData
	{
		/// <summary>
		/// 数据类型ID(子类构造时赋值,-1为未设置)
		/// </summary>
		public int _dataID=-1;

		public BaseData()
		{

		}

		/// <summary>
		/// 获取数据类型ID
		/// </summary>
		public int getDataID()
		{
			return _dataID;
		}

		/// <summary>
		/// 获取数据类名
		/// </summary>
		public virtual string getDataClassName()
		{
			return GetType().Name;
		}

		/// <summary>
		/// 读取字节流(完整版,带对象边界,可跳过新增字段)
		/// </summary>
		public void readBytesFull(BytesReadStream stream)
		{
			toReadBytesFull(stream);
			afterRead();
		}

		/// <summary>
		/// 写入字节流(完整版)
		/// </summary>
		public void writeBytesFull(BytesWriteStream stream)
		{
			toWriteBytesFull(stream);
		}

		/// <summary>
		/// 读取字节流(简版)
		/// </summary>
		public void readBytesSimple(BytesReadStream stream)
		{
			toReadBytesSimple(stream);
			afterRead();
		}

		/// <summary>
		/// 写入字节流(简版)
		/// </summary>
		public void writeBytesSimple(BytesWriteStream stream)
		{
			toWriteBytesSimple(stream);
		}

		/// <summary>
		/// 实际读取字节流(完整版)
		/// </summary>
		protected virtual void toReadBytesFull(BytesReadStream stream)
		{

		}

		/// <summary>
		/// 实际写入字节流(完整版)
		/// </summary>
		protected virtual void toWriteBytesFull(BytesWriteStream stream)
		{

		}

		/// <summary>
		/// 实际读取字节流(简版)
		/// </summary>
		protected virtual void toReadBytesSimple(BytesReadStream stream)
		{

		}

		/// <summary>
		/// 实际写入字节流(简版)
		/// </summary>
		protected virtual void toWriteBytesSimple(BytesWriteStream stream)
		{

		}

		/// <summary>
		/// 读完(或复制完)后调用
		/// </summary>
		protected virtual void afterRead()
		{

		}

		/// <summary>
		/// 复制(深拷贝)
		/// </summary>
		public void copy(BaseData data)
		{
			if(data==null)
				return;

			toCopy(data);
		}

		/// <summary>
		/// 复制(潜拷贝)
		/// </summary>
		public void shadowCopy(BaseData data)
		{
			if(data==null)
				return;

			toShadowCopy(data);
		}

		/// <summary>
		/// 实际复制(深拷贝)
		/// </summary>
		protected virtual void toCopy(BaseData data)
		{

		}

		/// <summary>
		/// 实际复制(潜拷贝)
		/// </summary>
		protected virtual void toShadowCopy(BaseData data)
		{

		}

		/// <summary>
		/// 克隆(同类型的新对象,深拷贝)
		/// </summary>
		public BaseData clone()
		{
			BaseData re=(BaseData)Activator.CreateInstance(GetType());
			re._dataID=_dataID;
			re.copy(this);
			return re;
		}

		/// <summary>
		/// 数据是否相等(同类型且各字段相等)
		/// </summary>
		public bool dataEquals(BaseData data)
		{
			if(data==null)
				return false;

			if(data==this)
				return true;

			if(data.GetType()!=GetType())
				return false;

			return toDataEquals(data);
		}

		/// <summary>
		/// 实际比较数据
		/// </summary>
		protected virtual bool toDataEquals(BaseData data)
		{
			return true;
		}

		/// <summary>
		/// 转文本(调试用)
		/// </summary>
		public string toDataString()
		{
			DataWriter writer=new DataWriter();
			writeDataString(writer);
			return writer.releaseStr();
		}

		/// <summary>
		/// 写入文本(类名,换行,大括号包住各字段)
		/// </summary>
		public void writeDataString(DataWriter writer)
		{
			writer.sb.Append(getDataClassName());
			writer.writeEnter();
			writer.writeLeftBrace();
			toWriteDataString(writer);
			writer.writeRightBrace();
		}

		/// <summary>
		/// 实际写入文本
		/// </summary>
		protected virtual void toWriteDataString(DataWriter writer)
		{

		}

		/// <summary>
		/// 初始化初值(集合字段建出空集合)
		/// </summary>
		public virtual void initDefault()
		{

		}

		/// <summary>
		/// 回收(清空字段,pool不为空时放回池中)
		/// </summary>
		public void release(DataPool pool)
		{
			toRelease(pool);

			if(pool!=null)
			{
				pool.back(this);
			}
		}

		/// <summary>
		/// 实际回收
		/// </summary>
		protected virtual void toRelease(DataPool pool)
		{

		}

		/// <summary>
		/// 对象字段为空的错误
		/// </summary>
		protected void nullObjError(string fieldName)
		{
			Ctrl.throwError("数据字段为空:",getDataClassName(),".",fieldName);
		}
	}
}
