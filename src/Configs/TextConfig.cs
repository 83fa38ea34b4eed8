using System;
using ShineEngine;

/// <summary>
/// text表配置
/// </summary>
public class TextConfig:BaseConfig
{
	/// <summary>
	/// key
	/// </summary>
	public string key;

	/// <summary>
	/// zh cn
	/// </summary>
	public string zh_CN;

	/// <summary>
	/// en us
	/// </summary>
	public string en_US;

	/// <summary>
	/// zh tw
	/// </summary>
	public string zh_TW;

	/// <summary>
	/// fr fr
	/// </summary>
	public string fr_FR;

	/// <summary>
	/// de de
	/// </summary>
	public string de_DE;

	/// <summary>
	/// ja jp
	/// </summary>
	public string ja_JP;

	/// <summary>
	/// ko kr
	/// </summary>
	public string ko_KR;

	/// <summary>
	/// ru ru
	/// </summary>
	public string ru_RU;

	/// <summary>
	/// po po
	/// </summary>
	public string po_PO;

	/// <summary>
	/// it it
	/// </summary>
	public string it_IT;

	/// <summary>
	/// es es
	/// </summary>
	public string es_ES;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static SMap<string,TextConfig> _dic=new SMap<string,TextConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(SMap<string,TextConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(SMap<string,TextConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("text");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(keys[i]);
		}
	}

	/// <summary>
	/// 获取键的当前语言文本(没有该键时返回键本身)
	/// </summary>
	public static string getText(string key)
	{
		if(string.IsNullOrEmpty(key))
			return "";

		TextConfig config=_dic.get(key);

		if(config==null)
			return key;

		return config.getCurrentText();
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		key=stream.readUTF();

		zh_CN=stream.readUTF();

		en_US=stream.readUTF();

		zh_TW=stream.readUTF();

		fr_FR=stream.readUTF();

		de_DE=stream.readUTF();

		ja_JP=stream.readUTF();

		ko_KR=stream.readUTF();

		ru_RU=stream.readUTF();

		po_PO=stream.readUTF();

		it_IT=stream.readUTF();

		es_ES=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(key);

		stream.writeUTF(zh_CN);

		stream.writeUTF(en_US);

		stream.writeUTF(zh_TW);

		stream.writeUTF(fr_FR);

		stream.writeUTF(de_DE);

		stream.writeUTF(ja_JP);

		stream.writeUTF(ko_KR);

		stream.writeUTF(ru_RU);

		stream.writeUTF(po_PO);

		stream.writeUTF(it_IT);

		stream.writeUTF(es_ES);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 当前语言(CommonSetting.languageType:1中文,2英文,3繁体,4法,5德,6日,7韩,8俄,9葡,10意,11西)的文本,没有时取英文
	/// </summary>
	public string getCurrentText()
	{
		switch(CommonSetting.languageType)
		{
			case 1:
				return zh_CN;
			case 2:
				return en_US;
			case 3:
				return zh_TW;
			case 4:
				return fr_FR;
			case 5:
				return de_DE;
			case 6:
				return ja_JP;
			case 7:
				return ko_KR;
			case 8:
				return ru_RU;
			case 9:
				return po_PO;
			case 10:
				return it_IT;
			case 11:
				return es_ES;
		}

		return en_US;
	}
}
