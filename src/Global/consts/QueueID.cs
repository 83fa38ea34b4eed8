/// <summary>
/// Experience role skin queues: keys of the role's experience skin map, which the code keys by role
/// skin type everywhere else (front and back, read back with 4); the daily challenge's pair is the
/// front and the back.
/// </summary>
public class QueueID
{
	public const int DailyChallenge1=GRoleSkinType.Front;
	
	public const int DailyChallenge2=GRoleSkinType.Back;
}
