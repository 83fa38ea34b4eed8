/// <summary>
/// Guide conditions of the card game: trigger types sent through GameC.guide.triggerEvent, and
/// disableCard, the guide whose start and completion (PlayerEventKey.GuideStart/GuideComplete)
/// lock and unlock the card clicks. The code shows no numbers for them: they are numbered in name
/// order from 41001, a range that no other guide class uses.
/// </summary>
public class GuideConditionConfig
{
	/// <summary>
	/// The big ticket is shown after the preset props flew in
	/// </summary>
	public const int BigTicketAfterFlyPreset=41001;

	/// <summary>
	/// A board game level ended
	/// </summary>
	public const int BoardGameEnd=41002;

	/// <summary>
	/// The board game guide of a level ended
	/// </summary>
	public const int BoardGameGuideEnd=41003;

	/// <summary>
	/// A board game level started
	/// </summary>
	public const int BoardGameStart=41004;

	/// <summary>
	/// A card game started
	/// </summary>
	public const int cardStart=41005;

	/// <summary>
	/// Guide that disables the card clicks while it runs
	/// </summary>
	public const int disableCard=41006;

	/// <summary>
	/// The newbie start of a game is over (argument: the level)
	/// </summary>
	public const int GameNewbieStartOver=41007;

	/// <summary>
	/// The first streak reward was shown
	/// </summary>
	public const int guideStreakOk=41008;
}
