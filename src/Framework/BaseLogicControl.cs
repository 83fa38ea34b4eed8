/*
 * Base text and item helpers: text formatting with positional arguments, and item data creation.
 * The virtual overloads carry the work and can be replaced; the other overloads forward to them.
 */
using System;
using System.Text;
using ShineEngine;

/// <summary>
/// 基础逻辑控制(文本替换、物品构造)
/// </summary>
public class BaseLogicControl
{
	/// <summary>
	/// 替换文本(按类型),参数依次填入{0}{1}...,并把转义的换行还原
	/// </summary>
	public virtual string replaceText(int type,string text,params object[] args)
	{
		if(string.IsNullOrEmpty(text))
			return text;

		// Literal backslash-n pairs become real newlines even when there are no arguments.
		string re=text.Replace("\\n","\n");

		if(args==null || args.Length==0)
			return re;

		StringBuilder sb=new StringBuilder(re);

		for(int i=0;i<args.Length;++i)
		{
			object v=args[i];
			// Every occurrence of each index is replaced, and a null argument becomes empty text:
			// "{0}/{1}" with (3, null) gives "3/".
			sb.Replace("{"+i+"}",v!=null ? v.ToString() : "");
		}

		return sb.ToString();
	}

	/// <summary>
	/// 替换文本(通用类型)
	/// </summary>
	public string replaceText(string text,params object[] args)
	{
		return replaceText(0,text,args);
	}

	/// <summary>
	/// 创建物品数据(配置已绑定)
	/// </summary>
	public virtual ItemData createItem(int id,int num)
	{
		ItemData re=new ItemData();
		re.id=id;
		re.num=num;
		// makeConfig runs after id and num are set.
		re.makeConfig();
		return re;
	}

	/// <summary>
	/// 创建物品数据(key:物品id,value:数量)
	/// </summary>
	public ItemData createItem(DIntData data)
	{
		// key is taken as the item id, value as the count.
		return createItem(data.key,data.value);
	}
}
