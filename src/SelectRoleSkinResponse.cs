/*
 * Handles the skin selection result: it reads a skin type and a skin id as ints, and execute
 * applies them through hme.hrole.onChangeSkin with false as the third argument.
 */
using ShineEngine;

/// <summary>
/// 选择角色时装(back)
/// </summary>
public class SelectRoleSkinResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15423;

	/** 角色时装类型 */
	public int type;
	/** 时装编号 */
	public int id;

	public SelectRoleSkinResponse()
	{
		_dataID=15423;
	}
	
	protected override void execute()
	{
		hme.hrole.onChangeSkin(type,id,false);
	}

	public override string getDataClassName()
	{
		return "SelectRoleSkinResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		// type precedes id on the wire. Both are ints, so the order must match the sender.
		type=stream.readInt();

		id=stream.readInt();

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
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		type=0;
		id=0;
	}
}
