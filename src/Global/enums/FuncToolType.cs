/// <summary>
/// FuncToolType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class FuncToolType
{
	public const int DanGrading=1;
	
	public const int ExchangeShop=2;
	
	public const int OperationsActivity1=3;
	
	public const int PlayerType_ExchangeShop=4;
	
	public const int TaoFamousManager=5;
}
