/// <summary>
/// FuncToolType constants. OperationsActivity1 and TaoFamousManager both fetch the tool OperationsActivity1Tool
/// registers under type 101; the code shows no numbers for the others: they are numbered in name order from 1, so
/// that each is distinct and none is 0.
/// </summary>
public class FuncToolType
{
	public const int DanGrading=1;
	
	public const int ExchangeShop=2;
	
	public const int OperationsActivity1=101;
	
	public const int PlayerType_ExchangeShop=4;
	
	public const int TaoFamousManager=101;
}
