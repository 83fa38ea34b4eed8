/// <summary>
/// AudioEnum constants. Sound ids (playSoundByID) meet the code's literal sound ids (1..414, e.g. 1 is
/// the music the hall restarts); these show no number, so they take their own range from 10001, clear
/// of every literal sound id.
/// </summary>
public class AudioEnum
{
	public const int Click=10001;
	
	public const int close=10002;
	
	public const int CloseSoundA=10003;
	
	public const int CloseSoundB=10004;
	
	public const int CloseSoundC=10005;
	
	public const int EXCAVATE_START=10006;
	
	public const int fixed_audio_click=10007;
	
	public const int UI_Click=10008;
}
