/// <summary>
/// Role skin views of the card skin tools. The value is the skin type that selectRoleSkinCallback
/// refreshes: 3 the front tab, 4 the back tab.
/// </summary>
public class RoleSZConfigEnum
{
	/// <summary>
	/// Both (front view)
	/// </summary>
	public static readonly RoleSZConfigEnum Both=new RoleSZConfigEnum(3);

	/// <summary>
	/// Idle (back view)
	/// </summary>
	public static readonly RoleSZConfigEnum Idle=new RoleSZConfigEnum(4);

	/// <summary>
	/// Skin type
	/// </summary>
	private int _value;

	private RoleSZConfigEnum(int value)
	{
		_value=value;
	}

	/// <summary>
	/// Skin type
	/// </summary>
	public int getValue()
	{
		return _value;
	}
}
