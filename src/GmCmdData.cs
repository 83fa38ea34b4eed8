/*
 * Carries a GM command request: a player id, a command type string and a list of string arguments.
 * It moves that request through byte streams, copies, equality checks and log text. Unlike an
 * optional array sent behind a flag, args goes on the wire as a bare length plus strings. The
 * readers therefore always expect a length, and the writers call nullObjError when args is null.
 * initDefault gives args an empty array so a fresh instance can be written, while toRelease sets
 * args back to null.
 */
using ShineEngine;

/// <summary>
/// 执行GM命令请求(gameReq.gmCmd)
/// </summary>
public class GmCmdData:BaseData
{
	/** 数据类型ID */
	public const int dataID=6124;
	
	/** 角色ID */
	public long playerId;
	
	/** 类型(query/change/insert) */
	public string type;
	
	/** 参数 */
	public string[] args;
	
	
	public GmCmdData()
	{
		_dataID=6124;
	}
	
	/** 获取数据类名 */
	public override string getDataClassName()
	{
		return "GmCmdData";
	}
	
	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The value returned here is handed to endReadObj after the last field, framing playerId,
		// type and args.
		int _nums=stream.startReadObj();
		
		playerId=stream.readLong();
		
		type=stream.readUTF();
		
		// No presence flag precedes the length, so args ends up as an array after every read. A
		// length of 0 gives an empty array, and a matching length reuses the current one.
		int args_len=stream.readLen();
		if(args==null || args.Length!=args_len)
			args=new string[args_len];
		string[] argsT=args;
		string argsV;
		
		for(int argsI=0;argsI<args_len;++argsI)
		{
			argsV=stream.readUTF();
			
			argsT[argsI]=argsV;
		}
		
		stream.endReadObj(_nums);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeLong(playerId);
		
		stream.writeUTF(type);
		
		// On null, this method calls nullObjError and writes no length for args.
		if(args!=null)
		{
			string[] values=args;
			int len=values.Length;
			stream.writeLen(len);
			
			for(int i=0,count=values.Length;i<count;++i)
			{
				string v=values[i];
				
				stream.writeUTF(v);
			}
		}
		else
		{
			nullObjError("args");
		}
		
		stream.endWriteObj(_off1);
	}
	
	/** 读取数据(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		// Same sequence as the full read without the object framing, so it pairs only with
		// toWriteBytesSimple.
		playerId=stream.readLong();
		
		type=stream.readUTF();
		
		int args_len=stream.readLen();
		if(args==null || args.Length!=args_len)
			args=new string[args_len];
		string[] argsT=args;
		string argsV;
		
		for(int argsI=0;argsI<args_len;++argsI)
		{
			argsV=stream.readUTF();
			
			argsT[argsI]=argsV;
		}
	}
	
	/** 写入数据(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(playerId);
		
		stream.writeUTF(type);
		
		if(args!=null)
		{
			string[] values=args;
			int len=values.Length;
			stream.writeLen(len);
			
			for(int i=0,count=values.Length;i<count;++i)
			{
				string v=values[i];
				
				stream.writeUTF(v);
			}
		}
		else
		{
			nullObjError("args");
		}
	}
	
	/** 复制(潜拷贝)(参数不同) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is GmCmdData))
			return;
		
		GmCmdData mData=(GmCmdData)data;
		
		playerId=mData.playerId;
		
		type=mData.type;
		
		// The array object is shared with the source, so element changes through either instance
		// show in both.
		args=mData.args;
		
	}
	
	/** 复制(深拷贝)(参数不同) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is GmCmdData))
			return;
		
		GmCmdData mData=(GmCmdData)data;
		
		playerId=mData.playerId;
		
		type=mData.type;
		
		// Strings are immutable, so copying their references gives this instance an array whose
		// contents cannot change through the source's strings. A null source sets args to null and
		// still calls nullObjError.
		if(mData.args!=null)
		{
			int len=mData.args.Length;
			if(args==null || args.Length!=len)
				args=new string[len];
			
			BytesControl.arrayCopy(mData.args,args,len);
		}
		else
		{
			args=null;
			nullObjError("args");
		}
		
	}
	
	/** 比较数据 */
	protected override bool toDataEquals(BaseData data)
	{
		GmCmdData mData=(GmCmdData)data;
		
		if(playerId!=mData.playerId)
			return false;
		// In C#, string != compares contents, so equal text held in different objects counts as
		// equal, here and for each args element below.
		if(type!=mData.type)
			return false;
		if(mData.args!=null)
		{
			if(args==null)
				return false;
			
			if(args.Length!=mData.args.Length)
				return false;
			
			string[] arr1=args;
			string[] arr2=mData.args;
			
			for(int i1=arr1.Length - 1;i1 >= 0;--i1)
			{
				string v1=arr1[i1];
				string v2 = arr2[i1];
				
				if(v1!=v2)
					return false;
				
			}
		}
		else
		{
			if(args!=null)
				return false;
		}
		return true;
	}
	
	/** 日志输出方法 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("playerId");
		writer.sb.Append(':');
		writer.sb.Append(playerId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("args");
		writer.sb.Append(':');
		writer.sb.Append("Array<string>");
		if(args!=null)
		{
			string[] values=args;
			int len=values.Length;
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<len;++i)
			{
				string v=values[i];
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append(v);
				writer.writeEnter();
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
		// An empty array rather than null, so the write methods have a length to emit.
		args=new string[0];
	}
	
	/** 析构方法(供二进制源使用) */
	protected override void toRelease(DataPool pool)
	{
		playerId=0L;
		
		// type resets to an empty string rather than null, while args becomes null until
		// initDefault or a read supplies an array.
		type="";
		
		args=null;
		
	}
}
