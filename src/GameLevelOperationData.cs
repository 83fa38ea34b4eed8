/*
 * Describes one level operation: a type code plus two int arrays, args and obstacles, built
 * directly on BaseData with no base-class fields. Every serializer uses the order type, args,
 * obstacles, which is not the declaration order, and writes each array as a length followed by its
 * ints; the full form adds an object frame. The readers and toCopy reuse an array only when its
 * length already matches, and otherwise allocate a new one, while toShadowCopy shares the source
 * arrays. The arrays start empty from their initializers and from initDefault, and toRelease sets
 * them to null.
 */
using System;
using ShineEngine;

/// <summary>
/// 关卡操作数据
/// </summary>
public class GameLevelOperationData:BaseData
{
	/** 类型ID */
	public const int dataID=6120;
	/** 操作类型 */
	public int type;
	/** 障碍 */
	public int[] obstacles=new int[0];
	/** 参数 */
	public int[] args=new int[0];
	
	public GameLevelOperationData()
	{
		// Stamps dataID 6120 into _dataID.
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "GameLevelOperationData";
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// There is no base call here, so these three fields are everything this type puts on the
		// stream.
		type=stream.readInt();
		
		int len=stream.readLen();
		
		// A null array, or one of a different length, is replaced; an array of the right length is
		// overwritten in place, so reading length 3 into a 3-element args keeps the same array
		// object.
		if(args==null || args.Length!=len)
			args=new int[len];
		
		int[] argsV=args;
		
		for(int argsI=0;argsI<len;++argsI)
		{
			int v1;
			v1=stream.readInt();
			
			argsV[argsI]=v1;
		}
		
		// obstacles follows args on the stream even though it is declared first.
		int len1=stream.readLen();
		
		if(obstacles==null || obstacles.Length!=len1)
			obstacles=new int[len1];
		
		int[] obstaclesV=obstacles;
		
		for(int obstaclesI=0;obstaclesI<len1;++obstaclesI)
		{
			int v2;
			v2=stream.readInt();
			
			obstaclesV[obstaclesI]=v2;
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(type);
		
		if(args!=null)
		{
			int[] argsV=args;
			
			stream.writeLen(argsV.Length);
			
			int v1;
			
			for(int argsI=0,argsLen=argsV.Length;argsI<argsLen;++argsI)
			{
				v1=argsV[argsI];
				
				stream.writeInt(v1);
			}
		}
		else
		{
			nullObjError("args");
		}
		
		if(obstacles!=null)
		{
			int[] obstaclesV=obstacles;
			
			stream.writeLen(obstaclesV.Length);
			
			int v2;
			
			for(int obstaclesI=0,obstaclesLen=obstaclesV.Length;obstaclesI<obstaclesLen;++obstaclesI)
			{
				v2=obstaclesV[obstaclesI];
				
				stream.writeInt(v2);
			}
			
			// Returning here skips the report below, which is reached only when obstacles is null.
			return;
		}
		
		nullObjError("obstacles");
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is GameLevelOperationData))
			return;
		
		GameLevelOperationData mData=(GameLevelOperationData)data;
		
		type=mData.type;
		
		// Shares the source arrays, so element writes through either object are seen by both.
		args=mData.args;
		
		obstacles=mData.obstacles;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is GameLevelOperationData))
			return;
		
		GameLevelOperationData mData=(GameLevelOperationData)data;
		
		type=mData.type;
		
		if(mData.args!=null)
		{
			int len=mData.args.Length;
			if(args==null || args.Length!=len)
				args=new int[len];
			
			// Copies len elements into an array sized to match, so this object owns its data; a
			// null source array sets the field to null and reports through nullObjError.
			BytesControl.arrayCopy(mData.args,args,len);
		}
		else
		{
			args=null;nullObjError("args");
		}
		
		if(mData.obstacles!=null)
		{
			int len1=mData.obstacles.Length;
			if(obstacles==null || obstacles.Length!=len1)
				obstacles=new int[len1];
			
			BytesControl.arrayCopy(mData.obstacles,obstacles,len1);
			
			return;
		}
		
		obstacles=null;nullObjError("obstacles");
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// The cast expects a GameLevelOperationData; each array matches when both are null, or
		// when both have the same length and the same int at every index.
		GameLevelOperationData mData=(GameLevelOperationData)data;
		
		if(type!=mData.type)
			return false;
		
		if(mData.args!=null)
		{
			if(args==null)
				return false;
			
			if(args.Length!=mData.args.Length)
				return false;
			
			int[] v0=args;
			int[] v1=mData.args;
			
			for(int v2=v0.Length,v3=0;v3<v2;++v3)
			{
				int v5=v0[v3];
				int v4=v1[v3];
				
				if(v5!=v4)
					return false;
			}
		}
		else if(args!=null)
		{
			return false;
		}
		
		if(mData.obstacles!=null)
		{
			if(obstacles==null)
				return false;
			
			if(obstacles.Length!=mData.obstacles.Length)
				return false;
			
			int[] v0=obstacles;
			int[] v1=mData.obstacles;
			
			for(int v2=v0.Length,v3=0;v3<v2;++v3)
			{
				int v5=v0[v3];
				int v4=v1[v3];
				
				if(v5!=v4)
					return false;
			}
		}
		else if(obstacles!=null)
		{
			return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();writer.sb.Append("type");writer.sb.Append(':');writer.sb.Append(type);writer.writeEnter();
		
		writer.writeTabs();writer.sb.Append("args");writer.sb.Append(':');
		
		// Prints Array<int>(n) and then index:value lines inside braces; args [5, 0] gives
		// Array<int>(2), 0:5, 1:0, and a null array gives Array<int>=null.
		writer.sb.Append("Array<int>");
		
		if(args!=null)
		{
			int[] argsV=args;
			
			int v0=argsV.Length;
	
			writer.sb.Append('(');
			writer.sb.Append(v0);
			writer.sb.Append(')');
			writer.writeEnter();
			
			int v1;
			
			writer.writeLeftBrace();
			for(int argsI=0;argsI<v0;++argsI)
			{
				v1=argsV[argsI];
				
				writer.writeTabs();
				
				writer.sb.Append(argsI);
				writer.sb.Append(':');
				writer.sb.Append(v1);
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
		
		writer.writeTabs();writer.sb.Append("obstacles");writer.sb.Append(':');
		
		writer.sb.Append("Array<int>");
		
		if(obstacles!=null)
		{
			int[] obstaclesV=obstacles;
			
			int v1=obstaclesV.Length;
	
			writer.sb.Append('(');
			writer.sb.Append(v1);
			writer.sb.Append(')');
			writer.writeEnter();
			
			int v2;
			
			writer.writeLeftBrace();
			for(int obstaclesI=0;obstaclesI<v1;++obstaclesI)
			{
				v2=obstaclesV[obstaclesI];
				
				writer.writeTabs();
				
				writer.sb.Append(obstaclesI);
				writer.sb.Append(':');
				writer.sb.Append(v2);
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
	
	public override void initDefault()
	{
		// Restores empty arrays, since toRelease leaves both of them null.
		args=new int[0];
		
		obstacles=new int[0];
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
	// Same reads as toReadBytesSimple, wrapped in an object frame.
	int _off1=stream.startReadObj();
		
		type=stream.readInt();
		
		int len=stream.readLen();
		
		if(args==null || args.Length!=len)
			args=new int[len];
		
		int[] argsV=args;
		
		for(int argsI=0;argsI<len;++argsI)
		{
			int v1;
			v1=stream.readInt();
			
			argsV[argsI]=v1;
		}
		
		int len1=stream.readLen();
		
		if(obstacles==null || obstacles.Length!=len1)
			obstacles=new int[len1];
		
		int[] obstaclesV=obstacles;
		
		for(int obstaclesI=0;obstaclesI<len1;++obstaclesI)
		{
			int v2;
			v2=stream.readInt();
			
			obstaclesV[obstaclesI]=v2;
		}
	stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
	// Same writes as toWriteBytesSimple, wrapped in an object frame that endWriteObj closes with
	// this offset.
	int _off1=stream.startWriteObj();
		
		stream.writeInt(type);
		
		if(args!=null)
		{
			int[] argsV=args;
			
			stream.writeLen(argsV.Length);
			
			int v1;
			
			for(int argsI=0,argsLen=argsV.Length;argsI<argsLen;++argsI)
			{
				v1=argsV[argsI];
				
				stream.writeInt(v1);
			}
		}
		else
		{
			nullObjError("args");
		}
		
		if(obstacles!=null)
		{
			int[] obstaclesV=obstacles;
			
			stream.writeLen(obstaclesV.Length);
			
			int v2;
			
			for(int obstaclesI=0,obstaclesLen=obstaclesV.Length;obstaclesI<obstaclesLen;++obstaclesI)
			{
				v2=obstaclesV[obstaclesI];
				
				stream.writeInt(v2);
			}
		}
		else
		{
			nullObjError("obstacles");
		}
		
	stream.endWriteObj(_off1);
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Sets both arrays to null; reads still work afterwards because they allocate whenever an
		// array is null.
		type=0;
		
		args=null;
		
		obstacles=null;
	}
}
