/// <summary>
/// Sound ids played through PlaySoundByID. The code shows no numbers for them: they are numbered in
/// name order from 41301, a range that no other sound class uses and that no literal sound id of
/// the code reaches.
/// </summary>
public class SoundConfig
{
	/// <summary>
	/// Puzzle notes consumed to unlock a piece
	/// </summary>
	public const int puzzle_consumedNotesInUnlock=41301;

	/// <summary>
	/// Click (second version)
	/// </summary>
	public const int SOUND_Click_v2=41302;

	/// <summary>
	/// A progress bar reached its end
	/// </summary>
	public const int SOUND_ProgressEnd=41303;
}
