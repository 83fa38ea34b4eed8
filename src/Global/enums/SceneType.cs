/// <summary>
/// Scene ids (SceneControl.isSceneID/applyEnterScene). The code shows the hall as scene 2 (a failed
/// level entry returns with applyEnterScene(2); the hall checks isSceneID(2) before moving the outer
/// UI) and the level as scene 3 (the level, shop and bottom bar check isSceneID(3)): every name for the
/// hall (HALL, Game, MAIN_HALL, TYPE_HALL, Building, Map, Community, SCENE_MAIN) is 2, every name for
/// the level (GAME, GameInner, SCENE_BATTLE) is 3. Card is the hall too: the card restore starts when the
/// loading screen hides in scene Card (the hall after login) and shows the curtain of load type Card before
/// it enters the level, as the tutorial's forced entry does with load type 2; login is the root scene and the main scene
/// the one from login to the hall. The others show no number and keep distinct ids.
/// </summary>
public class SceneType
{
	public const int Building=HALL;
	
	public const int Card=HALL;
	
	public const int Community=HALL;
	
	public const int GAME=3;
	
	public const int Game=HALL;
	
	public const int GameDow=6;
	
	public const int GameInner=GAME;
	
	public const int HALL=2;
	
	public const int Login=ROOT;
	
	public const int Main=ROOT_TO_HALL;
	
	public const int MAIN_HALL=HALL;
	
	public const int MainScene=12;
	
	public const int Map=HALL;
	
	public const int ROOT=14;
	
	public const int ROOT_TO_HALL=15;
	
	public const int SCENE_BATTLE=GAME;
	
	public const int SCENE_MAIN=HALL;
	
	public const int Study=18;
	
	public const int town=19;
	
	public const int TYPE_HALL=HALL;
}
