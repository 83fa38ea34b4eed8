/// <summary>
/// DoTweenType. The code shows no numbers for its members: they follow in name order
/// from 0.
/// </summary>
public enum DoTweenType
{
	PingPong,
}
