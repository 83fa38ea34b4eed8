/*
 * Turns server-sent groups of text key-value rows into typed config objects by reflection.
 * refreshData stores the data and empties the cache; getAIConfig converts a named group the first
 * time it is asked for and caches the list. The class comes from the group name ("G", the name
 * capitalized, "Config"), and each key of a row sets the public instance field of the same name
 * through parseValue.
 */
using System;
using System.Globalization;
using System.Reflection;
using ShineEngine;

/// <summary>
/// 远程配置(服务器下发的AI配置):按名字取一组配置对象,每行文本键值填到对应配置类(G+名字首字母大写+Config)的同名字段
/// </summary>
public class GAIConfigControl
{
	/// <summary>
	/// 远程配置数据
	/// </summary>
	private AIConfigData _data;

	/// <summary>
	/// 已转换的配置组
	/// </summary>
	private SMap<string,SList<object>> _cache=new SMap<string,SList<object>>();

	/// <summary>
	/// 设置远程配置数据(服务器下发)
	/// </summary>
	public void refreshData(AIConfigData data)
	{
		_data=data;
		_cache.clear();
	}

	/// <summary>
	/// 取一组远程配置(没有或已过期为null)
	/// </summary>
	public SList<object> getAIConfig(string key)
	{
		if(_data==null || _data.configMap==null)
			return null;

		// A positive cacheTime earlier than now means expired: null is returned even for a cached
		// group. A cacheTime of 0 or less never expires.
		if(_data.cacheTime>0 && _data.cacheTime<DateControl.getTimeMillis())
			return null;

		SList<object> re;

		// Checked after expiry, so an expired group is not served from the cache.
		if(_cache.tryGetValue(key,out re))
			return re;

		SList<SMap<string,string>> rows=_data.configMap.get(key);

		if(rows==null)
			return null;

		Type type=findConfigType(key);

		if(type==null)
		{
			// The failure is not cached, so the lookup and the log repeat on every call.
			Ctrl.errorLog("找不到远程配置对应的类:",key);
			return null;
		}

		re=new SList<object>(rows.size());

		for(int i=0,len=rows.size();i<len;++i)
		{
			re.add(makeConfig(type,rows.get(i)));
		}

		_cache.put(key,re);
		return re;
	}

	/// <summary>
	/// 配置类(名字首字母大写,前加G后加Config)
	/// </summary>
	private static Type findConfigType(string key)
	{
		if(string.IsNullOrEmpty(key))
			return null;

		// "battle" becomes "GBattleConfig"; the name has no namespace, so only types in the global
		// namespace are found.
		string name="G"+char.ToUpperInvariant(key[0])+key.Substring(1)+"Config";

		return typeof(GAIConfigControl).Assembly.GetType(name);
	}

	/// <summary>
	/// 建一个配置对象并按字段名填值
	/// </summary>
	private static object makeConfig(Type type,SMap<string,string> row)
	{
		object re=Activator.CreateInstance(type);

		if(row==null)
			return re;

		row.forEach((k,v)=>
		{
			// Keys with no matching public instance field are skipped; properties are never set.
			FieldInfo field=type.GetField(k,BindingFlags.Instance | BindingFlags.Public);

			if(field==null)
				return;

			try
			{
				field.SetValue(re,parseValue(field.FieldType,v));
			}
			catch(Exception e)
			{
				// A value that fails to convert leaves the field at its default and the rest of
				// the row goes on.
				Ctrl.warnLog("远程配置字段解析失败:",type.Name,k,v,e.Message);
			}
		});

		return re;
	}

	/// <summary>
	/// 文本转字段值(基本类型,数组以逗号分隔)
	/// </summary>
	private static object parseValue(Type type,string str)
	{
		if(type==typeof(string))
			return str;

		if(type.IsArray)
		{
			Type elem=type.GetElementType();
			// "1, 2,3" gives elements 1, 2 and 3 after trimming; empty text gives an empty array.
			string[] arr=string.IsNullOrEmpty(str) ? new string[0] : str.Split(',');
			Array re=Array.CreateInstance(elem,arr.Length);

			for(int i=0;i<arr.Length;++i)
			{
				re.SetValue(parseValue(elem,arr[i].Trim()),i);
			}

			return re;
		}

		if(string.IsNullOrEmpty(str))
			return type.IsValueType ? Activator.CreateInstance(type) : null;

		if(type==typeof(bool))
			return str=="1" || str.Equals("true",StringComparison.OrdinalIgnoreCase);

		// The invariant culture makes "1.5" parse the same under every locale.
		return Convert.ChangeType(str,type,CultureInfo.InvariantCulture);
	}
}
