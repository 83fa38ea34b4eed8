/*
 * Holds an icon and a first-win points rate for one drop item.
 */
namespace src.game.view.tool;

public class EnterLevelDropItemData
{
	public string icon;

	public float firstWinPointsRate;
}
