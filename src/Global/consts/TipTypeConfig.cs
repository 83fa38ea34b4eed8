/// <summary>
/// Tutorial ids of highlight tips (func_SetNewHighLight). The code shows no numbers for them: they
/// are numbered in name order from 41701, a range that no other tip class uses.
/// </summary>
public class TipTypeConfig
{
	/// <summary>
	/// The jigsaw puzzle plot opens
	/// </summary>
	public const int jigsaw_open_plot=41701;
}
