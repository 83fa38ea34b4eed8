/*
 * String extension helpers: null-or-empty checks, an ordinal prefix test, a substring cut by start
 * and end, and parsing a separated list of integers into an SSet.
 */
using System;
using ShineEngine;

/// <summary>
/// 扩展的通用方法(字符串)
/// </summary>
public static class ExtendMethodUtils
{
	/// <summary>
	/// 字符串是否为null或空
	/// </summary>
	public static bool isEmpty(this string str)
	{
		return string.IsNullOrEmpty(str);
	}

	/// <summary>
	/// 字符串是否为null或空(同isEmpty)
	/// </summary>
	public static bool IsEmpty(this string str)
	{
		return string.IsNullOrEmpty(str);
	}

	/// <summary>
	/// 是否以prefix开头(按字符比较,不看区域设置)
	/// </summary>
	public static bool StartsWithFast(this string str,string prefix)
	{
		return str.StartsWith(prefix,StringComparison.Ordinal);
	}

	/// <summary>
	/// 从start到end(不含)的子串
	/// </summary>
	public static string slice(this string str,int start,int end)
	{
		// The length is end-start, so slice("abcdef",1,4) gives "bcd"; an end below start throws.
		return str.Substring(start,end-start);
	}

	/// <summary>
	/// 按separator拆成int集合(SSet.SerializeSplitEx的反向;空串为空集合)
	/// </summary>
	public static SSet<int> SplitEx(this string str,char separator)
	{
		SSet<int> re=new SSet<int>();

		if(string.IsNullOrEmpty(str))
			return re;

		string[] arr=str.Split(separator);

		for(int i=0;i<arr.Length;++i)
		{
			// int.Parse throws on any piece that is no number, including the empty piece that
			// "1,,2" splits into.
			re.add(int.Parse(arr[i]));
		}

		return re;
	}
}
