namespace ShineEngine
{
	/// <summary>
	/// 多语言UI文本(文字由调用方按当前语言给出)
	/// </summary>
	public class UII18NText:UIText
	{
	}
}
