/// <summary>
/// Events of the preset prop and bundle screens (cast to int for dispatch and listeners). The delayed
/// hotfix end is the event GameResourceInfoControl dispatches (Event_DelayHotfixEnd); the others are
/// numbered from a range that no other event class uses.
/// </summary>
public enum MUserData
{
	ADELAY_HOT_FIX_END=GameResourceInfoControl.Event_DelayHotfixEnd,
	
	AADD_USER_PROP=500301,
	
	ACCLOSE_PRESETPROPPANEL=500302,
}
