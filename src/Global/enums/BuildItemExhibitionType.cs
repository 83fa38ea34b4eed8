/// <summary>
/// BuildItemExhibitionType. The code shows no numbers for its members: they follow in name order
/// from 0.
/// </summary>
public enum BuildItemExhibitionType
{
	IsDelay,
	NormalState,
	Playing,
}
