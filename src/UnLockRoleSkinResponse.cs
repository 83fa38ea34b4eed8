/*
 * Handles the skin unlock result: it reads an int skin type and a nested RoleSkinData, and execute
 * passes both to hme.hrole.onUnlockSkin.
 */
using ShineEngine;

/// <summary>
/// 解锁角色时装(back)
/// </summary>
public class UnLockRoleSkinResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15424;

	/** 角色时装类型 */
	public int type;
	/** 时装标识 */
	public RoleSkinData roleSkinData;

	public UnLockRoleSkinResponse()
	{
		_dataID=15424;
	}
	
	protected override void execute()
	{
		hme.hrole.onUnlockSkin(type,roleSkinData);
	}

	public override string getDataClassName()
	{
		return "UnLockRoleSkinResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		type=stream.readInt();

		{
			// A decoded RoleSkinData is used as is. Otherwise a new RoleSkinData receives a
			// shallow copy after the type check, which calls throwTypeReadError unless
			// RoleSkinData derives from the decoded type.
			BaseData _data=stream.readDataFullNotNull();
			if(_data!=null)
			{
				if(_data is RoleSkinData)
				{
					roleSkinData=(RoleSkinData)_data;
				}
				else
				{
					roleSkinData=new RoleSkinData();
					if(!_data.GetType().IsAssignableFrom(typeof(RoleSkinData)))
						stream.throwTypeReadError(typeof(RoleSkinData),_data.GetType());
					roleSkinData.shadowCopy(_data);
				}
			}
			else
			{
				roleSkinData=null;
			}
		}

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
		writer.sb.Append("roleSkinData");
		writer.sb.Append(':');
		if(roleSkinData!=null)
		{
			roleSkinData.writeDataString(writer);
		}
		else
		{
			// Null skin data prints as RoleSkinData=null rather than being dereferenced.
			writer.sb.Append("RoleSkinData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		type=0;
		// Only the reference is dropped on release, and type goes back to 0.
		roleSkinData=null;
	}
}
