/*
 * Keeps named wall-clock timings with optional key/value tags for debug logging. BeginSample
 * creates a TimeDebugData that records DateTime.Now, and EndSample stores the elapsed milliseconds
 * in it. AddParams tags a sample, and GetString or DebugLog formats it. AddParams ignores an
 * unknown name, and GetString returns an empty string for one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TimeDebugManager : Singleton<TimeDebugManager>
{
	public void BeginSample(string sampleName)
	{
		if (datas.ContainsKey(sampleName))
		{
			// Beginning a name again replaces the old entry, so its tags and time are lost.
			datas.Remove(sampleName);
		}
		datas.Add(sampleName, new TimeDebugData(sampleName));
	}

	public void EndSample(string sampleName)
	{
		if (!datas.ContainsKey(sampleName))
		{
			Debug.LogError(sampleName + " 没有设置起始位置");
			return;
		}
		// Each call measures again from the same start, so repeated ends give growing times.
		datas[sampleName].EndSample();
	}

	public void AddParams(string sampleName, string key, string value)
	{
		if (!datas.ContainsKey(sampleName))
		{
			return;
		}
		datas[sampleName].AddParams(key, value);
	}

	private Dictionary<string, TimeDebugData> datas = new Dictionary<string, TimeDebugData>();

	public string GetString(string sampleName)
	{
		if (!datas.ContainsKey(sampleName))
		{
			return string.Empty;
		}
		return datas[sampleName].ToString();
	}

	public void DebugLog(string sampleName, params string[] str)
	{
		string text = GetString(sampleName);
		string[] array = str;
		foreach (string value in array)
		{
			// Extras are appended with no separator, and the result is always logged at error
			// level.
			text += value;
		}
		Debug.LogError(text);
	}

	public void Clear()
	{
		datas.Clear();
	}

	public class TimeDebugData
	{
		public Dictionary<string, string> paramsArray = new Dictionary<string, string>();

		public double time;

		public string sampleName;

		private DateTime st;

		public TimeDebugData(string sampleName)
		{
			this.sampleName = sampleName;
			BeginSample();
		}

		public void BeginSample()
		{
			st = DateTime.Now;
		}

		public void EndSample()
		{
			// Until this runs, time stays 0 in the formatted output.
			time = (DateTime.Now - st).TotalMilliseconds;
		}

		public void AddParams(string key, string value)
		{
			if (paramsArray.ContainsKey(key))
			{
				paramsArray[key] = value;
			}
			else
			{
				paramsArray.Add(key, value);
			}
		}

		public override string ToString()
		{
			// Produces text such as "sampleName:load,Time:12.5,k:v", with one ",key:value" pair
			// per tag in dictionary order.
			string text = "sampleName:" + sampleName;
			text = text + ",Time:" + time;
			foreach (KeyValuePair<string, string> item in paramsArray)
			{
				text += ",";
				text = text + item.Key + ":" + item.Value;
			}
			return text;
		}
	}
}
