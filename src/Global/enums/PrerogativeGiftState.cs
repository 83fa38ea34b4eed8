/// <summary>
/// PrerogativeGiftState. The code shows no numbers for its members: they follow in name order
/// after None, which is the default value.
/// </summary>
public enum PrerogativeGiftState
{
	None,
	AgainOpen,
	Buy,
	FirstOpen,
	FirstOpenClose,
	FunHide,
	Hide,
	Open,
}
