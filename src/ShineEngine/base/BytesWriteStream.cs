/*
 * Appends into a byte array that grows as needed. _position is the write cursor and _length is the
 * high-water mark; they differ only while endWriteObj briefly rewinds to patch a length. Every
 * write calls grow to ensure room and then advance to move the cursor. getByteArray returns a copy
 * of the first _length bytes.
 */
using System;
using System.Text;

namespace ShineEngine
{
	/// <summary>
	/// 字节写流
	/// 整数,长整数,浮点按大端定长写入;长度(len)按无符号变长写入;字符串为长度加UTF8字节;
	/// 完整版对象以4字节长度开头(startWriteObj/endWriteObj),读取端据此跳过不认识的尾部字段
	/// </summary>
	public class BytesWriteStream
	{
		/// <summary>
		/// 缓冲
		/// </summary>
		private byte[] _buf;
		/// <summary>
		/// 当前位置
		/// </summary>
		private int _position=0;
		/// <summary>
		/// 已写长度
		/// </summary>
		private int _length=0;

		public BytesWriteStream():this(64)
		{

		}

		public BytesWriteStream(int capacity)
		{
			// A non-positive capacity becomes 8, because doubling a zero-length buffer in grow
			// would never reach the needed size.
			_buf=new byte[capacity>0 ? capacity : 8];
		}

		/// <summary>
		/// 获取已写字节(副本)
		/// </summary>
		public byte[] getByteArray()
		{
			byte[] re=new byte[_length];
			Buffer.BlockCopy(_buf,0,re,0,_length);
			return re;
		}

		/// <summary>
		/// 确保还能写入n个字节
		/// </summary>
		private void grow(int n)
		{
			int need=_position+n;

			if(need>_buf.Length)
			{
				// The buffer doubles until it fits. Example: with 64 bytes and the cursor at 62, a
				// 4-byte write needs 66, so the capacity becomes 128.
				int cap=_buf.Length<<1;

				while(cap<need)
				{
					cap<<=1;
				}

				byte[] buf=new byte[cap];
				// Only bytes up to the high-water mark are carried over; nothing beyond it was
				// written.
				Buffer.BlockCopy(_buf,0,buf,0,_length);
				_buf=buf;
			}
		}

		/// <summary>
		/// 写完后推进位置
		/// </summary>
		private void advance(int n)
		{
			_position+=n;

			// When earlier bytes are rewritten, _length is left unchanged.
			if(_position>_length)
				_length=_position;
		}

		/// <summary>
		/// 写字节数组
		/// </summary>
		public void writeByteArr(byte[] bytes,int off,int len)
		{
			grow(len);
			Buffer.BlockCopy(bytes,off,_buf,_position,len);
			advance(len);
		}

		/// <summary>
		/// 写一个布尔
		/// </summary>
		public void writeBoolean(bool value)
		{
			grow(1);
			_buf[_position]=(byte)(value ? 1 : 0);
			advance(1);
		}

		/// <summary>
		/// 写一个字节
		/// </summary>
		public void writeByte(int value)
		{
			grow(1);
			_buf[_position]=(byte)value;
			advance(1);
		}

		/// <summary>
		/// 写一个int(4字节大端)
		/// </summary>
		public void writeInt(int value)
		{
			grow(4);
			int p=_position;
			_buf[p]=(byte)(value>>24);
			_buf[p+1]=(byte)(value>>16);
			_buf[p+2]=(byte)(value>>8);
			_buf[p+3]=(byte)value;
			advance(4);
		}

		/// <summary>
		/// 写一个long(8字节大端)
		/// </summary>
		public void writeLong(long value)
		{
			grow(8);
			int p=_position;

			for(int i=7;i>=0;--i)
			{
				_buf[p+i]=(byte)value;
				value>>=8;
			}

			advance(8);
		}

		/// <summary>
		/// 写一个float
		/// </summary>
		public void writeFloat(float value)
		{
			writeInt(BitConverter.SingleToInt32Bits(value));
		}

		/// <summary>
		/// 写一个double
		/// </summary>
		public void writeDouble(double value)
		{
			writeLong(BitConverter.DoubleToInt64Bits(value));
		}

		/// <summary>
		/// 写长度(非负,变长,每字节7位)
		/// </summary>
		public void writeLen(int value)
		{
			if(value<0)
			{
				Ctrl.throwError("长度不能为负:",value);
				// This is reached only if throwError did not throw; a single 0 byte is then
				// written in place of the negative value.
				value=0;
			}

			uint v=(uint)value;

			// Writes the low 7 bits first with the continuation bit set, matching readLen.
			// Example: 300 becomes 0xAC 0x02.
			while(v>=0x80)
			{
				writeByte((int)(v & 0x7F) | 0x80);
				v>>=7;
			}

			writeByte((int)v);
		}

		/// <summary>
		/// 写字符串(长度+UTF8字节,null按空串写)
		/// </summary>
		public void writeUTF(string str)
		{
			// Null and "" are both written as one 0 byte, so a null string reads back as "".
			if(string.IsNullOrEmpty(str))
			{
				writeLen(0);
				return;
			}

			byte[] bytes=Encoding.UTF8.GetBytes(str);
			writeLen(bytes.Length);
			writeByteArr(bytes,0,bytes.Length);
		}

		/// <summary>
		/// 开始写对象(预留4字节长度,返回预留位置)
		/// </summary>
		public int startWriteObj()
		{
			int pos=_position;
			// Placeholder that endWriteObj overwrites once the body length is known.
			writeInt(0);
			return pos;
		}

		/// <summary>
		/// 结束写对象(把对象体长度写回预留位置)
		/// </summary>
		public void endWriteObj(int pos)
		{
			// The length excludes the 4-byte header. Example: a header at 10 with the cursor now
			// at 22 gives 8.
			int len=_position-pos-4;
			int p=_position;
			// Rewinds to patch the header. Because 10+4 is below _length, writeInt leaves _length
			// as it is, and the cursor is then restored.
			_position=pos;
			writeInt(len);
			_position=p;
		}

		/// <summary>
		/// 写数据(完整版,先写数据ID,不可为空)
		/// </summary>
		public void writeDataFullNotNull(BaseData data)
		{
			// Writes the ID that readDataFullNotNull reads back to choose the class. A null data
			// throws NullReferenceException.
			writeInt(data.getDataID());
			data.writeBytesFull(this);
		}

		/// <summary>
		/// 写数据(简版,先写数据ID,不可为空)
		/// </summary>
		public void writeDataSimpleNotNull(BaseData data)
		{
			writeInt(data.getDataID());
			data.writeBytesSimple(this);
		}
	}
}
