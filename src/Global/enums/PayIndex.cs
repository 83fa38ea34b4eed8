/// <summary>
/// Pay option indexes (from 0).
/// </summary>
public enum PayIndex
{
	Currency=0,
}
