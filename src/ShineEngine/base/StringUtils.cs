/*
 * Static string helpers for null-aware joining, formatting, splitting, whitespace stripping,
 * numbered placeholder replacement and rich-text color tags.
 */
using System;
using System.Text;

namespace ShineEngine
{
	/// <summary>
	/// 字符串工具
	/// </summary>
	public class StringUtils
	{
		/// <summary>
		/// 是否为null或空串
		/// </summary>
		public static bool isNullOrEmpty(string str)
		{
			return string.IsNullOrEmpty(str);
		}

		/// <summary>
		/// 把一组对象用空格连成字符串(null写作"null")
		/// </summary>
		public static string objectsToString(object[] args)
		{
			if(args==null)
				return "null";

			// A single element skips the builder; an empty array falls through to the loop and
			// gives an empty string.
			if(args.Length==1)
				return args[0]!=null ? args[0].ToString() : "null";

			StringBuilder sb=new StringBuilder();

			for(int i=0;i<args.Length;++i)
			{
				if(i>0)
					sb.Append(' ');

				// Example: {1,null,"a"} gives "1 null a".
				sb.Append(args[i]!=null ? args[i].ToString() : "null");
			}

			return sb.ToString();
		}

		/// <summary>
		/// 格式化({0}形式)
		/// </summary>
		public static string format(string str,params object[] args)
		{
			return string.Format(str,args);
		}

		/// <summary>
		/// 按字符分割
		/// </summary>
		public static string[] split(string str,char sign)
		{
			return str.Split(sign);
		}

		/// <summary>
		/// 去掉所有空白字符
		/// </summary>
		public static string trimAll(string str)
		{
			if(string.IsNullOrEmpty(str))
				return str;

			StringBuilder sb=new StringBuilder(str.Length);

			foreach(char c in str)
			{
				// char.IsWhiteSpace also drops tabs and line breaks anywhere in the text, so " a
				// b\n" becomes "ab".
				if(!char.IsWhiteSpace(c))
					sb.Append(c);
			}

			return sb.ToString();
		}

		/// <summary>
		/// 用参数替换文本中的$1,$2...(第n个参数替换$n)
		/// </summary>
		public static string replaceWithSign(string str,params object[] args)
		{
			if(string.IsNullOrEmpty(str) || args==null)
				return str;

			//从大号往小号替换,避免$1替换掉$10的前缀
			for(int i=args.Length;i>=1;--i)
			{
				object arg=args[i-1];
				// Example: "$1-$2" with {"x","y"} becomes "x-y"; a null argument removes its
				// placeholder.
				str=str.Replace("$"+i,arg!=null ? arg.ToString() : "");
			}

			return str;
		}

		/// <summary>
		/// 加颜色标签(富文本)
		/// </summary>
		public static string getColorStr(string str,string color)
		{
			// The color text is inserted as given, for example "red" or "#ff0000", inside Unity's
			// color tag.
			return "<color="+color+">"+str+"</color>";
		}
	}
}
