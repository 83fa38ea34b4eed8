/*
 * Decodes the message that starts the smash-egg activity. The message holds a function id followed
 * by one embedded SmashEggFunOneData object. execute passes both to hme.smashEgg.initSmashEgg. The
 * object read accepts the exact type, or a base type of it that is copied into a fresh instance.
 */
using ShineEngine;

/// <summary>
/// 砸金蛋功能初始化
/// </summary>
public class InitSmashEggResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15483;
	/**活动功能id**/
	public int functionID;
	/**奖励数据**/
	public SmashEggFunOneData oneData;
	public InitSmashEggResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "InitSmashEggResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		functionID=stream.readInt();
		
		BaseData _vo1=stream.readDataFullNotNull();
		
		if(_vo1!=null)
		{
			// A decoded SmashEggFunOneData, or a subclass of it, is kept as it is. Otherwise a new
			// instance is filled by shadowCopy, and a type that is not a base of
			// SmashEggFunOneData is first passed to stream.throwTypeReadError.
			if(_vo1 is SmashEggFunOneData)
			{
				oneData=(SmashEggFunOneData)_vo1;
			}
			else
			{
				oneData=new SmashEggFunOneData();
				
				if(!_vo1.GetType().IsAssignableFrom(typeof(SmashEggFunOneData)))
				{
					stream.throwTypeReadError(typeof(SmashEggFunOneData),_vo1.GetType());
				}
				
				oneData.shadowCopy(_vo1);
			}
		}
		else
		{
			oneData=null;
		}
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("oneData");
		writer.sb.Append(':');
		
		if(oneData!=null)
		{
			oneData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("SmashEggFunOneData=null");
		}
		
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		oneData=null;
	}
	
	protected override void execute() {
		hme.smashEgg.initSmashEgg(functionID, oneData);
	}

	
}
