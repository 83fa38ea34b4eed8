/*
 * Stores a mail's send timestamp, address, body and an int-keyed map of picture strings, with the
 * same stream, copy, compare, dump and pool-reset operations as the other data classes. The map
 * goes on the stream as its entry count followed by key/value pairs. The writer, copier, comparer
 * and dumper find those pairs by walking the map's raw key array backwards and skipping slots
 * whose key equals getFreeValue. initDefault supplies an empty map, and toRelease drops it to
 * null. A pooled instance therefore needs initDefault, a read or a copy to give it a map before it
 * is written.
 */
using ShineEngine;

/// <summary>
/// 本地缓存玩家邮件数据
/// </summary>
public class ClientPlayerLocalCacheMailData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6327;

	/// <summary>
	/// 发送时间
	/// </summary>
	public long sendTimeStamp;
	/// <summary>
	/// 发送邮箱地址
	/// </summary>
	public string sendMailAddress;
	/// <summary>
	/// 发送邮件内容
	/// </summary>
	public string sendMailContent;
	/// <summary>
	/// 附件截图
	/// </summary>
	public IntObjectMap<string> mailPictureDic;

	/** 构造函数 */
	public ClientPlayerLocalCacheMailData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ClientPlayerLocalCacheMailData";
	}

	/** 从输入流读取(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int len=stream.startReadObj();

		sendTimeStamp=stream.readLong();
		sendMailAddress=stream.readUTF();
		sendMailContent=stream.readUTF();
		
		// The count read here drives the loop below. An existing map is cleared and grown rather
		// than replaced, so any other holder of the same map object sees the new contents.
		int len1=stream.readLen();
		if(mailPictureDic!=null)
		{
			mailPictureDic.clear();
			mailPictureDic.ensureCapacity(len1);
		}
		else
		{
			mailPictureDic=new IntObjectMap<string>(len1);
		}
		
		IntObjectMap<string> aff2=mailPictureDic;
		// Counts down from len1-1 to 0 only so that it runs len1 times; for example, len1 = 2
		// reads exactly two key/value pairs.
		for(int i1=len1-1;i1>=0;--i1)
		{
			int k2=stream.readInt();
			string v2=stream.readUTF();
			
			aff2.put(k2,v2);
		}
		
		stream.endReadObj(len);
	}

	/** 写入到输出流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int pos=stream.startWriteObj();

		stream.writeLong(sendTimeStamp);
		stream.writeUTF(sendMailAddress);
		stream.writeUTF(sendMailContent);
		
		if(mailPictureDic!=null)
		{
			int aff3=mailPictureDic.size();
			stream.writeLen(aff3);
			
			if(!mailPictureDic.isEmpty())
			{
				// Slots whose key equals getFreeValue are skipped as empty, so the number of pairs
				// written matches the size() written above. For example, a key array holding a
				// free slot, 3, a free slot and 7 writes 7 then 3.
				int tf4=mailPictureDic.getFreeValue();
				int[] kArr4=mailPictureDic.getKeys();
				string[] vArr4=mailPictureDic.getValues();
				
				for(int k4=kArr4.Length - 1;k4 >= 0;--k4)
				{
					int k3=kArr4[k4];
					
					if(k3!=tf4)
					{
						string v3=vArr4[k4];
						
						stream.writeInt(k3);
						stream.writeUTF(v3);
					}
				}
			}
		}
		else
		{
			nullObjError("mailPictureDic");
		}
		stream.endWriteObj(pos);
	}

	/** 从输入流读取(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		sendTimeStamp=stream.readLong();
		sendMailAddress=stream.readUTF();
		sendMailContent=stream.readUTF();
		
		// This is the same layout as the full reader without the object frame. It must consume
		// exactly what toWriteBytesSimple produces.
		int len5=stream.readLen();
		if(mailPictureDic!=null)
		{
			mailPictureDic.clear();
			mailPictureDic.ensureCapacity(len5);
		}
		else
		{
			mailPictureDic=new IntObjectMap<string>(len5);
		}
		
		IntObjectMap<string> aff2=mailPictureDic;
		for(int i5=len5-1;i5>=0;--i5)
		{
			int k2=stream.readInt();
			string v2=stream.readUTF();
			
			aff2.put(k2,v2);
		}
	}

	/** 写入到输出流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(sendTimeStamp);
		stream.writeUTF(sendMailAddress);
		stream.writeUTF(sendMailContent);
		
		if(mailPictureDic!=null)
		{
			int aff8=mailPictureDic.size();
			stream.writeLen(aff8);
			
			if(!mailPictureDic.isEmpty())
			{
				int tf9=mailPictureDic.getFreeValue();
				int[] kArr9=mailPictureDic.getKeys();
				string[] vArr9=mailPictureDic.getValues();
				
				for(int k9=kArr9.Length - 1;k9 >= 0;--k9)
				{
					int k8=kArr9[k9];
					
					if(k8!=tf9)
					{
						string v8=vArr9[k9];
						
						stream.writeInt(k8);
						stream.writeUTF(v8);
					}
				}
			}
		}
		else
		{
			nullObjError("mailPictureDic");
		}
	}

	/** 复制(潜拷贝)(服务器用) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ClientPlayerLocalCacheMailData))
			return;
		
		ClientPlayerLocalCacheMailData mdata=(ClientPlayerLocalCacheMailData)data;

		sendTimeStamp=mdata.sendTimeStamp;
		sendMailAddress=mdata.sendMailAddress;
		sendMailContent=mdata.sendMailContent;
		// The shallow copy shares the source's map object, so a later put or clear through either
		// instance changes both.
		mailPictureDic=mdata.mailPictureDic;
	}

	/** 复制(深拷贝)(服务器用) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is ClientPlayerLocalCacheMailData))
			return;
		
		ClientPlayerLocalCacheMailData mdata=(ClientPlayerLocalCacheMailData)data;

		sendTimeStamp=mdata.sendTimeStamp;
		sendMailAddress=mdata.sendMailAddress;
		sendMailContent=mdata.sendMailContent;
		
		// The deep copy fills this instance's own map entry by entry. The string values are shared
		// references, since C# strings cannot be changed in place.
		if(mdata.mailPictureDic!=null)
		{
			if(mailPictureDic!=null)
			{
				mailPictureDic.clear();
				mailPictureDic.ensureCapacity(mdata.mailPictureDic.size());
			}
			else
			{
				mailPictureDic=new IntObjectMap<string>(mdata.mailPictureDic.size());
			}
			
			IntObjectMap<string> aff11=mailPictureDic;
			if(!mdata.mailPictureDic.isEmpty())
			{
				int tf11=mdata.mailPictureDic.getFreeValue();
				int[] kArr11=mdata.mailPictureDic.getKeys();
				string[] vArr11=mdata.mailPictureDic.getValues();
				
				for(int k11=kArr11.Length - 1;k11 >= 0;--k11)
				{
					int k10=kArr11[k11];
					
					if(k10!=tf11)
					{
						string v10=vArr11[k11];
						
						int k11a=k10;
						string v11=v10;
						
						aff11.put(k11a,v11);
					}
				}
			}
		}
		else
		{
			// A null source map leaves this instance with a null map and is reported through
			// nullObjError.
			mailPictureDic=null;
			nullObjError("mailPictureDic");
		}
	}

	/** 数据是否一致(服务器用) */
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so the argument must be a ClientPlayerLocalCacheMailData.
		// The string fields compare by contents because == on C# strings compares values.
		ClientPlayerLocalCacheMailData mData=(ClientPlayerLocalCacheMailData)data;

		if(sendTimeStamp!=mData.sendTimeStamp)
			return false;

		if(sendMailAddress!=mData.sendMailAddress)
			return false;

		if(sendMailContent!=mData.sendMailContent)
			return false;

		if(mData.mailPictureDic!=null)
		{
			if(mailPictureDic==null)
				return false;
			
			// After sizes agree, each key of this map is looked up in the other map with get and
			// the two values are compared.
			if(mailPictureDic.size()!=mData.mailPictureDic.size())
				return false;
			
			IntObjectMap<string> data15=mData.mailPictureDic;
			
			if(!mailPictureDic.isEmpty())
			{
				int tf12=mailPictureDic.getFreeValue();
				int[] kArr12=mailPictureDic.getKeys();
				string[] vArr12=mailPictureDic.getValues();
				
				for(int k12=kArr12.Length - 1;k12 >= 0;--k12)
				{
					int k11=kArr12[k12];
					
					if(k11!=tf12)
					{
						string v11=vArr12[k12];
						
						string v11a=data15.get(k11);
						
						if(v11!=v11a)
							return false;
					}
				}
			}
		}
		else
		{
			if(mailPictureDic!=null)
				return false;
		}

		return true;
	}

	/** 写入数据字符串(服务器用) */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();writer.sb.Append("sendTimeStamp");writer.sb.Append(':');writer.sb.Append(sendTimeStamp);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("sendMailAddress");writer.sb.Append(':');writer.sb.Append(sendMailAddress);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("sendMailContent");writer.sb.Append(':');writer.sb.Append(sendMailContent);writer.writeEnter();
		
		writer.writeTabs();writer.sb.Append("mailPictureDic");
		
		// Prints the type name, then for a non-null map its size in parentheses and one key:value
		// line per entry inside braces. For example, two entries print
		// "mailPictureDic:Map<int,string>(2)" followed by two braced lines, while a null map
		// prints "=null".
		writer.sb.Append(':');writer.sb.Append("Map<int,string>");
		
		if(mailPictureDic!=null)
		{
			writer.sb.Append('(');writer.sb.Append(mailPictureDic.size());writer.sb.Append(')');writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!mailPictureDic.isEmpty())
			{
				int tf16=mailPictureDic.getFreeValue();
				int[] kArr16=mailPictureDic.getKeys();
				string[] vArr16=mailPictureDic.getValues();
				
				for(int k16=kArr16.Length - 1;k16 >= 0;--k16)
				{
					int k13=kArr16[k16];
					
					if(k13!=tf16)
					{
						string v13=vArr16[k16];
						
						writer.writeTabs();writer.sb.Append(k13);writer.sb.Append(':');writer.sb.Append(v13);writer.writeEnter();
					}
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
	}

	/** 初始化初值 */
	public override void initDefault()
	{
		mailPictureDic=new IntObjectMap<string>();
	}
	
	/** 回收到对象池 */
	protected override void toRelease(DataPool pool)
	{
		sendTimeStamp=0L;
		sendMailAddress="";
		sendMailContent="";
		// The strings reset to empty rather than null, while the map goes to null until
		// initDefault, a read or a copy supplies one.
		mailPictureDic=null;
	}
}
