/// <summary>
/// Sound ids. Sound ids (playSoundByID) meet the code's literal sound ids (1..414, e.g. 1 is the music
/// the hall restarts); these show no number, so they take their own range from 10401, clear of every
/// literal sound id.
/// </summary>
public class UIAudioType
{
	public const int TouchCharacter=10401;
}
