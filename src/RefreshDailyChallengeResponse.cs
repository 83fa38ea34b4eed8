/*
 * Decodes a daily challenge refresh holding a single embedded DailyChallengeData and, on execute,
 * passes it to hme.dailyChallenge.onRefreshDailyChallenge. No presence flag comes before the
 * object.
 */
using ShineEngine;

/// <summary>
/// 刷新每日挑战
/// </summary>
public class RefreshDailyChallengeResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15389;

	/// <summary>
	/// 每日挑战数据
	/// </summary>
	public DailyChallengeData dailyChallengeDO;

	public RefreshDailyChallengeResponse ()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshDailyChallengeResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _sizeLen=stream.startReadObj();

		{
			// A DailyChallengeData is kept by reference. A null result leaves the field null, and
			// execute passes it on as is.
			BaseData _bb=stream.readDataFullNotNull();
			if(_bb!=null)
			{
				if(_bb is DailyChallengeData)
				{
					dailyChallengeDO=(DailyChallengeData)_bb;
				}
				else
				{
					dailyChallengeDO=new DailyChallengeData();
					// Any other type must be DailyChallengeData or a base of it to pass this
					// check; its fields are then shallow-copied into the new instance.
					if(!_bb.GetType().IsAssignableFrom(typeof(DailyChallengeData)))
					{
						stream.throwTypeReadError(typeof(DailyChallengeData),_bb.GetType());
					}
					dailyChallengeDO.shadowCopy(_bb);
					
				}
			}
			else
			{
				dailyChallengeDO=null;
			}
			
		}

		stream.endReadObj(_sizeLen);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("dailyChallengeDO");
		writer.sb.Append(':');
		
		if(dailyChallengeDO!=null)
		{
			dailyChallengeDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("DailyChallengeData=null");
		}
		
		writer.writeEnter();
	}
	
	protected override void execute()
	{
		hme.dailyChallenge.onRefreshDailyChallenge(dailyChallengeDO);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.dailyChallengeDO=null;
	}
}
