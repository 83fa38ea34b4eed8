/// <summary>
/// FuncToolType constants: the numbers the tools pass to their base (OperationsActivity1Tool 101, PlayerDanGradingTool
/// 104); each pair of names one tool is made and found under has one number; the exchange shop's, which the code does
/// not show, is 102, clear of the others.
/// </summary>
public class FuncToolType
{
	public const int DanGrading=104;
	
	public const int ExchangeShop=102;
	
	public const int OperationsActivity1=101;
	
	public const int PlayerType_ExchangeShop=102;
	
	public const int TaoFamousManager=101;
}
