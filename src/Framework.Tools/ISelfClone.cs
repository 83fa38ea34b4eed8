namespace Framework.Tools
{
	/// <summary>
	/// A thing that makes a copy of itself.
	/// </summary>
	public interface ISelfClone<T>
	{
		/// <summary>A copy of this.</summary>
		T Clone();
	}
}
