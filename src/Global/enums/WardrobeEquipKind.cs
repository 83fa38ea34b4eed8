/// <summary>
/// WardrobeEquipKind. The code shows no numbers for its members: they follow in name order
/// from 1 (the code casts them to int ids).
/// </summary>
public enum WardrobeEquipKind
{
	Head=1,
	PjmSuit,
	Shange,
	Suit,
	Upper,
}
