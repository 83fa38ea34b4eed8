namespace ShineEngine
{
	/// <summary>
	/// UI原始图片(基础版)
	/// </summary>
	public class UIRawImageBase:UIRawImage
	{
	}
}
