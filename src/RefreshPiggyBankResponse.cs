/*
 * Decodes a refresh that carries a single PiggyData object, narrowing it from BaseData after
 * reading. It also writes that object out for logging and clears it when the response goes back to
 * the pool.
 */
using ShineEngine;

public class RefreshPiggyBankResponse:HGameResponse
{
	public const int dataID=15404;
	
	/// <summary>
	/// 外币存储数
	/// </summary>
	public PiggyData dataDO;
	
	public RefreshPiggyBankResponse()
	{
		_dataID=15404;
	}
	
	/// <summary>
	/// execute is empty, so the decoded dataDO reaches other code only through the field.
	/// </summary>
	protected override void execute()
	{
	}
	
	public override string getDataClassName()
	{
		return "RefreshPiggyBankResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		// A PiggyData instance is kept directly, another accepted type is shadow-copied into a new
		// PiggyData, and a null read leaves dataDO null.
		BaseData dataDOT=stream.readDataFullNotNull();
		if(dataDOT!=null)
		{
			if(dataDOT is PiggyData)
			{
				this.dataDO=(PiggyData)dataDOT;
			}
			else
			{
				this.dataDO=new PiggyData();
				if(!(dataDOT.GetType().IsAssignableFrom(typeof(PiggyData))))
				{
					stream.throwTypeReadError(typeof(PiggyData),dataDOT.GetType());
				}
				this.dataDO.shadowCopy(dataDOT);
			}
		}
		else
		{
			this.dataDO=null;
		}
		
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("dataDO");
		writer.sb.Append(':');
		if(this.dataDO!=null)
		{
			this.dataDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("PiggyData=null");
		}
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.dataDO=null;
	}
}
