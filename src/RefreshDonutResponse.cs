/*
 * Decodes a single Donut2Data game-state object and can print it for debugging. execute has an
 * empty body, so receiving this message changes no local state.
 */
using ShineEngine;

/// <summary>
/// 刷新甜甜圈(关联:13591)
/// </summary>
public class RefreshDonutResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15391;
	
	/// <summary>
	/// 游戏数据
	/// </summary>
	public Donut2Data donut2DO;
	
	public RefreshDonutResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "RefreshDonutResponse";
	}
	
	protected override void execute()
	{
		
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		{
			// The object may be null. A value of another type is copied into a new Donut2Data with
			// shadowCopy, after throwTypeReadError unless its type is a base type of Donut2Data.
			BaseData v2=stream.readDataFullNotNull();
			
			if(v2!=null)
			{
				if(v2 is Donut2Data)
				{
					donut2DO=(Donut2Data)v2;
				}
				else
				{
					donut2DO=new Donut2Data();
					
					if(!v2.GetType().IsAssignableFrom(typeof(Donut2Data)))
					{
						stream.throwTypeReadError(typeof(Donut2Data),v2.GetType());
					}
					
					donut2DO.shadowCopy(v2);
				}
			}
			else
			{
				donut2DO=null;
			}
		}
		
		stream.endReadObj(_startPos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("donut2DO");
		writer.sb.Append(':');
		
		if(donut2DO!=null)
		{
			donut2DO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("Donut2Data=null");
		}
		
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		// Only the reference is dropped, and the Donut2Data object itself is left as it is.
		donut2DO=null;
	}
}
