/// <summary>
/// Building task action types. The code shows three: 5 a garbage clear (the complete action that removes garbage is
/// queued too), 14 the end of a task's cutscenes, 15 the story played after a task; the others take numbers free of
/// the complete actions' 1, 2, 4 and 16, which are queued as well and must pass through.
/// </summary>
public enum TaskActionType
{
	refreshAdventureOpen=6,
	
	RefreshLonging=7,
	
	Wait=3,
	
	NoviceTipsCut=8,
	
	CloseRefreshLonging=14,
	
	StoryCut=15,
	
	RemoveBuildClear=5,
}
