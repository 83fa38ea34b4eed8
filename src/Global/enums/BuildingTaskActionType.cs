/// <summary>
/// BuildingTaskActionType constants, numbered in name order from 1, so that each is distinct and none is 0; but
/// DayNight 3 and NightColor 5, the numbers their actions' GetTaskActionType return, and CameraFollowBuilding and
/// ChangeDinnerPartyTab on the numbers these left.
/// </summary>
public class BuildingTaskActionType
{
	public const int BuildEffectVisible=1;
	
	public const int CameraFollow=2;
	
	public const int CameraFollowBuilding=6;
	
	public const int ChangeCalendarPage=4;
	
	public const int ChangeDinnerPartyTab=12;
	
	public const int DayNight=3;
	
	public const int Delay=7;
	
	public const int Dialog=8;
	
	public const int DinnerSkin=9;
	
	public const int ItemVisible=10;
	
	public const int Makeup=11;
	
	public const int NightColor=5;
	
	public const int NpcBehavior=13;
	
	public const int NPCBehaviourID=14;
	
	public const int NpcSkin=15;
	
	public const int OldMovie=16;
	
	public const int PlaySound=17;
	
	public const int PlaySpine=18;
	
	public const int Progress=19;
	
	public const int ShakeScreen=20;
	
	public const int StoryInteractive=21;
	
	public const int Wardrobe=22;
}
