/*
 * Decodes the outcome of one dig in the maze and forwards it to
 * hme.excavateMaze.OnExcavateMazeExcavateResult. The payload is funcId, type, a grid position, the
 * dug cell as ExcavateMazeGridData, and two counters. Reading follows a fixed stream order, the
 * text dump lists the fields, and toRelease resets them all.
 */
using ShineEngine;

public class ExcavateMazeExcavateResultResponse:HGameResponse
{
	
	
	
	
	
	
	public const int dataID=15667;
	/// <summary>
	/// type
	/// </summary>
	public int type;
	/// <summary>
	/// 功能id(放开为1)
	/// </summary>
	public int funcId;
	/// <summary>
	/// 网格坐标
	/// </summary>
	public DIntData position;
	/// <summary>
	/// 宝石项链的获得数量
	/// </summary>
	public int allExcavateNum;
	/// <summary>
	/// 宝石项链的进度
	/// </summary>
	public int currExcavateNum;
	/// <summary>
	/// 矿址当前挖的结果
	/// </summary>
	public ExcavateMazeGridData grid;
	
	public ExcavateMazeExcavateResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ExcavateMazeExcavateResultResponse";
	}
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _subLen=stream.startReadObj();
		
		// The stream order is funcId, type, position, grid, allExcavateNum, currExcavateNum. This
		// differs from the declaration order and must match what the sender writes.
		funcId=stream.readInt();
		type=stream.readInt();
		// Unlike grid, position has no null check here: it is built through createData and filled
		// by its own readBytesFull.
		position=(DIntData)stream.createData(1);
		position.readBytesFull(stream);
		// An ExcavateMazeGridData is used as read. If the read object's type is a base of
		// ExcavateMazeGridData, a new ExcavateMazeGridData receives its fields through shadowCopy.
		// Any other type is first passed to throwTypeReadError.
		BaseData gridT=stream.readDataFullNotNull();
		if(gridT!=null)
		{
			if(gridT is ExcavateMazeGridData)
			{
				grid=(ExcavateMazeGridData)gridT;
			}
			else
			{
				grid=new ExcavateMazeGridData();
				if(!(gridT.GetType().IsAssignableFrom(typeof(ExcavateMazeGridData))))
				{
					stream.throwTypeReadError(typeof(ExcavateMazeGridData),gridT.GetType());
				}
				grid.shadowCopy(gridT);
			}
		}
		else
		{
			grid=null;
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
		writer.sb.Append("position");
		writer.sb.Append(':');
		// A null object prints its type name with "=null", for example "DIntData=null", so an
		// empty field can still be told apart in the dump.
		if(position!=null)
			position.writeDataString(writer);
		else
		{
			writer.sb.Append("DIntData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("grid");
		writer.sb.Append(':');
		if(grid!=null)
			grid.writeDataString(writer);
		else
		{
			writer.sb.Append("ExcavateMazeGridData=null");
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
		hme.excavateMaze.OnExcavateMazeExcavateResult(funcId,type,position,grid,allExcavateNum,currExcavateNum);
	}
	
	/// <summary>
	/// 回归默认数据
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		type=0;
		// Both object fields are dropped to null; the next read builds or assigns new ones.
		position=null;
		grid=null;
		allExcavateNum=0;
		currExcavateNum=0;
	}
}
