using System.Collections.Generic;
using ShineEngine;

/// <summary>
/// 登录阶段的多语言文本(配置加载前可用):按文本ID与语言登记,按当前语言取
/// </summary>
public class LanguageRegisterTool
{
	/// <summary>
	/// 所选语言的存储键
	/// </summary>
	public const string LanguageSaveKey="login_language";

	/// <summary>
	/// 当前语言
	/// </summary>
	private int _language=CommonSetting.languageType;

	/// <summary>
	/// 文本(文本ID:语言:文本)
	/// </summary>
	private Dictionary<int,Dictionary<int,string>> _dic=new Dictionary<int,Dictionary<int,string>>();

	/// <summary>
	/// 设置当前语言
	/// </summary>
	public void setLanguage(int type)
	{
		_language=type;
	}

	/// <summary>
	/// 当前语言的文本(当前语言没有时取默认语言,都没有为空串)
	/// </summary>
	public string getCurLanguage(int id)
	{
		Dictionary<int,string> dic;

		if(!_dic.TryGetValue(id,out dic))
		{
			Ctrl.warnLog("未登记的登录文本:",id);
			return "";
		}

		string re;

		if(dic.TryGetValue(_language,out re))
			return re;

		if(dic.TryGetValue(CommonSetting.languageType,out re))
			return re;

		return "";
	}
}
