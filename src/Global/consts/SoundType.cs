/// <summary>
/// Sound ids. Sound ids (playSoundByID) meet the code's literal sound ids (1..414, e.g. 1 is the music
/// the hall restarts); these show no number, so they take their own range from 10201, clear of every
/// literal sound id.
/// </summary>
public class SoundType
{
	public const int CommonButton=10201;
	
	public const int TaskBotransportGetGoldSound=10202;
	
	public const int FISH_ROD=10203;
	
	public const int FISH_EAT=10204;
	
	public const int FISH_MAX=10205;
	
	public const int FISH_FINISH=10206;
}
