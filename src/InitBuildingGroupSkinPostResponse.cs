/*
 * Decodes a function id and one nested BuildingGroupSkinPostData, and passes both to the
 * group-skin handler's initBuildingGroupSkinPost on execute. The nested object is read as a full
 * data record and coerced to the expected type, and the debug text delegates to that object's own
 * writeDataString.
 */
using ShineEngine;

/// <summary>
/// 刷新件套装扮信息(desc:橱窗|件套)
/// </summary>
public class InitBuildingGroupSkinPostResponse:HGameResponse
{
	public const int dataID=15438;

	public int functionID;

	public BuildingGroupSkinPostData oneData;

	public InitBuildingGroupSkinPostResponse()
	{
		_dataID=15438;
	}

	public override string getDataClassName()
	{
		return "InitBuildingGroupSkinPostResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		functionID=stream.readInt();
		
		{
			BaseData _temp=stream.readDataFullNotNull();
			
			if(_temp!=null)
			{
				// An instance of the expected type or a subclass is used as is. Otherwise a new
				// BuildingGroupSkinPostData is built, throwTypeReadError is called unless the read
				// object's type is a base of it, and that object's fields are shadow-copied in.
				if(_temp is BuildingGroupSkinPostData)
				{
					oneData=(BuildingGroupSkinPostData)_temp;
				}
				else
				{
					oneData=new BuildingGroupSkinPostData();
					
					if(!_temp.GetType().IsAssignableFrom(typeof(BuildingGroupSkinPostData)))
					{
						stream.throwTypeReadError(typeof(BuildingGroupSkinPostData),_temp.GetType());
					}
					
					oneData.shadowCopy(_temp);
				}
			}
			else
			{
				oneData=null;
			}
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
			writer.sb.Append("BuildingGroupSkinPostData=null");
		}
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.functionID=0;
		this.oneData=null;
	}

	protected override void execute()
	{
		hme.buildingGroupSkin.initBuildingGroupSkinPost(functionID,oneData);
	}
}
