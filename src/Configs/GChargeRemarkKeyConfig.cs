/*
 * Maps a remark type number to a JSON property name and uses that mapping to build and read charge
 * remarks stored as JSON objects. getJsonKey resolves the name through getG, falling back to the
 * number as text. Both setJsonValue and getJsonValue go through getJsonKey, so a value written for
 * a type is read back under the same key. The table itself loads like the other configs, with
 * merges trimmed by the "gChargeRemarkKey" removal list.
 */
using System;
using ShineEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// chargeRemarkKey表配置
/// </summary>
public class GChargeRemarkKeyConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// json key
	/// </summary>
	public string jsonKey;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GChargeRemarkKeyConfig> _dic=new IntObjectMap<GChargeRemarkKeyConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GChargeRemarkKeyConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GChargeRemarkKeyConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GChargeRemarkKeyConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gChargeRemarkKey");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取备注类型的json键(没有配置时为类型号)
	/// </summary>
	public static string getJsonKey(int type)
	{
		GChargeRemarkKeyConfig config=getG(type);

		if(config==null)
			return type.ToString();

		return config.jsonKey;
	}

	/// <summary>
	/// 生成只含一个类型值的充值备注(json对象)
	/// </summary>
	public static string setJsonValue(int type,string value)
	{
		JObject obj=new JObject();
		obj[getJsonKey(type)]=value;
		// Formatting.None gives compact text; for example, an unmapped type 12 with value "a"
		// produces {"12":"a"}.
		return obj.ToString(Formatting.None);
	}

	/// <summary>
	/// 从充值备注取类型的值(没有为空串)
	/// </summary>
	public static string getJsonValue(string remark,int type)
	{
		if(string.IsNullOrEmpty(remark))
			return "";

		JObject obj;

		try
		{
			obj=JObject.Parse(remark);
		}
		catch(JsonException)
		{
			// Text that fails to parse as a JSON object is treated the same as an absent value.
			return "";
		}

		JToken token=obj[getJsonKey(type)];

		if(token==null)
			return "";

		// A string value comes back as its raw text, without quotes.
		return token.ToString();
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		jsonKey=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(id);

		stream.writeUTF(jsonKey);

		stream.endWriteObj(_off);
	}
}
