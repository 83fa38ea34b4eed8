/// <summary>
/// Events of the preset prop and bundle screens (cast to int for dispatch and listeners). The delayed
/// hotfix end is the event GameResourceInfoControl dispatches (Event_DelayHotfixEnd); a preset prop
/// bought sends the currency change (7) and the bag change of its item (70), as the level screen's own
/// bought-prop tap does (HEnterLevelUI.onItemClick).
/// </summary>
public enum MUserData
{
	ADELAY_HOT_FIX_END=GameResourceInfoControl.Event_DelayHotfixEnd,
	
	AADD_USER_PROP=7,
	
	ACCLOSE_PRESETPROPPANEL=70,
}
