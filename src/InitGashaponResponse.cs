/*
 * Decodes a function id and one GashaponFunOneData object, then on execute passes both to
 * hme.gashapon.initGashapon. The debug text prints the nested object through its own
 * writeDataString, or a null marker when there is none.
 */
using ShineEngine;

/** 初始化扭蛋 */
public class InitGashaponResponse : HGameResponse
{
	/** 功能ID */
	public int functionID;
	
	public GashaponFunOneData oneData;
	
	public InitGashaponResponse()
	{
		_dataID=InitGashaponResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "InitGashaponResponse";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		functionID=stream.readInt();
		
		{
			// A result already of type GashaponFunOneData is kept as is. Otherwise its type must
			// be a base of GashaponFunOneData or throwTypeReadError is called, and its fields are
			// shadow-copied into a new instance.
			BaseData v=stream.readDataFullNotNull();
			
			if(v!=null)
			{
				if(v is GashaponFunOneData)
					oneData=(GashaponFunOneData)v;
				else
				{
					oneData=new GashaponFunOneData();
					
					if(!v.GetType().IsAssignableFrom(typeof(GashaponFunOneData)))
						stream.throwTypeReadError(typeof(GashaponFunOneData),v.GetType());
					
					oneData.shadowCopy(v);
				}
			}
			else
			{
				oneData=null;
			}
		}
		
		stream.endReadObj(_objLen);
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
			writer.sb.Append("GashaponFunOneData=null");
		}
		
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		functionID=0;
		// Release drops the reference without altering the object it pointed to.
		oneData=null;
	}
	
	protected override void execute()
	{
		hme.gashapon.initGashapon(functionID, oneData);
	}
	
	public const int dataID=15443;
}
