using System.IO;

/// <summary>
/// 文件读写工具
/// </summary>
public static class FileUtils
{
	/// <summary>
	/// 读出文件的全部字节
	/// </summary>
	public static byte[] readFileForBytes(string path)
	{
		return File.ReadAllBytes(path);
	}
}
