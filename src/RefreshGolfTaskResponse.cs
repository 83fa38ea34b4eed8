/*
 * Refreshes a golf task. It decodes taskId, configId, num and funcId in that order, followed by
 * one GolfOneData, and on execute picks one of two golf handlers by taskId. The nested object goes
 * through the usual type check and shadow-copy fallback.
 */
using ShineEngine;

/** 刷新高尔夫任务 */
public class RefreshGolfTaskResponse : HGameResponse
{
	/** 完成数量 */
	public int num;
	/** 任务配置ID */
	public int configId;
	/** 任务ID */
	public int taskId;
	/** 功能活动id */
	public int funcId;
	public GolfOneData golfOneDO;
	
	public RefreshGolfTaskResponse()
	{
		_dataID=RefreshGolfTaskResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "RefreshGolfTaskResponse";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		// The read order is the reverse of the int field declarations, and the stream layout
		// follows these reads.
		taskId=stream.readInt();
		
		configId=stream.readInt();
		
		num=stream.readInt();
		
		funcId=stream.readInt();
		
		{
			// A base-type object is copied into a new GolfOneData; unrelated types go to
			// throwTypeReadError.
			BaseData v=stream.readDataFullNotNull();
			
			if(v!=null)
			{
				if(v is GolfOneData)
					golfOneDO=(GolfOneData)v;
				else
				{
					golfOneDO=new GolfOneData();
					
					if(!v.GetType().IsAssignableFrom(typeof(GolfOneData)))
						stream.throwTypeReadError(typeof(GolfOneData),v.GetType());
					
					golfOneDO.shadowCopy(v);
				}
			}
			else
			{
				golfOneDO=null;
			}
		}
		
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("taskId");
		writer.sb.Append(':');
		writer.sb.Append(taskId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("configId");
		writer.sb.Append(':');
		writer.sb.Append(configId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("num");
		writer.sb.Append(':');
		writer.sb.Append(num);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("golfOneDO");
		writer.sb.Append(':');
		
		if(golfOneDO!=null)
		{
			golfOneDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("GolfOneData=null");
		}
		
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		taskId=0;
		configId=0;
		num=0;
		funcId=0;
		golfOneDO=null;
	}
	
	protected override void execute()
	{
		// taskId 1 takes the count path: for example, taskId 1 with num 3 calls OnGmTask(funcId,
		// 3). Any other value, such as 7, calls OnServerNewTask with the decoded golfOneDO, which
		// may be null.
		if(taskId==1)
		{
			hme.golf.OnGmTask(funcId,num);
		}
		else
		{
			hme.golf.OnServerNewTask(funcId,golfOneDO);
		}
	}
	
	public const int dataID=15400;
}
