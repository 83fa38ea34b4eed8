/*
 * Builds an outgoing login request carrying a Web identity token and a one-time authorization
 * code. create takes a pooled instance from BytesControl and fills both strings. Serialization
 * writes them as two UTF strings.
 */
using ShineEngine;

/// <summary>
/// 请求登录平台获取信息
/// </summary>
public class AppleAuthCodeRequest:HGameRequest
{
	/** 数据ID */
	public const int dataID=15815;

	/// <summary>
	/// Web token，用于验证是否为对应账户
	/// </summary>
	public string identityToken;

	/// <summary>
	/// 唯一 code（可能需要去换长效token）
	/// </summary>
	public string authCode;

	public AppleAuthCodeRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "AppleAuthCodeRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int pos=stream.startWriteObj();
		// authCode is written before identityToken, the reverse of the field declaration order;
		// the receiving side must read them in this order.
		stream.writeUTF(authCode);
		stream.writeUTF(identityToken);
		stream.endWriteObj(pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("authCode");
		writer.sb.Append(':');
		writer.sb.Append(authCode);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("identityToken");
		writer.sb.Append(':');
		writer.sb.Append(identityToken);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Release resets both strings to empty rather than null, so a pooled instance reused
		// without create writes empty strings.
		authCode="";
		identityToken="";
	}

	public static AppleAuthCodeRequest create(string authCode,string identityToken)
	{
		AppleAuthCodeRequest re=(AppleAuthCodeRequest)BytesControl.createRequest(dataID);
		re.authCode = authCode;
		re.identityToken = identityToken;
		return re;
	}
}
