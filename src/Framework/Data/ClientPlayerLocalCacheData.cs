/*
 * Holds two local key-value tables, one int-to-int and one string-to-string. Both byte layouts go
 * through readMaps and writeMaps, so the full and simple forms carry the same payload: an int
 * count and pairs, then a string count and pairs. The full form also wraps this in object markers.
 * Equality matches entries by key lookup, so iteration order does not affect it. Release drops
 * both maps to null. After that, readMaps rebuilds them, but a write first reports nullObjError.
 */
using System;
using ShineEngine;

/// <summary>
/// 客户端个人信息本地缓存数据(基类:整数键与字符串键的本地值,热更层子类加字段)
/// </summary>
public class ClientPlayerLocalCacheData:BaseData
{
	/// <summary>
	/// 整数键值
	/// </summary>
	public IntIntMap intDic;

	/// <summary>
	/// 字符串键值
	/// </summary>
	public SMap<string,string> strDic;

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// Both full and simple reads delegate here, so any change to the map layout changes both
		// formats together.
		readMaps(stream);

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		writeMaps(stream);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		readMaps(stream);
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		writeMaps(stream);
	}

	/// <summary>
	/// Existing maps are cleared and grown to the incoming count; null maps, such as after
	/// toRelease, are created with that capacity.
	/// </summary>
	private void readMaps(BytesReadStream stream)
	{
		int len=stream.readLen();

		if(intDic!=null)
		{
			intDic.clear();
			intDic.ensureCapacity(len);
		}
		else
		{
			intDic=new IntIntMap(len);
		}

		for(int i=0;i<len;++i)
		{
			// Key is read before value, matching the order in writeMaps.
			int k=stream.readInt();
			int v=stream.readInt();
			intDic.put(k,v);
		}

		// The string table's count follows directly after the last int pair, with no separator.
		len=stream.readLen();

		if(strDic!=null)
		{
			strDic.clear();
			strDic.ensureCapacity(len);
		}
		else
		{
			strDic=new SMap<string,string>(len);
		}

		for(int i=0;i<len;++i)
		{
			string k=stream.readUTF();
			string v=stream.readUTF();
			strDic.put(k,v);
		}
	}

	private void writeMaps(BytesWriteStream stream)
	{
		if(intDic!=null)
		{
			stream.writeLen(intDic.size());

			// Pairs go out in the order forEach yields them; readers rebuild the map, so that
			// order has no effect on the result.
			intDic.forEach((k,v)=>
			{
				stream.writeInt(k);
				stream.writeInt(v);
			});
		}
		else
		{
			nullObjError("intDic");
		}

		if(strDic!=null)
		{
			stream.writeLen(strDic.size());

			strDic.forEach((k,v)=>
			{
				stream.writeUTF(k);
				// A null value is written as an empty string, so it reads back as "" after a round
				// trip.
				stream.writeUTF(v ?? "");
			});
		}
		else
		{
			nullObjError("strDic");
		}
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is ClientPlayerLocalCacheData))
			return;

		ClientPlayerLocalCacheData mData=(ClientPlayerLocalCacheData)data;

		intDic=mData.intDic;
		strDic=mData.strDic;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is ClientPlayerLocalCacheData))
			return;

		ClientPlayerLocalCacheData mData=(ClientPlayerLocalCacheData)data;

		// Each map is cloned rather than shared; a null map in the source stays null here.
		intDic=mData.intDic!=null ? mData.intDic.clone() : null;
		strDic=mData.strDic!=null ? mData.strDic.clone() : null;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		ClientPlayerLocalCacheData mData=(ClientPlayerLocalCacheData)data;

		// When either map is null, the two count as equal only if both are null.
		if(intDic==null || mData.intDic==null)
		{
			if(intDic!=mData.intDic)
				return false;
		}
		else
		{
			if(intDic.size()!=mData.intDic.size())
				return false;

			bool same=true;

			// forEach cannot stop early, so a flag records any mismatch. With equal sizes, every
			// key found in the other map with the same value means equal: {1:5,2:7} equals
			// {2:7,1:5}, but {1:5} does not equal {1:6}.
			intDic.forEach((k,v)=>
			{
				int mv;
				if(!mData.intDic.tryGetValue(k,out mv) || mv!=v)
					same=false;
			});

			if(!same)
				return false;
		}

		if(strDic==null || mData.strDic==null)
		{
			if(strDic!=mData.strDic)
				return false;
		}
		else
		{
			if(strDic.size()!=mData.strDic.size())
				return false;

			bool same=true;

			strDic.forEach((k,v)=>
			{
				string mv;
				// For strings, != compares contents, not references.
				if(!mData.strDic.tryGetValue(k,out mv) || mv!=v)
					same=false;
			});

			if(!same)
				return false;
		}

		return true;
	}

	/// <summary>
	/// 写入字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("intDic");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");

		if(intDic!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(intDic.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();

			intDic.forEach((k,v)=>
			{
				writer.writeTabs();
				writer.sb.Append(k);
				writer.sb.Append(':');
				writer.sb.Append(v);
				writer.writeEnter();
			});

			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}

		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("strDic");
		writer.sb.Append(':');
		writer.sb.Append("Map<string,string>");

		if(strDic!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(strDic.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();

			strDic.forEach((k,v)=>
			{
				writer.writeTabs();
				writer.sb.Append(k);
				writer.sb.Append(':');
				writer.sb.Append(v);
				writer.writeEnter();
			});

			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}

		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

		// Fresh empty maps let a new instance be written without nullObjError.
		intDic=new IntIntMap();
		strDic=new SMap<string,string>();
	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// The maps are dropped rather than cleared; readMaps recreates them, or initDefault must
		// run before the next write.
		intDic=null;
		strDic=null;
	}
}
