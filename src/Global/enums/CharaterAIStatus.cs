/// <summary>
/// CharaterAIStatus. The code shows no numbers for its members: they follow in name order
/// from 0.
/// </summary>
public enum CharaterAIStatus
{
	Job_Waiting,
	Pause,
	Running,
	Start,
	Stop,
}
