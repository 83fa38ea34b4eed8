/*
 * Handles the sign-in result: it reads the last login time as a long, then the accumulated and
 * continuous day counts as ints. execute passes all three to hme.signIn.SignInResult in that
 * order.
 */
using ShineEngine;

/// <summary>
/// 签到结果(back)
/// </summary>
public class SignInResultResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15722;

	/** 最后登录时间 */
	public long lastLoginTime;
	/** 累计天数 */
	public int accumulatedDay;
	/** 连续天数 */
	public int continuousDay;

	public SignInResultResponse()
	{
		_dataID=15722;
	}

	

	public override string getDataClassName()
	{
		return "SignInResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		// The long comes first; reading the ints before it would shift all three values.
		lastLoginTime=stream.readLong();

		accumulatedDay=stream.readInt();

		continuousDay=stream.readInt();

		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("lastLoginTime");
		writer.sb.Append(':');
		writer.sb.Append(lastLoginTime);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("accumulatedDay");
		writer.sb.Append(':');
		writer.sb.Append(accumulatedDay);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("continuousDay");
		writer.sb.Append(':');
		writer.sb.Append(continuousDay);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		lastLoginTime=0;
		accumulatedDay=0;
		continuousDay=0;
	}
	
	protected override void execute()
	{
		// The argument order matches the read order: time, accumulated days, continuous days.
		hme.signIn.SignInResult(lastLoginTime, accumulatedDay, continuousDay);
	}
}
