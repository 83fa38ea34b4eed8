/*
 * Base for requests that carry a function ID. Its write methods put funcID right after the
 * parent's fields and before any subclass fields, because subclasses call base first.
 */
using ShineEngine;

/// <summary>
/// 功能请求基类(带功能ID,先于子类字段写出)
/// </summary>
public abstract class FuncRRequest:HGameRequest
{
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcID;

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		// In the full form, funcID sits in its own object block, separate from any block a
		// subclass opens.
		int _off=stream.startWriteObj();

		stream.writeInt(funcID);

		stream.endWriteObj(_off);
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		// Simple form: the bare int.
		stream.writeInt(funcID);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("funcID");
		writer.sb.Append(':');
		writer.sb.Append(funcID);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Resets funcID to 0 so a pooled request starts without an old ID.
		funcID=0;
	}
}
