/// <summary>
/// Push topic unlock types (unlockType). The code shows no numbers: they follow in order from 1.
/// </summary>
public enum PushTopicUnlockType
{
	Campaign=1,
	
	LevelLevelStart=2,
	
	OneMainTaskComplete=3,
}
