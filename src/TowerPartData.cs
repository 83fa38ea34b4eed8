/*
 * Wraps a single TowerData record and moves it through the full and simple byte formats, copying,
 * comparison and a debug text form. The writers report a null record through nullObjError;
 * shadowCopy shares the source record, while copy clones it.
 */
using ShineEngine;

/// <summary>
/// 爬塔数据
 ///<br> </br> 
 ///生成工具:ShineTool
/// </summary>
public class TowerPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13133;
	
	/// <summary>
	/// Set to a default-initialised TowerData by initDefault and to null by toRelease.
	/// </summary>
	public TowerData towerDO;
	
	public TowerPartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "TowerPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_09_;
		
		_off_09_=stream.startReadObj();
		
		BaseData towerDOT=stream.readDataFullNotNull();
		if(towerDOT!=null)
		{
			// A record of another type is kept only if that type is TowerData or a base of it; its
			// fields are shadow-copied into a new TowerData, and otherwise throwTypeReadError is
			// called.
			if(towerDOT is TowerData)
			{
				towerDO=(TowerData)towerDOT;
			}
			else
			{
				towerDO=new TowerData();
				if(!(towerDOT.GetType().IsAssignableFrom(typeof(TowerData))))
				{
					stream.throwTypeReadError(typeof(TowerData),towerDOT.GetType());
				}
				towerDO.shadowCopy(towerDOT);
			}
		}
		else
		{
			towerDO=null;
		}
		
		stream.endReadObj(_off_09_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_10_=stream.startWriteObj();
		
		if(towerDO!=null)
		{
			stream.writeDataFullNotNull(towerDO);
		}
		else
		{
			nullObjError("towerDO");
		}
		
		stream.endWriteObj(_off_10_);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// No type check here: a direct cast raises InvalidCastException for a different type.
		towerDO=(TowerData)stream.readDataSimpleNotNull();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(towerDO!=null)
		{
			stream.writeDataSimpleNotNull(towerDO);
		}
		else
		{
			nullObjError("towerDO");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is TowerPartData))
			return;
		
		TowerPartData mergeData=(TowerPartData)data;
		
		towerDO=mergeData.towerDO;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is TowerPartData))
			return;
		
		TowerPartData mergeData=(TowerPartData)data;
		
		if(mergeData.towerDO!=null)
		{
			// Clones the source record so the two objects do not share one TowerData.
			towerDO=(TowerData)mergeData.towerDO.clone();
		}
		else
		{
			towerDO=null;
			nullObjError("towerDO");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// Unchecked cast, so the argument must be a TowerPartData; two null records count as
		// equal.
		TowerPartData mData=(TowerPartData)data;
		
		if(mData.towerDO!=null)
		{
			if(towerDO==null)
				return false;
			
			if(!towerDO.dataEquals(mData.towerDO))
				return false;
		}
		else
		{
			if(towerDO!=null)
				return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("towerDO");
		writer.sb.Append(':');
		if(towerDO!=null)
		{
			towerDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("TowerData=null");
		}
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		towerDO=new TowerData();
		// Unlike the map fields in the other part records, the nested record is also given its own
		// defaults.
		towerDO.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		towerDO=null;
	}
}
