/*
 * Reads, writes and deletes serialized BaseData files under Application.persistentDataPath.
 * Failures are logged with Ctrl.errorLog and never thrown to the caller.
 */
using System;
using System.IO;
using System.Text;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 本地数据文件工具(存于persistentDataPath下)
/// </summary>
public class LocalFileTool
{
	/// <summary>
	/// 文件完整路径
	/// </summary>
	public static string getPath(string name)
	{
		return Path.Combine(Application.persistentDataPath,name);
	}

	/// <summary>
	/// 文件名用的键(账号与平台的十六进制,避免非法字符)
	/// </summary>
	public static string makeKey(string uid,string platform)
	{
		// Example: uid "a" and platform "b" give "a_b", UTF-8 bytes 61 5F 62, key "615F62". Null
		// parts count as empty.
		byte[] bytes=Encoding.UTF8.GetBytes((uid ?? "")+"_"+(platform ?? ""));
		return Convert.ToHexString(bytes);
	}

	/// <summary>
	/// 写数据到文件(完整版,带数据ID)
	/// </summary>
	public static void writeData(string name,BaseData data)
	{
		BytesWriteStream stream=new BytesWriteStream();
		stream.writeDataFullNotNull(data);

		string path=getPath(name);

		try
		{
			string dir=Path.GetDirectoryName(path);

			if(!string.IsNullOrEmpty(dir))
				Directory.CreateDirectory(dir);

			// Writing to a temporary file and then moving it over the target means an interrupted
			// write leaves the previous file untouched.
			string temp=path+".tmp";
			File.WriteAllBytes(temp,stream.getByteArray());
			File.Move(temp,path,true);
		}
		catch(Exception e)
		{
			Ctrl.errorLog("写本地文件失败:",path,e.Message);
		}
	}

	/// <summary>
	/// 从文件读数据(没有或读错为null)
	/// </summary>
	public static BaseData readData(string name)
	{
		string path=getPath(name);

		if(!File.Exists(path))
			return null;

		try
		{
			BytesReadStream stream=new BytesReadStream(File.ReadAllBytes(path));
			// Returns null on any read or parse error, the same as for a missing file.
			return stream.readDataFullNotNull();
		}
		catch(Exception e)
		{
			Ctrl.errorLog("读本地文件失败:",path,e.Message);
			return null;
		}
	}

	/// <summary>
	/// 删除文件
	/// </summary>
	public static void delete(string name)
	{
		string path=getPath(name);

		try
		{
			if(File.Exists(path))
				File.Delete(path);
		}
		catch(Exception e)
		{
			Ctrl.errorLog("删除本地文件失败:",path,e.Message);
		}
	}
}
