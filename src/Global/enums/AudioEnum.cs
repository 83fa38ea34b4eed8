/// <summary>
/// AudioEnum constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class AudioEnum
{
	public const int Click=1;
	
	public const int close=2;
	
	public const int CloseSoundA=3;
	
	public const int CloseSoundB=4;
	
	public const int CloseSoundC=5;
	
	public const int EXCAVATE_START=6;
	
	public const int fixed_audio_click=7;
	
	public const int UI_Click=8;
}
