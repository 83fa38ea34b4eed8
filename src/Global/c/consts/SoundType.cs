/// <summary>
/// Sound ids. The code shows no numbers for them: they are numbered in order from 1, so that each is
/// distinct and none is 0.
/// </summary>
public class SoundType
{
	public const int CommonButton=1;
	
	public const int TaskBotransportGetGoldSound=2;
	
	public const int FISH_ROD=3;
	
	public const int FISH_EAT=4;
	
	public const int FISH_MAX=5;
	
	public const int FISH_FINISH=6;
}
