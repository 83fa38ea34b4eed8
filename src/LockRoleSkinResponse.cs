/*
 * Handles the lock-skin result: it reads a skin type and a skin id as two ints and hands them to
 * hme.hrole.doLockRoleSkin in execute.
 */
using ShineEngine;

/// <summary>
/// 锁定角色时装(back)
/// </summary>
public class LockRoleSkinResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15343;

	/** 角色时装类型 */
	public int type;
	/** 时装标识 */
	public int skinId;

	public LockRoleSkinResponse()
	{
		_dataID=15343;
	}

	

	public override string getDataClassName()
	{
		return "LockRoleSkinResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		// type is read before skinId. Swapping the reads would swap the values passed to
		// doLockRoleSkin, and since both are ints nothing would catch it.
		type=stream.readInt();

		skinId=stream.readInt();

		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("skinId");
		writer.sb.Append(':');
		writer.sb.Append(skinId);
		writer.writeEnter();
	}
	
	protected override void execute()
	{
		hme.hrole.doLockRoleSkin(type,skinId);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		type=0;
		skinId=0;
	}
}
