/*
 * Handles the server message that switches the current player account. It reads four strings from
 * the stream, logs the uid and platform, and saves all four values in PlayerPrefs under the key
 * changeAccount. toReadBytesFull must run before execute so the fields are filled, and toRelease
 * blanks them to empty strings afterwards.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 改变当前玩家账号(back)
/// </summary>
public class ChangePlayerAccountResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15429;

	/** 当前账号 */
	public string uid;
	/** 级别 */
	public string level;
	/** 名字 */
	public string name;
	/** 平台 */
	public string platform;

	public ChangePlayerAccountResponse()
	{
		_dataID=15429;
	}

	

	public override string getDataClassName()
	{
		return "ChangePlayerAccountResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// Fields are read in the sender's order (uid, platform, name, level), which differs from
		// the declaration order; reordering these reads would shift every value into the wrong
		// field.
		int _off1=stream.startReadObj();

		uid=stream.readUTF();

		platform=stream.readUTF();

		name=stream.readUTF();

		level=stream.readUTF();

		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("uid");
		writer.sb.Append(':');
		writer.sb.Append(uid);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("platform");
		writer.sb.Append(':');
		writer.sb.Append(platform);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("name");
		writer.sb.Append(':');
		writer.sb.Append(name);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();
	}
	
	protected override void execute()
	{
		Ctrl.log("改变当前玩家账号 USER_UID:"+uid+ " USER_PLATFORM:"+ platform);
		// Saved as one underscore-joined string, e.g. uid 42, platform p, name n and level 7 give
		// 42_p_n_7.
		PlayerPrefs.SetString("changeAccount", uid + "_" + platform+"_"+name+"_"+level);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		uid="";
		platform="";
		name="";
		level="";
	}
}
