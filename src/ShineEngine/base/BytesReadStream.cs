/*
 * Reads the layout written by BytesWriteStream from the window [_off,_end) of a byte array, moving
 * _position forward after each read. Each primitive read calls need first, so running past the
 * window throws IndexOutOfRangeException before any byte is taken. Full-format objects are read
 * between startReadObj and endReadObj. The first returns the absolute end of the object body, and
 * the second jumps there, so trailing fields added by a newer writer are skipped. The readData
 * methods read an int ID, create the object through BytesControl, and then let it read its own
 * fields.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace ShineEngine
{
	/// <summary>
	/// 字节读流(与BytesWriteStream的格式对应)
	/// </summary>
	public class BytesReadStream
	{
		/// <summary>
		/// 缓冲
		/// </summary>
		private byte[] _buf;
		/// <summary>
		/// 起始偏移
		/// </summary>
		private int _off;
		/// <summary>
		/// 结束位置(不含)
		/// </summary>
		private int _end;
		/// <summary>
		/// 当前位置
		/// </summary>
		private int _position;

		public BytesReadStream()
		{
			_buf=new byte[0];
		}

		public BytesReadStream(byte[] buf):this(buf,0,buf.Length)
		{

		}

		public BytesReadStream(byte[] buf,int off,int length)
		{
			setBuf(buf,off,length);
		}

		/// <summary>
		/// 设置缓冲
		/// </summary>
		public void setBuf(byte[] buf,int off,int length)
		{
			_buf=buf;
			_off=off;
			// _end and _position are absolute indexes into _buf; getPosition and length subtract
			// _off, so callers see offsets relative to the window.
			_end=off+length;
			_position=off;
		}

		/// <summary>
		/// 当前位置(相对起始)
		/// </summary>
		public int getPosition()
		{
			return _position-_off;
		}

		/// <summary>
		/// 总长度
		/// </summary>
		public int length()
		{
			return _end-_off;
		}

		/// <summary>
		/// 检查剩余字节是否够n个
		/// </summary>
		private void need(int n)
		{
			if(_position+n>_end)
			{
				throw new IndexOutOfRangeException("字节流读取越界,位置:"+getPosition()+",需要:"+n+",长度:"+length());
			}
		}

		/// <summary>
		/// 读一个布尔
		/// </summary>
		public bool readBoolean()
		{
			need(1);
			return _buf[_position++]!=0;
		}

		/// <summary>
		/// 读一个字节
		/// </summary>
		public int readByte()
		{
			need(1);
			// The sbyte cast makes the result signed, so byte 0xFF reads as -1, not 255.
			return (sbyte)_buf[_position++];
		}

		/// <summary>
		/// 读一个int(4字节大端)
		/// </summary>
		public int readInt()
		{
			need(4);
			int p=_position;
			_position+=4;
			// Each byte is widened to int before shifting. Bytes 00 00 01 02 give 258, and a first
			// byte of 0x80 or more gives a negative int.
			return (_buf[p]<<24) | (_buf[p+1]<<16) | (_buf[p+2]<<8) | _buf[p+3];
		}

		/// <summary>
		/// 读一个long(8字节大端)
		/// </summary>
		public long readLong()
		{
			need(8);
			long re=0;

			for(int i=0;i<8;++i)
			{
				// Bytes are taken most significant first, which matches the order writeLong uses.
				re=(re<<8) | _buf[_position++];
			}

			return re;
		}

		/// <summary>
		/// 读一个float
		/// </summary>
		public float readFloat()
		{
			// This reinterprets the 32 bits instead of converting the number, so the value
			// round-trips exactly with writeFloat.
			return BitConverter.Int32BitsToSingle(readInt());
		}

		/// <summary>
		/// 读一个double
		/// </summary>
		public double readDouble()
		{
			return BitConverter.Int64BitsToDouble(readLong());
		}

		/// <summary>
		/// 读长度(变长)
		/// </summary>
		public int readLen()
		{
			uint re=0;
			int shift=0;

			while(true)
			{
				need(1);
				int b=_buf[_position++];
				// Each byte contributes its low 7 bits, lowest group first, and a set high bit
				// means another byte follows. Example: 0xAC 0x02 gives 44 | (2<<7) = 300.
				re|=(uint)(b & 0x7F)<<shift;

				if((b & 0x80)==0)
					break;

				shift+=7;

				// After the fifth byte the shift would reach 35, so a sixth continuation byte is
				// rejected; a length uses at most 5 bytes.
				if(shift>28)
				{
					throw new FormatException("长度格式错误,位置:"+getPosition());
				}
			}

			return (int)re;
		}

		/// <summary>
		/// 读字符串
		/// </summary>
		public string readUTF()
		{
			int len=readLen();

			// An empty string needs no bytes beyond its one-byte length, so need is not checked
			// here.
			if(len==0)
				return "";

			need(len);
			string re=Encoding.UTF8.GetString(_buf,_position,len);
			_position+=len;
			return re;
		}

		/// <summary>
		/// 开始读对象(读对象体长度,返回对象结束位置)
		/// </summary>
		public int startReadObj()
		{
			int len=readInt();

			// Rejects a negative body length or one that would run past the end of the window.
			if(len<0 || _position+len>_end)
			{
				throw new FormatException("对象长度错误:"+len+",位置:"+getPosition());
			}

			// This is an absolute index, and it must be passed unchanged to endReadObj.
			return _position+len;
		}

		/// <summary>
		/// 结束读对象(跳到对象结束位置,跳过本端不认识的字段)
		/// </summary>
		public void endReadObj(int endPos)
		{
			// Reading past the declared body is an error. Reading fewer bytes is allowed, and the
			// remainder is skipped.
			if(_position>endPos)
			{
				throw new FormatException("对象读取越界,位置:"+getPosition()+",对象结束:"+(endPos-_off));
			}

			_position=endPos;
		}

		/// <summary>
		/// 通过数据ID创建数据对象
		/// </summary>
		public BaseData createData(int dataID)
		{
			BaseData re=BytesControl.createData(dataID);

			if(re==null)
			{
				// If throwError only logs, null is returned. The readData callers then return null
				// after consuming just the 4-byte ID.
				Ctrl.throwError("找不到数据类型,dataID:",dataID);
			}

			return re;
		}

		/// <summary>
		/// 读数据(完整版,先读数据ID)
		/// </summary>
		public BaseData readDataFullNotNull()
		{
			int dataID=readInt();
			BaseData data=createData(dataID);

			if(data==null)
				return null;

			data.readBytesFull(this);
			return data;
		}

		/// <summary>
		/// 读数据(简版,先读数据ID)
		/// </summary>
		public BaseData readDataSimpleNotNull()
		{
			int dataID=readInt();
			BaseData data=createData(dataID);

			if(data==null)
				return null;

			data.readBytesSimple(this);
			return data;
		}

		/// <summary>
		/// 读到的数据类型不符
		/// </summary>
		public void throwTypeReadError(Type need,Type real)
		{
			Ctrl.throwError("读取数据类型不符,需要:",need.Name,"实际:",real.Name);
		}

		/// <summary>
		/// 检查版本(读一个int与给定版本比较)
		/// </summary>
		public bool checkVersion(int version)
		{
			// The 4 bytes are consumed whether or not the version matches.
			return readInt()==version;
		}

		/// <summary>
		/// 解压剩余部分(zlib),解压后从头读
		/// </summary>
		public void unCompress()
		{
			// Decompresses everything from the current position to _end. setBuf then swaps in the
			// output, so positions restart at 0 and earlier bytes can no longer be reached.
			using(MemoryStream input=new MemoryStream(_buf,_position,_end-_position))
			using(ZLibStream zip=new ZLibStream(input,CompressionMode.Decompress))
			using(MemoryStream output=new MemoryStream())
			{
				zip.CopyTo(output);
				byte[] re=output.ToArray();
				setBuf(re,0,re.Length);
			}
		}
	}
}
