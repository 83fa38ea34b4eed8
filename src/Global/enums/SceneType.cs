/// <summary>
/// SceneType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class SceneType
{
	public const int Building=1;
	
	public const int Card=2;
	
	public const int Community=3;
	
	public const int GAME=4;
	
	public const int Game=5;
	
	public const int GameDow=6;
	
	public const int GameInner=7;
	
	public const int HALL=8;
	
	public const int Login=9;
	
	public const int Main=10;
	
	public const int MAIN_HALL=11;
	
	public const int MainScene=12;
	
	public const int Map=13;
	
	public const int ROOT=14;
	
	public const int ROOT_TO_HALL=15;
	
	public const int SCENE_BATTLE=16;
	
	public const int SCENE_MAIN=17;
	
	public const int Study=18;
	
	public const int town=19;
	
	public const int TYPE_HALL=20;
}
