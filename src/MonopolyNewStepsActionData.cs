/*
 * Holds one step entry, made of a position, a type value and an int argument array, and carries it
 * through the engine's BaseData lifecycle: binary read and write in full and simple forms, shallow
 * and deep copy, equality, a text dump, default setup and pool release. The full forms wrap the
 * fields between start and end object markers, while the simple forms write the same fields bare.
 * Both forms keep the order position, type, then args as a length followed by that many ints, so
 * each reader must match its writer field for field.
 */
using ShineEngine;

/// <summary>
/// 新地产步骤数据(auto create)
/// </summary>
public class MonopolyNewStepsActionData:BaseData
{
	/** 数据ID */
	public const int dataID=6467;
	
	/** 位置 */
	public int position;
	
	/** 类型 */
	public int millionaireNewType;
	
	/** 参数组 */
	public int[] args;
	
	public MonopolyNewStepsActionData()
	{
		// Stamps the class-level identifier into the instance so the base class can tell which
		// data type it holds.
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "MonopolyNewStepsActionData";
	}
	
	///<summary>
	///读取完整输入流
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The value returned here is handed back to endReadObj after the last field, so any new
		// field must be read between the two calls.
		int stepNum=stream.startReadObj();
		
		position=stream.readInt();
		
		millionaireNewType=stream.readInt();
		
		int argsLen=stream.readLen();
		// The existing array is reused only when its length equals the incoming one. For example,
		// an args of length 3 with an incoming length of 3 is overwritten in place, while an
		// incoming length of 0 replaces it with a new empty array.
		if(args==null || args.Length!=argsLen)
			args=new int[argsLen];
		int[] args_Values=args;
		for(int args_i=0;args_i<argsLen;++args_i)
		{
			int args_V=(int)stream.readInt();
			args_Values[args_i]=args_V;
		}
		
		stream.endReadObj(stepNum);
	}
	
	///<summary>
	///构造完整输出流(全部直接双发)
	///</summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int stepNum=stream.startWriteObj();
		
		stream.writeInt(position);
		
		stream.writeInt(millionaireNewType);
		
		// A null args writes neither a length nor any elements, and nullObjError("args") is called
		// instead.
		if(args!=null)
		{
			int[] args_values=args;
			int args_length=args_values.Length;
			stream.writeLen(args_length);
			for(int args_i=0,args_len=args_length;args_i<args_len;++args_i)
			{
				int args_v=args_values[args_i];
				stream.writeInt(args_v);
			}
		}
		else
		{
			nullObjError("args");
		}
		
		stream.endWriteObj(stepNum);
	}
	
	///<summary>
	///读取简版输入流
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		position=stream.readInt();
		
		millionaireNewType=stream.readInt();
		
		int argsLen=stream.readLen();
		if(args==null || args.Length!=argsLen)
			args=new int[argsLen];
		int[] args_Values=args;
		for(int args_i=0;args_i<argsLen;++args_i)
		{
			int args_V=(int)stream.readInt();
			args_Values[args_i]=args_V;
		}
		
	}
	
	///<summary>
	///构造简版输出流(直接双发部分)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(position);
		
		stream.writeInt(millionaireNewType);
		
		if(args!=null)
		{
			int[] args_values=args;
			int args_length=args_values.Length;
			stream.writeLen(args_length);
			for(int args_i=0,args_len=args_length;args_i<args_len;++args_i)
			{
				int args_v=args_values[args_i];
				stream.writeInt(args_v);
			}
		}
		else
		{
			nullObjError("args");
		}
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is MonopolyNewStepsActionData))
			return;
		
		MonopolyNewStepsActionData mData=(MonopolyNewStepsActionData)data;
		
		position=mData.position;
		millionaireNewType=mData.millionaireNewType;
		// The array reference is shared rather than copied, so later element changes on either
		// object show on both.
		args=mData.args;
		
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is MonopolyNewStepsActionData))
			return;
		
		MonopolyNewStepsActionData mData=(MonopolyNewStepsActionData)data;
		
		position=mData.position;
		millionaireNewType=mData.millionaireNewType;
		if(mData.args!=null)
		{
			int args_length=mData.args.Length;
			// A deep copy into this object's own array, reusing it when the lengths match.
			if(args==null || args.Length!=args_length)
				args=new int[args_length];
			BytesControl.arrayCopy(mData.args,args,args_length);
		}
		else
		{
			// A null source leaves args null here and reports through nullObjError.
			args=null;
			nullObjError("args");
		}
		
	}
	
	///<summary>
	///数据是不是一样(排除DataID以及多余机制)
	///</summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so passing any other BaseData type throws InvalidCastException.
		MonopolyNewStepsActionData mData=(MonopolyNewStepsActionData)data;
		
		if(position!=mData.position)
			return false;
		
		if(millionaireNewType!=mData.millionaireNewType)
			return false;
		
		// Two null arrays compare equal, but a null array and an empty array do not.
		if(mData.args!=null)
		{
			if(args==null)
				return false;
			
			if(args.Length!=mData.args.Length)
				return false;
			
			int[] args_values=args;
			int[] args_values2=mData.args;
			int args_len=args_values.Length;
			for(int args_i=0;args_i<args_len;++args_i)
			{
				int args_v1=args_values[args_i];
				int args_v2=args_values2[args_i];
				
				if(args_v1!=args_v2)
					return false;
			}
		}
		else if(args!=null)
			return false;
		
		return true;
	}

	///<summary>
	///写入数据字符串
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("position");
		writer.sb.Append(':');
		writer.sb.Append(position);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("millionaireNewType");
		writer.sb.Append(':');
		writer.sb.Append(millionaireNewType);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("args");
		writer.sb.Append(':');
		// With args {5,7} this writes "args:Array<int>(2)" and then a braced block of "0:5" and
		// "1:7" lines. A null array prints "args:Array<int>=null".
		writer.sb.Append("Array<int>");
		if(args!=null)
		{
			int[] args_values=args;
			int args_length=args_values.Length;
			writer.sb.Append('(');
			writer.sb.Append(args_length);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int args_i=0,args_len=args_length;args_i<args_len;++args_i)
			{
				int args_v=args_values[args_i];
				writer.writeTabs();
				writer.sb.Append(args_i);
				writer.sb.Append(':');
				writer.sb.Append(args_v);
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
	
	///<summary>
	///初始化初值
	///</summary>
	public override void initDefault()
	{
		// An empty array rather than null, so that writing emits a length of 0.
		args=new int[0];
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Unlike initDefault, release leaves args null, so initDefault or a copy must run before
		// the next write.
		position=0;
		millionaireNewType=0;
		args=null;
	}
}
