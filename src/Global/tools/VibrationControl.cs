/// <summary>
/// Device vibration. A vibration is played only while vibration is on (the player's setting, passed in
/// through enable). The host has no vibrating device, so each played vibration is kept as the last one
/// and counted, for the host and tests to read.
/// </summary>
public class VibrationControl
{
	/// <summary>
	/// The strong beat of a shaking screen (numbered after the VibrationType ids)
	/// </summary>
	public const int HEARTBEAT_STRENGTH=1000;

	private static bool _enabled=true;

	private static int _lastType=-1;

	private static int _playCount=0;

	/// <summary>
	/// Turns vibration on or off
	/// </summary>
	public static void enable(bool value)
	{
		_enabled=value;
	}

	/// <summary>
	/// Plays a vibration of the type (a VibrationType id) while vibration is on
	/// </summary>
	public static void play(int type)
	{
		if(!_enabled)
			return;

		_lastType=type;
		_playCount++;
	}
}
