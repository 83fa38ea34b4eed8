/// <summary>
/// Ways an item is got, sent to the server as an int. The code shows no numbers: they follow in order
/// from 1.
/// </summary>
public enum ItemGetWay
{
	FreeDiceTask=1,
}
