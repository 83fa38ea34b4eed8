/// <summary>
/// Building task action types. The code shows no numbers: they follow in order from 1.
/// </summary>
public enum TaskActionType
{
	refreshAdventureOpen=1,
	
	RefreshLonging=2,
	
	Wait=3,
	
	NoviceTipsCut=4,
	
	CloseRefreshLonging=5,
	
	StoryCut=6,
	
	RemoveBuildClear=7,
}
