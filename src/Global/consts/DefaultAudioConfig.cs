/// <summary>
/// Default audio ids played through GMainC.audio. The code shows no numbers for them: they are
/// numbered in name order from 41401, a range that no other sound class uses.
/// </summary>
public class DefaultAudioConfig
{
	/// <summary>
	/// Played when some UI opens
	/// </summary>
	public const int SomeUIOpen=41401;
}
