/*
 * Decodes a reply holding a function group ID and a full ActivityBoxData object, then passes both
 * to the box handler's reset on execute. When the stream yields no object, activityBox stays null,
 * and the debug text then shows ActivityBoxData=null.
 */
using ShineEngine;
/// <summary>
/// 回复宝箱组公共数据(game->game)
/// </summary>
public class ActivityBoxResetBoxResponse:HGameResponse
{
	/** 数据ID */
	public const int dataID=15668;

	/** 宝箱数据 */
	public ActivityBoxData activityBox;

	/** 活动ID */
	public int funcId;

	public ActivityBoxResetBoxResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ActivityBoxResetBoxResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int pos=stream.startReadObj();
		funcId=stream.readInt();
		BaseData re;
		// If the decoded object is an ActivityBoxData, it is used directly. Otherwise a fresh
		// ActivityBoxData is shallow-copied from it. Before that copy, a type error is raised
		// unless the read object's type is a base type of ActivityBoxData.
		if((re=stream.readDataFullNotNull())!=null)
		{
			if(re is ActivityBoxData)
			{
				activityBox=(ActivityBoxData)re;
			}
			else
			{
				activityBox=new ActivityBoxData();
				if(!re.GetType().IsAssignableFrom(typeof(ActivityBoxData)))
				{
					stream.throwTypeReadError(typeof(ActivityBoxData),re.GetType());
				}
				activityBox.shadowCopy(re);
			}
		}
		else
		{
			activityBox=null;
		}
		stream.endReadObj(pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("activityBox");
		writer.sb.Append(':');
		if(activityBox!=null)
		{
			activityBox.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("ActivityBoxData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		funcId=0;
		activityBox=null;
	}

	protected override void execute()
	{
		hme.activityBox.ResetBox(funcId,activityBox);
	}
}
