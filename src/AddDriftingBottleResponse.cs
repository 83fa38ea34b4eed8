/*
 * Decodes one drifting bottle from the server, adds it through hme.driftingBottle and then raises
 * the AddDriftingBottle game event with the same object. The read, debug-print and release steps
 * touch only the single bottle field.
 */
using ShineEngine;

public class AddDriftingBottleResponse : HGameResponse
{
	/** 瓶子 */
	public DriftingBottleBottleData bottle;

	public const int dataID = 15315;

	public AddDriftingBottleResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "AddDriftingBottleResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		// An exact DriftingBottleBottleData is kept, an object of one of its base types is
		// shadow-copied into a new DriftingBottleBottleData, other types go to throwTypeReadError,
		// and null stays null.
		BaseData bottleT=stream.readDataFullNotNull();
		if(bottleT!=null)
		{
			if(bottleT is DriftingBottleBottleData)
			{
				bottle=(DriftingBottleBottleData)bottleT;
			}
			else
			{
				bottle=new DriftingBottleBottleData();
				if(!(bottleT.GetType().IsAssignableFrom(typeof(DriftingBottleBottleData))))
				{
					stream.throwTypeReadError(typeof(DriftingBottleBottleData),bottleT.GetType());
				}
				bottle.shadowCopy(bottleT);
			}
		}
		else
		{
			bottle=null;
		}

		stream.endReadObj(_save_mark_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("bottle");
		writer.sb.Append(':');
		if(bottle!=null)
		{
			bottle.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("DriftingBottleBottleData=null");
		}
		writer.writeEnter();
	}

	protected override void execute()
	{
		// AddOneBottle runs before the dispatch, and the event carries the same object that was
		// passed to it.
		hme.driftingBottle.AddOneBottle(bottle);
		me.dispatch(GameEventType.AddDriftingBottle,bottle);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		bottle=null;
	}
}
