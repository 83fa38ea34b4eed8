/// <summary>
/// VibrationType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0; the spellings of one vibration (CLICK/Click,
/// LIGHT/Light/light, LIGHT_IMPACT/lightImpact) take one id.
/// </summary>
public class VibrationType
{
	public const int BuildingComplete=1;
	
	public const int Button2=2;
	
	public const int CLICK=3;
	
	public const int Click=CLICK;
	
	public const int COIN=5;
	
	public const int COIN_ADD=6;
	
	public const int col2=7;
	
	public const int confirm=8;
	
	public const int crit=9;
	
	public const int Fast=10;
	
	public const int FLIP_CARD=11;
	
	public const int Fly=12;
	
	public const int Impact=13;
	
	public const int Impact_Heavy=14;
	
	public const int LEVEL_END=15;
	
	public const int LIGHT=16;
	
	public const int Light=LIGHT;
	
	public const int light=LIGHT;
	
	public const int LIGHT_IMPACT=19;
	
	public const int lightImpact=LIGHT_IMPACT;
	
	public const int Medium=21;
	
	public const int Merge=22;
	
	public const int Normal=23;
	
	public const int NotePeek4=24;
	
	public const int OnlyFeedback=25;
	
	public const int PeekGold=26;
	
	public const int Pet=27;
	
	public const int POP=28;
	
	public const int RepeatedClick=29;
	
	public const int Selection=30;
	
	public const int Short=31;
	
	public const int STREAK_FINISH=32;
	
	public const int Tap=33;
	
	public const int TapRegular=34;
	
	public const int tip=35;
	
	public const int up=36;
	
	public const int VERY_LIGHT_IMPACT=37;
	
	public const int VibratePeek=38;
	
	public const int VibrationSmall=39;
	
	public const int Weak=40;
	
	public const int Win=41;
	
	public const int XUANZHUAN=42;
}
