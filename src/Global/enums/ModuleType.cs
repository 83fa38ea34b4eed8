/// <summary>
/// Resource column layouts (GCommonColumnConfig ids) of the escape screen. The code shows no numbers:
/// they follow in order from 1.
/// </summary>
public enum ModuleType
{
	none=1,
	
	pubg=2,
	
	activity=3,
}
