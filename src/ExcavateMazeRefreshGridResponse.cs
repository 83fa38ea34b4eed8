/*
 * Decodes a full refresh of the maze: funcId, type, a jagged array of ExcavateMazeGridData cells
 * and two counters. They are forwarded to hme.excavateMaze.OnExcavateMazeRefreshGrid. Each cell is
 * read as an object with a type check, so rows may hold converted or null cells. The dump nests
 * rows and cells, and toRelease clears every field.
 */
using ShineEngine;

public class ExcavateMazeRefreshGridResponse:HGameResponse
{
	
	
	
	
	
	
	public const int dataID=15670;
	/// <summary>
	/// 功能id(放开为1)
	/// </summary>
	public int funcId;
	/// <summary>
	/// type
	/// </summary>
	public int type;
	/// <summary>
	/// 网格状态
	/// </summary>
	public ExcavateMazeGridData[][] gridS;
	/// <summary>
	/// 宝石项链的获得数量
	/// </summary>
	public int allExcavateNum;
	/// <summary>
	/// 宝石项链的进度
	/// </summary>
	public int currExcavateNum;
	
	public ExcavateMazeRefreshGridResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ExcavateMazeRefreshGridResponse";
	}
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _subLen=stream.startReadObj();
		
		// The stream order is funcId, type, gridS, allExcavateNum, currExcavateNum, and it must
		// stay in step with the sender.
		funcId=stream.readInt();
		type=stream.readInt();
		
		{
			int len=stream.readLen();
			// The outer array is reused only when the row count matches, for example 4 rows
			// followed by 4 rows. Rows are always rebuilt, so a row's length can change between
			// reads.
			if(gridS==null || gridS.Length!=len)
				gridS=new ExcavateMazeGridData[len][];
			ExcavateMazeGridData[][] values=gridS;
			for(int i=0;i<len;++i)
			{
				ExcavateMazeGridData[] v;
				int len2=stream.readLen();
				v=new ExcavateMazeGridData[len2];
				ExcavateMazeGridData[] values2=v;
				for(int i2=0;i2<len2;++i2)
				{
					ExcavateMazeGridData v2;
					// An ExcavateMazeGridData is used as read. A base-type instance is copied into
					// a new ExcavateMazeGridData by shadowCopy, and any other type goes to
					// throwTypeReadError before the copy.
					BaseData v2T=stream.readDataFullNotNull();
					if(v2T!=null)
					{
						if(v2T is ExcavateMazeGridData)
						{
							v2=(ExcavateMazeGridData)v2T;
						}
						else
						{
							v2=new ExcavateMazeGridData();
							if(!(v2T.GetType().IsAssignableFrom(typeof(ExcavateMazeGridData))))
							{
								stream.throwTypeReadError(typeof(ExcavateMazeGridData),v2T.GetType());
							}
							v2.shadowCopy(v2T);
						}
					}
					else
					{
						// A null result is stored as a null cell, so the row keeps its full length
						// len2 with gaps.
						v2=null;
					}
					values2[i2]=v2;
				}
				
				values[i]=v;
			}
		}
		
		allExcavateNum=stream.readInt();
		currExcavateNum=stream.readInt();
		
		stream.endReadObj(_subLen);
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("gridS");
		writer.sb.Append(':');
		writer.sb.Append("Array<ExcavateMazeGridData[]>");
		if(gridS!=null)
		{
			ExcavateMazeGridData[][] values=gridS;
			int olen=values.Length;
			writer.sb.Append('(');
			writer.sb.Append(olen);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<olen;++i)
			{
				ExcavateMazeGridData[] v=values[i];
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append("Array<ExcavateMazeGridData>");
				if(v!=null)
				{
					ExcavateMazeGridData[] values2=v;
					int len=values2.Length;
					writer.sb.Append('(');
					writer.sb.Append(len);
					writer.sb.Append(')');
					writer.writeEnter();
					writer.writeLeftBrace();
					
					for(int i2=0;i2<len;++i2)
					{
						ExcavateMazeGridData v2=values2[i2];
						writer.writeTabs();
						writer.sb.Append(i2);
						writer.sb.Append(':');
						// Null cells print "ExcavateMazeGridData=null" at their index, so the dump
						// shows exactly which cells are empty.
						if(v2!=null)
							v2.writeDataString(writer);
						else
						{
							writer.sb.Append("ExcavateMazeGridData=null");
						}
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
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("allExcavateNum");
		writer.sb.Append(':');
		writer.sb.Append(allExcavateNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("currExcavateNum");
		writer.sb.Append(':');
		writer.sb.Append(currExcavateNum);
		writer.writeEnter();
		
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		// The jagged array is handed over by reference; toRelease later nulls only this message's
		// field.
		hme.excavateMaze.OnExcavateMazeRefreshGrid(funcId,type,gridS,allExcavateNum,currExcavateNum);
	}
	
	/// <summary>
	/// 回归默认数据
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		type=0;
		gridS=null;
		allExcavateNum=0;
		currExcavateNum=0;
	}
}
