namespace GEnum
{
	/// <summary>
	/// Red point kinds.
	/// </summary>
	public enum RedPointTypeEnum
	{
		Achieve
	}
}
