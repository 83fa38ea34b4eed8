/// <summary>
/// FuncOpenType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0; the constellation challenge, which the code checks
/// as an activity id, takes 71201, clear of every literal activity id; the return encore, checked against
/// the activity id its offer opens the return factory with, takes that id, 440.
/// </summary>
public class FuncOpenType
{
	public const int ActivityReturnEncore=440;
	
	public const int BLIND_BOX_QUEST=2;
	
	public const int ConstellChallenge=71201;
	
	public const int decorate=4;
	
	public const int prosperity=5;
}
