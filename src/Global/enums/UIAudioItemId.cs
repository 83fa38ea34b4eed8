/// <summary>
/// UIAudioItemId constants. Sound ids (playSoundByID) meet the code's literal sound ids (1..414, e.g. 1
/// is the music the hall restarts); these show no number, so they take their own range from 10301,
/// clear of every literal sound id.
/// </summary>
public class UIAudioItemId
{
	public const int _common_02=10301;
}
