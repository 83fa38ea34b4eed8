/*
 * Static logging and error helpers over Unity's Debug class, each joining its arguments with
 * StringUtils.objectsToString, plus a Stopwatch used as a millisecond timer. print, log and
 * localLog all write to Debug.Log in the same way. throwError always logs, and it throws only
 * under ShineSetting.needError, so its callers must also cope with execution continuing.
 */
using System;
using System.Diagnostics;

namespace ShineEngine
{
	/// <summary>
	/// 控制(日志,报错,计时)
	/// </summary>
	public class Ctrl
	{
		/// <summary>
		/// 启动计时
		/// </summary>
		private static Stopwatch _watch=Stopwatch.StartNew();

		/// <summary>
		/// 启动后经过的毫秒
		/// </summary>
		public static long getTimer()
		{
			// Counts from when Ctrl's static fields were initialized, not from any game event.
			return _watch.ElapsedMilliseconds;
		}

		/// <summary>
		/// 打印
		/// </summary>
		public static void print(params object[] args)
		{
			UnityEngine.Debug.Log(StringUtils.objectsToString(args));
		}

		/// <summary>
		/// 日志
		/// </summary>
		public static void log(params object[] args)
		{
			UnityEngine.Debug.Log(StringUtils.objectsToString(args));
		}

		/// <summary>
		/// 调试日志(ShineSetting.needDebugLog时输出)
		/// </summary>
		public static void debugLog(params object[] args)
		{
			// Returns before formatting, so the arguments are not joined into a string when debug
			// logging is off.
			if(!ShineSetting.needDebugLog)
				return;

			UnityEngine.Debug.Log(StringUtils.objectsToString(args));
		}

		/// <summary>
		/// 警告日志
		/// </summary>
		public static void warnLog(params object[] args)
		{
			UnityEngine.Debug.LogWarning(StringUtils.objectsToString(args));
		}

		/// <summary>
		/// 错误日志
		/// </summary>
		public static void errorLog(params object[] args)
		{
			UnityEngine.Debug.LogError(StringUtils.objectsToString(args));
		}

		/// <summary>
		/// 错误日志(异常)
		/// </summary>
		public static void errorLog(Exception e)
		{
			UnityEngine.Debug.LogError(e.ToString());
		}

		/// <summary>
		/// 本地日志(只在本地输出)
		/// </summary>
		public static void localLog(params object[] args)
		{
			UnityEngine.Debug.Log(StringUtils.objectsToString(args));
		}

		/// <summary>
		/// 本地错误日志
		/// </summary>
		public static void localLogError(params object[] args)
		{
			UnityEngine.Debug.LogError(StringUtils.objectsToString(args));
		}

		/// <summary>
		/// 本地错误日志(异常)
		/// </summary>
		public static void localLogError(Exception e)
		{
			UnityEngine.Debug.LogError(e.ToString());
		}

		/// <summary>
		/// 按日志类型输出(1:普通,2:警告,3:错误)
		/// </summary>
		public static void toLog(string str,int type)
		{
			// Type 1, and any value other than 2 or 3, goes to Debug.Log.
			switch(type)
			{
				case 2:
				{
					UnityEngine.Debug.LogWarning(str);
				}
					break;
				case 3:
				{
					UnityEngine.Debug.LogError(str);
				}
					break;
				default:
				{
					UnityEngine.Debug.Log(str);
				}
					break;
			}
		}

		/// <summary>
		/// 报错(输出错误日志,ShineSetting.needError时抛出异常)
		/// </summary>
		public static void throwError(params object[] args)
		{
			string str=StringUtils.objectsToString(args);
			// The error is logged before the throw decision, so it appears even when needError is
			// false and the caller goes on, as createRequest and createData do by returning null.
			UnityEngine.Debug.LogError(str);

			if(ShineSetting.needError)
			{
				throw new Exception(str);
			}
		}
	}
}
