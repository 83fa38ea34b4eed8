/*
 * Decodes one nested BuildingGroupSkinData object and passes it to
 * hme.buildingGroupSkin.onInitBuildingGroupSkin. The nested value may come back null or as another
 * data type, and toReadBytesFull resolves both cases before the field is stored.
 */
using ShineEngine;

/// <summary>
///  初始化建筑组促销皮肤
/// </summary>
public class InitBuildingGroupSkinResponse:HGameResponse
{
	/// <summary>
	/// 建筑组促销皮肤
	/// </summary>
	public BuildingGroupSkinData buildingGroupSkin;

	/// <param name="dataID">dataID:15338</param>
	public const int dataID = 15338;

	public InitBuildingGroupSkinResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "InitBuildingGroupSkinResponse";
	}

	/** 读取字节流完整(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		{
			BaseData v1=stream.readDataFullNotNull();
			
			if(v1!=null)
			{
				// An instance of BuildingGroupSkinData or a subclass is stored directly. Otherwise
				// a new BuildingGroupSkinData is created and filled from v1 by shadowCopy, and
				// throwTypeReadError is called first if BuildingGroupSkinData does not derive from
				// v1's type.
				if(v1 is BuildingGroupSkinData)
				{
					buildingGroupSkin=(BuildingGroupSkinData)v1;
				}
				else
				{
					buildingGroupSkin=new BuildingGroupSkinData();
					if(!v1.GetType().IsAssignableFrom(typeof(BuildingGroupSkinData)))
					{
						stream.throwTypeReadError(typeof(BuildingGroupSkinData),v1.GetType());
					}
					buildingGroupSkin.shadowCopy(v1);
				}
			}
			else
			{
				buildingGroupSkin=null;
			}

		}
		stream.endReadObj(_off1);
	}

	/** 写到数据流字符串(参数writer:数据流写出工具)*/
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("buildingGroupSkin");
		writer.sb.Append(':');
		// A null object prints as "BuildingGroupSkinData=null" instead of recursing into
		// writeDataString.
		if(buildingGroupSkin!=null)
		{
			buildingGroupSkin.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("BuildingGroupSkinData=null");
		}
		writer.writeEnter();
	}
	
	protected override void execute()
	{
		hme.buildingGroupSkin.onInitBuildingGroupSkin(buildingGroupSkin);
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		buildingGroupSkin=null;
	}
}
