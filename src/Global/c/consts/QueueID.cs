/// <summary>
/// Experience role skin queues. The code shows no numbers for them: they are numbered in order from 1,
/// so that each is distinct and none is 0.
/// </summary>
public class QueueID
{
	public const int DailyChallenge1=1;
	
	public const int DailyChallenge2=2;
}
