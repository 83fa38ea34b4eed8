/*
 * Handles the rename result: it reads the new name and the updated change count, and execute
 * passes both to hme.hrole.onChangeName.
 */
using ShineEngine;

/// <summary>
/// 改名结果(back)
/// </summary>
public class ChangeRoleNameByCostResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15322;

	/** 名字 */
	public string name;
	/** 改名次数 */
	public int changeNameTimes;

	public ChangeRoleNameByCostResponse()
	{
		_dataID=15322;
	}
	
	protected override void execute()
	{
		hme.hrole.onChangeName(name,changeNameTimes);
	}

	public override string getDataClassName()
	{
		return "ChangeRoleNameByCostResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The string comes before the int, and the read order must match the order the server
		// wrote them in.
		int _off1=stream.startReadObj();

		name=stream.readUTF();

		changeNameTimes=stream.readInt();

		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("name");
		writer.sb.Append(':');
		writer.sb.Append(name);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("changeNameTimes");
		writer.sb.Append(':');
		writer.sb.Append(changeNameTimes);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Resets to an empty string and zero so that a released instance holds no stale name or
		// count.
		name="";
		changeNameTimes=0;
	}
}
