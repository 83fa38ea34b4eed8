/// <summary>
/// Keys and values of the prosperity analytics events (EventTracker). The keys are the event and
/// parameter names that the other senders write as text ("prosperity_way", ...); the values of
/// prosperity_way and prosperity_scene are the source of the prosperity: the code sends 1 for a
/// building and 2 for the wardrobe, so the NPC sources follow as 3 and 4.
/// </summary>
public class EventLogConfig
{
	/// <summary>
	/// Event: prosperity added
	/// </summary>
	public const string prosperity_add_prosperity="prosperity_add_prosperity";

	/// <summary>
	/// Parameter: prosperity added by this event
	/// </summary>
	public const string prosperity_delta="prosperity_delta";

	/// <summary>
	/// Parameter: prosperity level after the change
	/// </summary>
	public const string prosperity_level="prosperity_level";

	/// <summary>
	/// Parameter: prosperity changed by this event (ThinkData)
	/// </summary>
	public const string prosperity_num_change="prosperity_num_change";

	/// <summary>
	/// Parameter: source of the prosperity (ThinkData)
	/// </summary>
	public const string prosperity_scene="prosperity_scene";

	/// <summary>
	/// Parameter: source of the prosperity
	/// </summary>
	public const string prosperity_way="prosperity_way";

	/// <summary>
	/// Source value: an NPC chapter finished for the first time
	/// </summary>
	public const int prosperity_npc_chapter=3;

	/// <summary>
	/// Source value: an NPC option chosen
	/// </summary>
	public const int prosperity_npc_option=4;
}
