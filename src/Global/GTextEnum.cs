/// <summary>
/// text表的键: 每个属性按键取text表里当前语言的文本, 表里没有该键时得到键本身
/// </summary>
public class GTextEnum
{
	/// <summary>
	/// AboutUs
	/// </summary>
	public static string AboutUs
	{
		get
		{
			// Every property in GTextEnum follows one pattern: the getter passes a fixed key
			// string, here identical to the property name, to TextConfig.getText and returns its
			// result unchanged. Nothing is stored in this class, so each read runs the lookup
			// again and reflects whatever the text table holds at that moment. Editing the string
			// literal changes which entry is read, while renaming the property alone leaves the
			// lookup key as it was.
			return TextConfig.getText("AboutUs");
		}
	}
	
	/// <summary>
	/// Aboutus_call
	/// </summary>
	public static string Aboutus_call
	{
		get
		{
			// The key is passed with its letters exactly as written, so "Aboutus_call" and the
			// "AboutUs" key above are different strings and reach different entries.
			return TextConfig.getText("Aboutus_call");
		}
	}
	
	/// <summary>
	/// Aboutus_content
	/// </summary>
	public static string Aboutus_content
	{
		get
		{
			// Returns the body text for the about screen under the key "Aboutus_content"; like
			// every getter here it has no setter, so callers can only read it.
			return TextConfig.getText("Aboutus_content");
		}
	}
	
	/// <summary>
	/// Aboutus_title
	/// </summary>
	public static string Aboutus_title
	{
		get
		{
			// "Aboutus_title" is a separate key from "Aboutus_content" and "Aboutus_call", so each
			// of these three texts can be changed in the table without touching the others.
			return TextConfig.getText("Aboutus_title");
		}
	}
	
	/// <summary>
	/// Account_record_tips
	/// </summary>
	public static string Account_record_tips
	{
		get
		{
			// Each access calls getText again; a caller that needs the same text many times in a
			// loop can keep the returned string in a local variable.
			return TextConfig.getText("Account_record_tips");
		}
	}
	
	/// <summary>
	/// Achievement_to_achieve
	/// </summary>
	public static string Achievement_to_achieve
	{
		get
		{
			// "Achievement_to_achieve" and "Achievement_to_achievedone" below are two independent
			// keys; the code does not derive one from the other.
			return TextConfig.getText("Achievement_to_achieve");
		}
	}
	
	/// <summary>
	/// Achievement_to_achievedone
	/// </summary>
	public static string Achievement_to_achievedone
	{
		get
		{
			// The key "Achievement_to_achievedone" is passed as one literal; no part of it is
			// built at run time.
			return TextConfig.getText("Achievement_to_achievedone");
		}
	}
	
	/// <summary>
	/// Activation_reward_tips
	/// </summary>
	public static string Activation_reward_tips
	{
		get
		{
			// Returns the text stored under "Activation_reward_tips" with no formatting applied
			// here; any placeholders in it are left for the caller to fill.
			return TextConfig.getText("Activation_reward_tips");
		}
	}
	
	/// <summary>
	/// ActivitionCode_lostServer
	/// </summary>
	public static string ActivitionCode_lostServer
	{
		get
		{
			// The key spelling "ActivitionCode_lostServer" is used exactly as it stands, so the
			// table entry must carry the same spelling to be found.
			return TextConfig.getText("ActivitionCode_lostServer");
		}
	}
	
	/// <summary>
	/// ActivitionCode_wrongCodeLength
	/// </summary>
	public static string ActivitionCode_wrongCodeLength
	{
		get
		{
			// "ActivitionCode_wrongCodeLength" shares its prefix with the key above; both are
			// looked up separately each time they are read.
			return TextConfig.getText("ActivitionCode_wrongCodeLength");
		}
	}
	
	/// <summary>
	/// ActivityDailyChallenge_exchange_skin
	/// </summary>
	public static string ActivityDailyChallenge_exchange_skin
	{
		get
		{
			// Returns the text under "ActivityDailyChallenge_exchange_skin"; the getter adds
			// nothing before or after the looked-up string.
			return TextConfig.getText("ActivityDailyChallenge_exchange_skin");
		}
	}
	
	/// <summary>
	/// ActivityDount_btn1
	/// </summary>
	public static string ActivityDount_btn1
	{
		get
		{
			// Only the numbers 1 and 4 of "ActivityDount_btn" have getters in this class; each key
			// is a plain literal, not built from a number.
			return TextConfig.getText("ActivityDount_btn1");
		}
	}
	
	/// <summary>
	/// ActivityDount_btn4
	/// </summary>
	public static string ActivityDount_btn4
	{
		get
		{
			// "ActivityDount_btn4" is read by its own getter; there is no indexed accessor here
			// that could map a button number to its key.
			return TextConfig.getText("ActivityDount_btn4");
		}
	}
	
	/// <summary>
	/// ActivityGiftLimitTimes
	/// </summary>
	public static string ActivityGiftLimitTimes
	{
		get
		{
			// Returns the text under "ActivityGiftLimitTimes" as getText gives it; any count shown
			// in that text must be inserted by the caller.
			return TextConfig.getText("ActivityGiftLimitTimes");
		}
	}
	
	/// <summary>
	/// ActivityHelp_title
	/// </summary>
	public static string ActivityHelp_title
	{
		get
		{
			// The help title key "ActivityHelp_title" is fetched on each read, so a change of the
			// table between reads shows up at once.
			return TextConfig.getText("ActivityHelp_title");
		}
	}
	
	/// <summary>
	/// ActivityReturnFactory_ok
	/// </summary>
	public static string ActivityReturnFactory_ok
	{
		get
		{
			// "ActivityReturnFactory_ok" is the first of four keys sharing the
			// ActivityReturnFactory prefix; each one has its own getter and its own lookup.
			return TextConfig.getText("ActivityReturnFactory_ok");
		}
	}
	
	/// <summary>
	/// ActivityReturnFactory_prompt
	/// </summary>
	public static string ActivityReturnFactory_prompt
	{
		get
		{
			// Returns the text under "ActivityReturnFactory_prompt"; it is independent of the ok,
			// tips and title entries around it.
			return TextConfig.getText("ActivityReturnFactory_prompt");
		}
	}
	
	/// <summary>
	/// ActivityReturnFactory_tips
	/// </summary>
	public static string ActivityReturnFactory_tips
	{
		get
		{
			// The key "ActivityReturnFactory_tips" is passed unchanged, so the getter returns
			// exactly what getText yields for it.
			return TextConfig.getText("ActivityReturnFactory_tips");
		}
	}
	
	/// <summary>
	/// ActivityReturnFactory_title
	/// </summary>
	public static string ActivityReturnFactory_title
	{
		get
		{
			// Last of the ActivityReturnFactory keys; like the rest it returns the looked-up
			// string without caching.
			return TextConfig.getText("ActivityReturnFactory_title");
		}
	}
	
	/// <summary>
	/// Activity_end
	/// </summary>
	public static string Activity_end
	{
		get
		{
			// Returns the text under "Activity_end"; the getter holds no state of its own, so
			// reading it has no effect beyond the lookup.
			return TextConfig.getText("Activity_end");
		}
	}
	
	/// <summary>
	/// Activity_klondike_gift
	/// </summary>
	public static string Activity_klondike_gift
	{
		get
		{
			// "Activity_klondike_gift" opens the Activity_klondike keys; the pack entries that
			// follow are numbered 1 to 4 in the key strings themselves.
			return TextConfig.getText("Activity_klondike_gift");
		}
	}
	
	/// <summary>
	/// Activity_klondike_pack1
	/// </summary>
	public static string Activity_klondike_pack1
	{
		get
		{
			// The number 1 is part of the literal key "Activity_klondike_pack1"; the getters for
			// packs 2 to 4 each carry their own literal.
			return TextConfig.getText("Activity_klondike_pack1");
		}
	}
	
	/// <summary>
	/// Activity_klondike_pack2
	/// </summary>
	public static string Activity_klondike_pack2
	{
		get
		{
			// Returns the text under "Activity_klondike_pack2" by the same fixed-key lookup as its
			// neighbours.
			return TextConfig.getText("Activity_klondike_pack2");
		}
	}
	
	/// <summary>
	/// Activity_klondike_pack3
	/// </summary>
	public static string Activity_klondike_pack3
	{
		get
		{
			// Returns the text under "Activity_klondike_pack3"; adding another pack would need
			// another property with its own literal key.
			return TextConfig.getText("Activity_klondike_pack3");
		}
	}
	
	/// <summary>
	/// Activity_klondike_pack4
	/// </summary>
	public static string Activity_klondike_pack4
	{
		get
		{
			// "Activity_klondike_pack4" is the highest pack number with a getter in this group.
			return TextConfig.getText("Activity_klondike_pack4");
		}
	}
	
	/// <summary>
	/// Activity_klondike_tips
	/// </summary>
	public static string Activity_klondike_tips
	{
		get
		{
			// Returns the text under "Activity_klondike_tips", looked up again on every read.
			return TextConfig.getText("Activity_klondike_tips");
		}
	}
	
	/// <summary>
	/// Activity_knife_fail
	/// </summary>
	public static string Activity_knife_fail
	{
		get
		{
			// "Activity_knife_fail" starts the Activity_knife keys; each of them is read through
			// getText with no shared helper beyond that call.
			return TextConfig.getText("Activity_knife_fail");
		}
	}
	
	/// <summary>
	/// Activity_knife_gift
	/// </summary>
	public static string Activity_knife_gift
	{
		get
		{
			// Returns the text under "Activity_knife_gift"; it is unrelated in code to the
			// klondike gift key above.
			return TextConfig.getText("Activity_knife_gift");
		}
	}
	
	/// <summary>
	/// Activity_knife_pack1
	/// </summary>
	public static string Activity_knife_pack1
	{
		get
		{
			// The knife pack keys run from 1 to 3 in this class, each as a separate literal
			// string.
			return TextConfig.getText("Activity_knife_pack1");
		}
	}
	
	/// <summary>
	/// Activity_knife_pack2
	/// </summary>
	public static string Activity_knife_pack2
	{
		get
		{
			// Returns the text under "Activity_knife_pack2" by the same direct lookup.
			return TextConfig.getText("Activity_knife_pack2");
		}
	}
	
	/// <summary>
	/// Activity_knife_pack3
	/// </summary>
	public static string Activity_knife_pack3
	{
		get
		{
			// "Activity_knife_pack3" is the last knife pack key with a getter here.
			return TextConfig.getText("Activity_knife_pack3");
		}
	}
	
	/// <summary>
	/// Activity_no_ticket
	/// </summary>
	public static string Activity_no_ticket
	{
		get
		{
			// Returns the text under "Activity_no_ticket"; the getter does not check any ticket
			// count itself, it only fetches the text.
			return TextConfig.getText("Activity_no_ticket");
		}
	}
	
	/// <summary>
	/// Activity_package
	/// </summary>
	public static string Activity_package
	{
		get
		{
			// "Activity_package" is a key of its own, distinct from "Activity_package1" and
			// "Activity_package2" below.
			return TextConfig.getText("Activity_package");
		}
	}
	
	/// <summary>
	/// Activity_package1
	/// </summary>
	public static string Activity_package1
	{
		get
		{
			// Returns the text under "Activity_package1"; the trailing digit is part of the key,
			// not an index.
			return TextConfig.getText("Activity_package1");
		}
	}
	
	/// <summary>
	/// Activity_package2
	/// </summary>
	public static string Activity_package2
	{
		get
		{
			// Returns the text under "Activity_package2" with the same fixed-key lookup.
			return TextConfig.getText("Activity_package2");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_button1
	/// </summary>
	public static string Activity_treasuredig_button1
	{
		get
		{
			// Returns the text under "Activity_treasuredig_button1"; only button 1 of this
			// activity has a getter in this class.
			return TextConfig.getText("Activity_treasuredig_button1");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_desc10
	/// </summary>
	public static string Activity_treasuredig_desc10
	{
		get
		{
			// The Activity_treasuredig_desc keys with getters here are 2, 3, 5 to 10, 12 and 13;
			// the order in the file follows the strings, so desc10 sorts before desc2.
			return TextConfig.getText("Activity_treasuredig_desc10");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_desc12
	/// </summary>
	public static string Activity_treasuredig_desc12
	{
		get
		{
			// Returns the text under "Activity_treasuredig_desc12" on each read.
			return TextConfig.getText("Activity_treasuredig_desc12");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_desc13
	/// </summary>
	public static string Activity_treasuredig_desc13
	{
		get
		{
			// Returns the text under "Activity_treasuredig_desc13"; it is looked up independently
			// of the other desc keys.
			return TextConfig.getText("Activity_treasuredig_desc13");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_desc2
	/// </summary>
	public static string Activity_treasuredig_desc2
	{
		get
		{
			// "Activity_treasuredig_desc2" appears after desc13 because properties are ordered by
			// their text, not by the number.
			return TextConfig.getText("Activity_treasuredig_desc2");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_desc3
	/// </summary>
	public static string Activity_treasuredig_desc3
	{
		get
		{
			// Returns the text under "Activity_treasuredig_desc3" by direct lookup.
			return TextConfig.getText("Activity_treasuredig_desc3");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_desc5
	/// </summary>
	public static string Activity_treasuredig_desc5
	{
		get
		{
			// There is no getter for desc4 of this group; desc5 is read here with its own literal
			// key.
			return TextConfig.getText("Activity_treasuredig_desc5");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_desc6
	/// </summary>
	public static string Activity_treasuredig_desc6
	{
		get
		{
			// Returns the text under "Activity_treasuredig_desc6".
			return TextConfig.getText("Activity_treasuredig_desc6");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_desc7
	/// </summary>
	public static string Activity_treasuredig_desc7
	{
		get
		{
			// Returns the text under "Activity_treasuredig_desc7", fetched again on every access.
			return TextConfig.getText("Activity_treasuredig_desc7");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_desc8
	/// </summary>
	public static string Activity_treasuredig_desc8
	{
		get
		{
			// Returns the text under "Activity_treasuredig_desc8".
			return TextConfig.getText("Activity_treasuredig_desc8");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_desc9
	/// </summary>
	public static string Activity_treasuredig_desc9
	{
		get
		{
			// Returns the text under "Activity_treasuredig_desc9", the last of the older desc keys
			// in file order.
			return TextConfig.getText("Activity_treasuredig_desc9");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_new_desc1
	/// </summary>
	public static string Activity_treasuredig_new_desc1
	{
		get
		{
			// "Activity_treasuredig_new_desc1" begins a second group whose keys run from 1 to 12
			// without gaps; it is separate from the desc keys above.
			return TextConfig.getText("Activity_treasuredig_new_desc1");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_new_desc10
	/// </summary>
	public static string Activity_treasuredig_new_desc10
	{
		get
		{
			// As with the older group, new_desc10 sorts before new_desc2 because the file orders
			// by text.
			return TextConfig.getText("Activity_treasuredig_new_desc10");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_new_desc11
	/// </summary>
	public static string Activity_treasuredig_new_desc11
	{
		get
		{
			// Returns the text under "Activity_treasuredig_new_desc11".
			return TextConfig.getText("Activity_treasuredig_new_desc11");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_new_desc12
	/// </summary>
	public static string Activity_treasuredig_new_desc12
	{
		get
		{
			// Returns the text under "Activity_treasuredig_new_desc12", the highest number in this
			// group.
			return TextConfig.getText("Activity_treasuredig_new_desc12");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_new_desc2
	/// </summary>
	public static string Activity_treasuredig_new_desc2
	{
		get
		{
			// Returns the text under "Activity_treasuredig_new_desc2".
			return TextConfig.getText("Activity_treasuredig_new_desc2");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_new_desc3
	/// </summary>
	public static string Activity_treasuredig_new_desc3
	{
		get
		{
			// Returns the text under "Activity_treasuredig_new_desc3".
			return TextConfig.getText("Activity_treasuredig_new_desc3");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_new_desc4
	/// </summary>
	public static string Activity_treasuredig_new_desc4
	{
		get
		{
			// Returns the text under "Activity_treasuredig_new_desc4"; unlike the older group,
			// number 4 is present here.
			return TextConfig.getText("Activity_treasuredig_new_desc4");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_new_desc5
	/// </summary>
	public static string Activity_treasuredig_new_desc5
	{
		get
		{
			// Returns the text under "Activity_treasuredig_new_desc5".
			return TextConfig.getText("Activity_treasuredig_new_desc5");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_new_desc6
	/// </summary>
	public static string Activity_treasuredig_new_desc6
	{
		get
		{
			// Returns the text under "Activity_treasuredig_new_desc6".
			return TextConfig.getText("Activity_treasuredig_new_desc6");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_new_desc7
	/// </summary>
	public static string Activity_treasuredig_new_desc7
	{
		get
		{
			// Returns the text under "Activity_treasuredig_new_desc7".
			return TextConfig.getText("Activity_treasuredig_new_desc7");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_new_desc8
	/// </summary>
	public static string Activity_treasuredig_new_desc8
	{
		get
		{
			// Returns the text under "Activity_treasuredig_new_desc8".
			return TextConfig.getText("Activity_treasuredig_new_desc8");
		}
	}
	
	/// <summary>
	/// Activity_treasuredig_new_desc9
	/// </summary>
	public static string Activity_treasuredig_new_desc9
	{
		get
		{
			// Returns the text under "Activity_treasuredig_new_desc9", completing the run from 1
			// to 12.
			return TextConfig.getText("Activity_treasuredig_new_desc9");
		}
	}
	
	/// <summary>
	/// AdTaskSmallTitle
	/// </summary>
	public static string AdTaskSmallTitle
	{
		get
		{
			// "AdTaskSmallTitle" and "AdTaskTitle" are separate keys, so the small and full titles
			// can differ in the table.
			return TextConfig.getText("AdTaskSmallTitle");
		}
	}
	
	/// <summary>
	/// AdTaskTitle
	/// </summary>
	public static string AdTaskTitle
	{
		get
		{
			// Returns the text under "AdTaskTitle" on every read.
			return TextConfig.getText("AdTaskTitle");
		}
	}
	
	/// <summary>
	/// Ad_free
	/// </summary>
	public static string Ad_free
	{
		get
		{
			// Returns the text under "Ad_free"; the getter does not decide whether anything is
			// free, it only supplies the label.
			return TextConfig.getText("Ad_free");
		}
	}
	
	/// <summary>
	/// Ad_play_fail
	/// </summary>
	public static string Ad_play_fail
	{
		get
		{
			// Returns the text under "Ad_play_fail"; whoever handles a failed ad must read this
			// property to show it.
			return TextConfig.getText("Ad_play_fail");
		}
	}
	
	/// <summary>
	/// Ad_task_Button
	/// </summary>
	public static string Ad_task_Button
	{
		get
		{
			// The key "Ad_task_Button" keeps its capital B exactly as written.
			return TextConfig.getText("Ad_task_Button");
		}
	}
	
	/// <summary>
	/// AddCardNumPortal_confirm
	/// </summary>
	public static string AddCardNumPortal_confirm
	{
		get
		{
			// "AddCardNumPortal_confirm" is one of three AddCardNumPortal keys, each with its own
			// getter.
			return TextConfig.getText("AddCardNumPortal_confirm");
		}
	}
	
	/// <summary>
	/// AddCardNumPortal_content
	/// </summary>
	public static string AddCardNumPortal_content
	{
		get
		{
			// Returns the text under "AddCardNumPortal_content".
			return TextConfig.getText("AddCardNumPortal_content");
		}
	}
	
	/// <summary>
	/// AddCardNumPortal_title
	/// </summary>
	public static string AddCardNumPortal_title
	{
		get
		{
			// Returns the text under "AddCardNumPortal_title".
			return TextConfig.getText("AddCardNumPortal_title");
		}
	}
	
	/// <summary>
	/// AdventureBoxScoreHint
	/// </summary>
	public static string AdventureBoxScoreHint
	{
		get
		{
			// Returns the text under "AdventureBoxScoreHint"; any score value in it is not
			// inserted by this getter.
			return TextConfig.getText("AdventureBoxScoreHint");
		}
	}
	
	/// <summary>
	/// AdventureEnergyPackage_title
	/// </summary>
	public static string AdventureEnergyPackage_title
	{
		get
		{
			// Returns the text under "AdventureEnergyPackage_title".
			return TextConfig.getText("AdventureEnergyPackage_title");
		}
	}
	
	/// <summary>
	/// AdventureGiftShowTitle
	/// </summary>
	public static string AdventureGiftShowTitle
	{
		get
		{
			// "AdventureGiftShowTitle" follows the same naming as the other GiftShowTitle keys in
			// this class, each looked up on its own.
			return TextConfig.getText("AdventureGiftShowTitle");
		}
	}
	
	/// <summary>
	/// AdventureGrandPrizeBox
	/// </summary>
	public static string AdventureGrandPrizeBox
	{
		get
		{
			// Returns the text under "AdventureGrandPrizeBox".
			return TextConfig.getText("AdventureGrandPrizeBox");
		}
	}
	
	/// <summary>
	/// AdventureGrandPrizePhase
	/// </summary>
	public static string AdventureGrandPrizePhase
	{
		get
		{
			// Returns the text under "AdventureGrandPrizePhase"; it is independent of the grand
			// prize box key above.
			return TextConfig.getText("AdventureGrandPrizePhase");
		}
	}
	
	/// <summary>
	/// Adventure_allRewardTips
	/// </summary>
	public static string Adventure_allRewardTips
	{
		get
		{
			// The Adventure_ keys with an underscore are separate strings from the AdventureX keys
			// above; this one is "Adventure_allRewardTips".
			return TextConfig.getText("Adventure_allRewardTips");
		}
	}
	
	/// <summary>
	/// Adventure_funEvent_timeout
	/// </summary>
	public static string Adventure_funEvent_timeout
	{
		get
		{
			// "Adventure_funEvent_timeout" and the later "FunEvent_timeout" are different keys and
			// can hold different texts.
			return TextConfig.getText("Adventure_funEvent_timeout");
		}
	}
	
	/// <summary>
	/// Adventure_levelTitle
	/// </summary>
	public static string Adventure_levelTitle
	{
		get
		{
			// Returns the text under "Adventure_levelTitle".
			return TextConfig.getText("Adventure_levelTitle");
		}
	}
	
	/// <summary>
	/// Adventure_preNotClear
	/// </summary>
	public static string Adventure_preNotClear
	{
		get
		{
			// Returns the text under "Adventure_preNotClear"; the getter makes no check of level
			// progress.
			return TextConfig.getText("Adventure_preNotClear");
		}
	}
	
	/// <summary>
	/// Adventure_prize
	/// </summary>
	public static string Adventure_prize
	{
		get
		{
			// Returns the text under "Adventure_prize".
			return TextConfig.getText("Adventure_prize");
		}
	}
	
	/// <summary>
	/// Adventure_search_illustrate1
	/// </summary>
	public static string Adventure_search_illustrate1
	{
		get
		{
			// The Adventure_search_illustrate keys run from 1 to 3, each with its own literal.
			return TextConfig.getText("Adventure_search_illustrate1");
		}
	}
	
	/// <summary>
	/// Adventure_search_illustrate2
	/// </summary>
	public static string Adventure_search_illustrate2
	{
		get
		{
			// Returns the text under "Adventure_search_illustrate2".
			return TextConfig.getText("Adventure_search_illustrate2");
		}
	}
	
	/// <summary>
	/// Adventure_search_illustrate3
	/// </summary>
	public static string Adventure_search_illustrate3
	{
		get
		{
			// Returns the text under "Adventure_search_illustrate3".
			return TextConfig.getText("Adventure_search_illustrate3");
		}
	}
	
	/// <summary>
	/// Adventure_search_open
	/// </summary>
	public static string Adventure_search_open
	{
		get
		{
			// Returns the text under "Adventure_search_open".
			return TextConfig.getText("Adventure_search_open");
		}
	}
	
	/// <summary>
	/// Adventure_stageNum
	/// </summary>
	public static string Adventure_stageNum
	{
		get
		{
			// Returns the text under "Adventure_stageNum"; any stage number shown must be added by
			// the caller.
			return TextConfig.getText("Adventure_stageNum");
		}
	}
	
	/// <summary>
	/// Adventure_timeout
	/// </summary>
	public static string Adventure_timeout
	{
		get
		{
			// Returns the text under "Adventure_timeout", distinct from the funEvent timeout key
			// above.
			return TextConfig.getText("Adventure_timeout");
		}
	}
	
	/// <summary>
	/// Album_first_use_tips
	/// </summary>
	public static string Album_first_use_tips
	{
		get
		{
			// "Album_first_use_tips" is the first of three Album keys; each getter fetches its own
			// entry.
			return TextConfig.getText("Album_first_use_tips");
		}
	}
	
	/// <summary>
	/// Album_go_setting
	/// </summary>
	public static string Album_go_setting
	{
		get
		{
			// Returns the text under "Album_go_setting".
			return TextConfig.getText("Album_go_setting");
		}
	}
	
	/// <summary>
	/// Album_refuse_use_tips
	/// </summary>
	public static string Album_refuse_use_tips
	{
		get
		{
			// Returns the text under "Album_refuse_use_tips".
			return TextConfig.getText("Album_refuse_use_tips");
		}
	}
	
	/// <summary>
	/// Already_use
	/// </summary>
	public static string Already_use
	{
		get
		{
			// Returns the text under "Already_use".
			return TextConfig.getText("Already_use");
		}
	}
	
	/// <summary>
	/// Anniversaries_taskGoto
	/// </summary>
	public static string Anniversaries_taskGoto
	{
		get
		{
			// "Anniversaries_taskGoto" and "Anniversaries_taskReceive" are two separate keys for
			// the same screen.
			return TextConfig.getText("Anniversaries_taskGoto");
		}
	}
	
	/// <summary>
	/// Anniversaries_taskReceive
	/// </summary>
	public static string Anniversaries_taskReceive
	{
		get
		{
			// Returns the text under "Anniversaries_taskReceive".
			return TextConfig.getText("Anniversaries_taskReceive");
		}
	}
	
	/// <summary>
	/// Anounce_btn_text
	/// </summary>
	public static string Anounce_btn_text
	{
		get
		{
			// The key "Anounce_btn_text" is passed exactly as written; a table entry with other
			// spelling would not match it.
			return TextConfig.getText("Anounce_btn_text");
		}
	}
	
	/// <summary>
	/// AppleSignError
	/// </summary>
	public static string AppleSignError
	{
		get
		{
			// Returns the text under "AppleSignError"; the getter only fetches the message and
			// does not inspect any sign-in result.
			return TextConfig.getText("AppleSignError");
		}
	}
	
	/// <summary>
	/// Back_empty
	/// </summary>
	public static string Back_empty
	{
		get
		{
			// Returns the text under "Back_empty".
			return TextConfig.getText("Back_empty");
		}
	}
	
	/// <summary>
	/// Bag_label_achieve
	/// </summary>
	public static string Bag_label_achieve
	{
		get
		{
			// "Bag_label_achieve" begins five Bag_label keys, each read through its own getter.
			return TextConfig.getText("Bag_label_achieve");
		}
	}
	
	/// <summary>
	/// Bag_label_furniture
	/// </summary>
	public static string Bag_label_furniture
	{
		get
		{
			// Returns the text under "Bag_label_furniture".
			return TextConfig.getText("Bag_label_furniture");
		}
	}
	
	/// <summary>
	/// Bag_label_item
	/// </summary>
	public static string Bag_label_item
	{
		get
		{
			// Returns the text under "Bag_label_item".
			return TextConfig.getText("Bag_label_item");
		}
	}
	
	/// <summary>
	/// Bag_label_memory
	/// </summary>
	public static string Bag_label_memory
	{
		get
		{
			// Returns the text under "Bag_label_memory".
			return TextConfig.getText("Bag_label_memory");
		}
	}
	
	/// <summary>
	/// Bag_label_token
	/// </summary>
	public static string Bag_label_token
	{
		get
		{
			// Returns the text under "Bag_label_token", the last Bag_label key here.
			return TextConfig.getText("Bag_label_token");
		}
	}
	
	/// <summary>
	/// BanquetGiftShowTitle
	/// </summary>
	public static string BanquetGiftShowTitle
	{
		get
		{
			// Returns the text under "BanquetGiftShowTitle".
			return TextConfig.getText("BanquetGiftShowTitle");
		}
	}
	
	/// <summary>
	/// Banquetmerge_automerge
	/// </summary>
	public static string Banquetmerge_automerge
	{
		get
		{
			// The key prefix "Banquetmerge" is lower-case after Banquet and must match the table
			// that way; this one is the automerge text.
			return TextConfig.getText("Banquetmerge_automerge");
		}
	}
	
	/// <summary>
	/// Banquetmerge_clean
	/// </summary>
	public static string Banquetmerge_clean
	{
		get
		{
			// Returns the text under "Banquetmerge_clean".
			return TextConfig.getText("Banquetmerge_clean");
		}
	}
	
	/// <summary>
	/// Banquetmerge_income
	/// </summary>
	public static string Banquetmerge_income
	{
		get
		{
			// Returns the text under "Banquetmerge_income".
			return TextConfig.getText("Banquetmerge_income");
		}
	}
	
	/// <summary>
	/// Banquetmerge_place
	/// </summary>
	public static string Banquetmerge_place
	{
		get
		{
			// Returns the text under "Banquetmerge_place".
			return TextConfig.getText("Banquetmerge_place");
		}
	}
	
	/// <summary>
	/// Banquetmerge_task
	/// </summary>
	public static string Banquetmerge_task
	{
		get
		{
			// Returns the text under "Banquetmerge_task".
			return TextConfig.getText("Banquetmerge_task");
		}
	}
	
	/// <summary>
	/// BattlePassAwesomePrompt
	/// </summary>
	public static string BattlePassAwesomePrompt
	{
		get
		{
			// "BattlePassAwesomePrompt" has no underscore, unlike the BattlePass_ keys below, so
			// it is a separate string.
			return TextConfig.getText("BattlePassAwesomePrompt");
		}
	}
	
	/// <summary>
	/// BattlePassVip
	/// </summary>
	public static string BattlePassVip
	{
		get
		{
			// Returns the text under "BattlePassVip".
			return TextConfig.getText("BattlePassVip");
		}
	}
	
	/// <summary>
	/// BattlePass_UpTo
	/// </summary>
	public static string BattlePass_UpTo
	{
		get
		{
			// Returns the text under "BattlePass_UpTo".
			return TextConfig.getText("BattlePass_UpTo");
		}
	}
	
	/// <summary>
	/// BattlePass_allReceived
	/// </summary>
	public static string BattlePass_allReceived
	{
		get
		{
			// Returns the text under "BattlePass_allReceived".
			return TextConfig.getText("BattlePass_allReceived");
		}
	}
	
	/// <summary>
	/// BattlePass_finalReward_unLock_tips
	/// </summary>
	public static string BattlePass_finalReward_unLock_tips
	{
		get
		{
			// Returns the text under "BattlePass_finalReward_unLock_tips", a single literal
			// despite its several parts.
			return TextConfig.getText("BattlePass_finalReward_unLock_tips");
		}
	}
	
	/// <summary>
	/// BattlePass_getVip
	/// </summary>
	public static string BattlePass_getVip
	{
		get
		{
			// Returns the text under "BattlePass_getVip".
			return TextConfig.getText("BattlePass_getVip");
		}
	}
	
	/// <summary>
	/// BattlePass_helpTitle
	/// </summary>
	public static string BattlePass_helpTitle
	{
		get
		{
			// Returns the text under "BattlePass_helpTitle".
			return TextConfig.getText("BattlePass_helpTitle");
		}
	}
	
	/// <summary>
	/// Bet_tip_1
	/// </summary>
	public static string Bet_tip_1
	{
		get
		{
			// The Bet_tip keys with getters here are 1, 2, 3, 5 and 10; file order puts 10 right
			// after 1.
			return TextConfig.getText("Bet_tip_1");
		}
	}
	
	/// <summary>
	/// Bet_tip_10
	/// </summary>
	public static string Bet_tip_10
	{
		get
		{
			// Returns the text under "Bet_tip_10".
			return TextConfig.getText("Bet_tip_10");
		}
	}
	
	/// <summary>
	/// Bet_tip_2
	/// </summary>
	public static string Bet_tip_2
	{
		get
		{
			// Returns the text under "Bet_tip_2".
			return TextConfig.getText("Bet_tip_2");
		}
	}
	
	/// <summary>
	/// Bet_tip_3
	/// </summary>
	public static string Bet_tip_3
	{
		get
		{
			// Returns the text under "Bet_tip_3".
			return TextConfig.getText("Bet_tip_3");
		}
	}
	
	/// <summary>
	/// Bet_tip_5
	/// </summary>
	public static string Bet_tip_5
	{
		get
		{
			// Returns the text under "Bet_tip_5"; no getter exists for 4 in this group.
			return TextConfig.getText("Bet_tip_5");
		}
	}
	
	/// <summary>
	/// BigManGameinner
	/// </summary>
	public static string BigManGameinner
	{
		get
		{
			// Returns the text under "BigManGameinner".
			return TextConfig.getText("BigManGameinner");
		}
	}
	
	/// <summary>
	/// Bingo_auto
	/// </summary>
	public static string Bingo_auto
	{
		get
		{
			// "Bingo_auto" opens the Bingo keys; each getter is an independent lookup.
			return TextConfig.getText("Bingo_auto");
		}
	}
	
	/// <summary>
	/// Bingo_card1
	/// </summary>
	public static string Bingo_card1
	{
		get
		{
			// Returns the text under "Bingo_card1".
			return TextConfig.getText("Bingo_card1");
		}
	}
	
	/// <summary>
	/// Bingo_card2
	/// </summary>
	public static string Bingo_card2
	{
		get
		{
			// Returns the text under "Bingo_card2".
			return TextConfig.getText("Bingo_card2");
		}
	}
	
	/// <summary>
	/// Bingo_choose
	/// </summary>
	public static string Bingo_choose
	{
		get
		{
			// Returns the text under "Bingo_choose".
			return TextConfig.getText("Bingo_choose");
		}
	}
	
	/// <summary>
	/// Bingo_free
	/// </summary>
	public static string Bingo_free
	{
		get
		{
			// Returns the text under "Bingo_free".
			return TextConfig.getText("Bingo_free");
		}
	}
	
	/// <summary>
	/// Bingo_nofund
	/// </summary>
	public static string Bingo_nofund
	{
		get
		{
			// Returns the text under "Bingo_nofund"; the getter does not check any balance.
			return TextConfig.getText("Bingo_nofund");
		}
	}
	
	/// <summary>
	/// Bingo_reward
	/// </summary>
	public static string Bingo_reward
	{
		get
		{
			// Returns the text under "Bingo_reward".
			return TextConfig.getText("Bingo_reward");
		}
	}
	
	/// <summary>
	/// Bingo_stage
	/// </summary>
	public static string Bingo_stage
	{
		get
		{
			// Returns the text under "Bingo_stage".
			return TextConfig.getText("Bingo_stage");
		}
	}
	
	/// <summary>
	/// Bingo_stop
	/// </summary>
	public static string Bingo_stop
	{
		get
		{
			// Returns the text under "Bingo_stop".
			return TextConfig.getText("Bingo_stop");
		}
	}
	
	/// <summary>
	/// BlindBoxProbability
	/// </summary>
	public static string BlindBoxProbability
	{
		get
		{
			// Returns the text under "BlindBoxProbability"; any odds shown come from the table
			// text itself.
			return TextConfig.getText("BlindBoxProbability");
		}
	}
	
	/// <summary>
	/// Block_closeRote
	/// </summary>
	public static string Block_closeRote
	{
		get
		{
			// "Block_closeRote" is used as written; the Block_ keys are separate from the Blocks_
			// keys further down.
			return TextConfig.getText("Block_closeRote");
		}
	}
	
	/// <summary>
	/// Block_collectElements
	/// </summary>
	public static string Block_collectElements
	{
		get
		{
			// Returns the text under "Block_collectElements".
			return TextConfig.getText("Block_collectElements");
		}
	}
	
	/// <summary>
	/// Block_getScore
	/// </summary>
	public static string Block_getScore
	{
		get
		{
			// Returns the text under "Block_getScore".
			return TextConfig.getText("Block_getScore");
		}
	}
	
	/// <summary>
	/// Block_level
	/// </summary>
	public static string Block_level
	{
		get
		{
			// Returns the text under "Block_level".
			return TextConfig.getText("Block_level");
		}
	}
	
	/// <summary>
	/// Block_stoneSetPrompt
	/// </summary>
	public static string Block_stoneSetPrompt
	{
		get
		{
			// Returns the text under "Block_stoneSetPrompt".
			return TextConfig.getText("Block_stoneSetPrompt");
		}
	}
	
	/// <summary>
	/// Block_useRotePrompt
	/// </summary>
	public static string Block_useRotePrompt
	{
		get
		{
			// Returns the text under "Block_useRotePrompt".
			return TextConfig.getText("Block_useRotePrompt");
		}
	}
	
	/// <summary>
	/// Blocks_itemname01
	/// </summary>
	public static string Blocks_itemname01
	{
		get
		{
			// The Blocks_itemname keys run from 01 to 04; the leading zero is part of each key
			// string.
			return TextConfig.getText("Blocks_itemname01");
		}
	}
	
	/// <summary>
	/// Blocks_itemname02
	/// </summary>
	public static string Blocks_itemname02
	{
		get
		{
			// Returns the text under "Blocks_itemname02".
			return TextConfig.getText("Blocks_itemname02");
		}
	}
	
	/// <summary>
	/// Blocks_itemname03
	/// </summary>
	public static string Blocks_itemname03
	{
		get
		{
			// Returns the text under "Blocks_itemname03".
			return TextConfig.getText("Blocks_itemname03");
		}
	}
	
	/// <summary>
	/// Blocks_itemname04
	/// </summary>
	public static string Blocks_itemname04
	{
		get
		{
			// Returns the text under "Blocks_itemname04".
			return TextConfig.getText("Blocks_itemname04");
		}
	}
	
	/// <summary>
	/// BoardGameLevel_title
	/// </summary>
	public static string BoardGameLevel_title
	{
		get
		{
			// Returns the text under "BoardGameLevel_title".
			return TextConfig.getText("BoardGameLevel_title");
		}
	}
	
	/// <summary>
	/// BoardGameReceiveHandCardEndTimePrompt
	/// </summary>
	public static string BoardGameReceiveHandCardEndTimePrompt
	{
		get
		{
			// Returns the text under "BoardGameReceiveHandCardEndTimePrompt"; any end time shown
			// is supplied by the caller, not here.
			return TextConfig.getText("BoardGameReceiveHandCardEndTimePrompt");
		}
	}
	
	/// <summary>
	/// Box_collect_button
	/// </summary>
	public static string Box_collect_button
	{
		get
		{
			// "Box_collect_button" is one of three Box_collect keys, each fetched separately.
			return TextConfig.getText("Box_collect_button");
		}
	}
	
	/// <summary>
	/// Box_collect_incentive_desc
	/// </summary>
	public static string Box_collect_incentive_desc
	{
		get
		{
			// Returns the text under "Box_collect_incentive_desc".
			return TextConfig.getText("Box_collect_incentive_desc");
		}
	}
	
	/// <summary>
	/// Box_collect_incentive_title
	/// </summary>
	public static string Box_collect_incentive_title
	{
		get
		{
			// Returns the text under "Box_collect_incentive_title".
			return TextConfig.getText("Box_collect_incentive_title");
		}
	}
	
	/// <summary>
	/// Bp_new_desc_7
	/// </summary>
	public static string Bp_new_desc_7
	{
		get
		{
			// Only numbers 7 and 8 of "Bp_new_desc" have getters here.
			return TextConfig.getText("Bp_new_desc_7");
		}
	}
	
	/// <summary>
	/// Bp_new_desc_8
	/// </summary>
	public static string Bp_new_desc_8
	{
		get
		{
			// Returns the text under "Bp_new_desc_8".
			return TextConfig.getText("Bp_new_desc_8");
		}
	}
	
	/// <summary>
	/// Break_net_tips
	/// </summary>
	public static string Break_net_tips
	{
		get
		{
			// "Break_net_tips" and "Break_net_title" are separate keys for body and heading.
			return TextConfig.getText("Break_net_tips");
		}
	}
	
	/// <summary>
	/// Break_net_title
	/// </summary>
	public static string Break_net_title
	{
		get
		{
			// Returns the text under "Break_net_title".
			return TextConfig.getText("Break_net_title");
		}
	}
	
	/// <summary>
	/// BrenchTask_leveltip
	/// </summary>
	public static string BrenchTask_leveltip
	{
		get
		{
			// The key "BrenchTask_leveltip" is passed with this exact spelling.
			return TextConfig.getText("BrenchTask_leveltip");
		}
	}
	
	/// <summary>
	/// BtnLater
	/// </summary>
	public static string BtnLater
	{
		get
		{
			// Returns the text under "BtnLater".
			return TextConfig.getText("BtnLater");
		}
	}
	
	/// <summary>
	/// BtnQuit
	/// </summary>
	public static string BtnQuit
	{
		get
		{
			// Returns the text under "BtnQuit"; it is a different key from "QuitGame" and
			// "QuitTitle" further down.
			return TextConfig.getText("BtnQuit");
		}
	}
	
	/// <summary>
	/// Budingdrawings_unlock
	/// </summary>
	public static string Budingdrawings_unlock
	{
		get
		{
			// The key "Budingdrawings_unlock" is used exactly as it stands.
			return TextConfig.getText("Budingdrawings_unlock");
		}
	}
	
	/// <summary>
	/// Buff4_desc
	/// </summary>
	public static string Buff4_desc
	{
		get
		{
			// "Buff4_desc" and "Buff4_title" are the only Buff keys with getters here; the 4 is
			// part of the literal.
			return TextConfig.getText("Buff4_desc");
		}
	}
	
	/// <summary>
	/// Buff4_title
	/// </summary>
	public static string Buff4_title
	{
		get
		{
			// Returns the text under "Buff4_title".
			return TextConfig.getText("Buff4_title");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_activityTips
	/// </summary>
	public static string BuildItemPreSale_activityTips
	{
		get
		{
			// "BuildItemPreSale_activityTips" begins the largest run of BuildItemPreSale keys;
			// each has its own getter and lookup.
			return TextConfig.getText("BuildItemPreSale_activityTips");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_buy
	/// </summary>
	public static string BuildItemPreSale_buy
	{
		get
		{
			// Returns the text under "BuildItemPreSale_buy".
			return TextConfig.getText("BuildItemPreSale_buy");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_buyTitle
	/// </summary>
	public static string BuildItemPreSale_buyTitle
	{
		get
		{
			// Returns the text under "BuildItemPreSale_buyTitle", separate from the plain buy key
			// above.
			return TextConfig.getText("BuildItemPreSale_buyTitle");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_completeTip
	/// </summary>
	public static string BuildItemPreSale_completeTip
	{
		get
		{
			// Returns the text under "BuildItemPreSale_completeTip".
			return TextConfig.getText("BuildItemPreSale_completeTip");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_current
	/// </summary>
	public static string BuildItemPreSale_current
	{
		get
		{
			// Returns the text under "BuildItemPreSale_current".
			return TextConfig.getText("BuildItemPreSale_current");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_failTip
	/// </summary>
	public static string BuildItemPreSale_failTip
	{
		get
		{
			// Returns the text under "BuildItemPreSale_failTip".
			return TextConfig.getText("BuildItemPreSale_failTip");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_helpTitle
	/// </summary>
	public static string BuildItemPreSale_helpTitle
	{
		get
		{
			// Returns the text under "BuildItemPreSale_helpTitle".
			return TextConfig.getText("BuildItemPreSale_helpTitle");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_previewConfirm
	/// </summary>
	public static string BuildItemPreSale_previewConfirm
	{
		get
		{
			// Returns the text under "BuildItemPreSale_previewConfirm".
			return TextConfig.getText("BuildItemPreSale_previewConfirm");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_previewPrompt
	/// </summary>
	public static string BuildItemPreSale_previewPrompt
	{
		get
		{
			// Returns the text under "BuildItemPreSale_previewPrompt".
			return TextConfig.getText("BuildItemPreSale_previewPrompt");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_previewTitle
	/// </summary>
	public static string BuildItemPreSale_previewTitle
	{
		get
		{
			// Returns the text under "BuildItemPreSale_previewTitle".
			return TextConfig.getText("BuildItemPreSale_previewTitle");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_prompt
	/// </summary>
	public static string BuildItemPreSale_prompt
	{
		get
		{
			// Returns the text under "BuildItemPreSale_prompt", distinct from the preview prompt.
			return TextConfig.getText("BuildItemPreSale_prompt");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_promptContent
	/// </summary>
	public static string BuildItemPreSale_promptContent
	{
		get
		{
			// Returns the text under "BuildItemPreSale_promptContent".
			return TextConfig.getText("BuildItemPreSale_promptContent");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_promptTips
	/// </summary>
	public static string BuildItemPreSale_promptTips
	{
		get
		{
			// Returns the text under "BuildItemPreSale_promptTips".
			return TextConfig.getText("BuildItemPreSale_promptTips");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_promptTitle
	/// </summary>
	public static string BuildItemPreSale_promptTitle
	{
		get
		{
			// Returns the text under "BuildItemPreSale_promptTitle".
			return TextConfig.getText("BuildItemPreSale_promptTitle");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_rewardNo
	/// </summary>
	public static string BuildItemPreSale_rewardNo
	{
		get
		{
			// Returns the text under "BuildItemPreSale_rewardNo".
			return TextConfig.getText("BuildItemPreSale_rewardNo");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_rewardPrompt
	/// </summary>
	public static string BuildItemPreSale_rewardPrompt
	{
		get
		{
			// Returns the text under "BuildItemPreSale_rewardPrompt".
			return TextConfig.getText("BuildItemPreSale_rewardPrompt");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_rewardYse
	/// </summary>
	public static string BuildItemPreSale_rewardYse
	{
		get
		{
			// The key "BuildItemPreSale_rewardYse" is passed exactly as written, so the table must
			// use the same letters.
			return TextConfig.getText("BuildItemPreSale_rewardYse");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_tip
	/// </summary>
	public static string BuildItemPreSale_tip
	{
		get
		{
			// Returns the text under "BuildItemPreSale_tip", a different key from completeTip and
			// failTip.
			return TextConfig.getText("BuildItemPreSale_tip");
		}
	}
	
	/// <summary>
	/// BuildItemPreSale_title
	/// </summary>
	public static string BuildItemPreSale_title
	{
		get
		{
			// Returns the text under "BuildItemPreSale_title", the last key of this group.
			return TextConfig.getText("BuildItemPreSale_title");
		}
	}
	
	/// <summary>
	/// BuildItemUnlock
	/// </summary>
	public static string BuildItemUnlock
	{
		get
		{
			// Returns the text under "BuildItemUnlock".
			return TextConfig.getText("BuildItemUnlock");
		}
	}
	
	/// <summary>
	/// BuildVersion
	/// </summary>
	public static string BuildVersion
	{
		get
		{
			// "BuildVersion" is read from the text table like any other key; this getter does not
			// query the build itself.
			return TextConfig.getText("BuildVersion");
		}
	}
	
	/// <summary>
	/// BuildingLevelUp_NoStar
	/// </summary>
	public static string BuildingLevelUp_NoStar
	{
		get
		{
			// Returns the text under "BuildingLevelUp_NoStar"; the getter makes no check of stars
			// held.
			return TextConfig.getText("BuildingLevelUp_NoStar");
		}
	}
	
	/// <summary>
	/// BuildingLevelUp_build
	/// </summary>
	public static string BuildingLevelUp_build
	{
		get
		{
			// Returns the text under "BuildingLevelUp_build".
			return TextConfig.getText("BuildingLevelUp_build");
		}
	}
	
	/// <summary>
	/// BuildingLevelUp_lock
	/// </summary>
	public static string BuildingLevelUp_lock
	{
		get
		{
			// Returns the text under "BuildingLevelUp_lock".
			return TextConfig.getText("BuildingLevelUp_lock");
		}
	}
	
	/// <summary>
	/// BuildingLevelUp_material
	/// </summary>
	public static string BuildingLevelUp_material
	{
		get
		{
			// Returns the text under "BuildingLevelUp_material".
			return TextConfig.getText("BuildingLevelUp_material");
		}
	}
	
	/// <summary>
	/// Building_branch_item_unlock_tip
	/// </summary>
	public static string Building_branch_item_unlock_tip
	{
		get
		{
			// Returns the text under "Building_branch_item_unlock_tip".
			return TextConfig.getText("Building_branch_item_unlock_tip");
		}
	}
	
	/// <summary>
	/// BundlePacket_1
	/// </summary>
	public static string BundlePacket_1
	{
		get
		{
			// "BundlePacket_1" and "BundlePacket_2" are two literal keys, not an indexed pair.
			return TextConfig.getText("BundlePacket_1");
		}
	}
	
	/// <summary>
	/// BundlePacket_2
	/// </summary>
	public static string BundlePacket_2
	{
		get
		{
			// Returns the text under "BundlePacket_2".
			return TextConfig.getText("BundlePacket_2");
		}
	}
	
	/// <summary>
	/// Buy
	/// </summary>
	public static string Buy
	{
		get
		{
			// Returns the text under "Buy", the shortest of the buy keys here.
			return TextConfig.getText("Buy");
		}
	}
	
	/// <summary>
	/// Buy_all
	/// </summary>
	public static string Buy_all
	{
		get
		{
			// Returns the text under "Buy_all".
			return TextConfig.getText("Buy_all");
		}
	}
	
	/// <summary>
	/// Cake_level_name
	/// </summary>
	public static string Cake_level_name
	{
		get
		{
			// Returns the text under "Cake_level_name".
			return TextConfig.getText("Cake_level_name");
		}
	}
	
	/// <summary>
	/// Cancel
	/// </summary>
	public static string Cancel
	{
		get
		{
			// Returns the text under "Cancel"; several screens have their own cancel keys, so this
			// one is only the generic entry.
			return TextConfig.getText("Cancel");
		}
	}
	
	/// <summary>
	/// CancelAccount
	/// </summary>
	public static string CancelAccount
	{
		get
		{
			// "CancelAccount" starts five CancelAccount keys; each is a plain lookup with no
			// account logic here.
			return TextConfig.getText("CancelAccount");
		}
	}
	
	/// <summary>
	/// CancelAccountSubscribeContent
	/// </summary>
	public static string CancelAccountSubscribeContent
	{
		get
		{
			// Returns the text under "CancelAccountSubscribeContent".
			return TextConfig.getText("CancelAccountSubscribeContent");
		}
	}
	
	/// <summary>
	/// CancelAccountSubscribeTitle
	/// </summary>
	public static string CancelAccountSubscribeTitle
	{
		get
		{
			// Returns the text under "CancelAccountSubscribeTitle".
			return TextConfig.getText("CancelAccountSubscribeTitle");
		}
	}
	
	/// <summary>
	/// CancelAccountSureContent
	/// </summary>
	public static string CancelAccountSureContent
	{
		get
		{
			// Returns the text under "CancelAccountSureContent".
			return TextConfig.getText("CancelAccountSureContent");
		}
	}
	
	/// <summary>
	/// CancelAccountTitle
	/// </summary>
	public static string CancelAccountTitle
	{
		get
		{
			// Returns the text under "CancelAccountTitle".
			return TextConfig.getText("CancelAccountTitle");
		}
	}
	
	/// <summary>
	/// CardCollection_bonus
	/// </summary>
	public static string CardCollection_bonus
	{
		get
		{
			// Returns the text under "CardCollection_bonus".
			return TextConfig.getText("CardCollection_bonus");
		}
	}
	
	/// <summary>
	/// CardCollection_setting_tab
	/// </summary>
	public static string CardCollection_setting_tab
	{
		get
		{
			// Returns the text under "CardCollection_setting_tab".
			return TextConfig.getText("CardCollection_setting_tab");
		}
	}
	
	/// <summary>
	/// Cardcollect_new_1
	/// </summary>
	public static string Cardcollect_new_1
	{
		get
		{
			// The key "Cardcollect_new_1" uses a different form from the CardCollection keys above
			// and is looked up on its own.
			return TextConfig.getText("Cardcollect_new_1");
		}
	}
	
	/// <summary>
	/// Ccpa_off
	/// </summary>
	public static string Ccpa_off
	{
		get
		{
			// "Ccpa_off" and "Ccpa_on" are two fixed labels; the getter does not read any setting
			// to choose between them.
			return TextConfig.getText("Ccpa_off");
		}
	}
	
	/// <summary>
	/// Ccpa_on
	/// </summary>
	public static string Ccpa_on
	{
		get
		{
			// Returns the text under "Ccpa_on".
			return TextConfig.getText("Ccpa_on");
		}
	}
	
	/// <summary>
	/// ChapterUnLockByPreChapter
	/// </summary>
	public static string ChapterUnLockByPreChapter
	{
		get
		{
			// Returns the text under "ChapterUnLockByPreChapter".
			return TextConfig.getText("ChapterUnLockByPreChapter");
		}
	}
	
	/// <summary>
	/// Charge_fail
	/// </summary>
	public static string Charge_fail
	{
		get
		{
			// Returns the text under "Charge_fail"; the getter has no link to any purchase result.
			return TextConfig.getText("Charge_fail");
		}
	}
	
	/// <summary>
	/// Charge_unfinish
	/// </summary>
	public static string Charge_unfinish
	{
		get
		{
			// Returns the text under "Charge_unfinish".
			return TextConfig.getText("Charge_unfinish");
		}
	}
	
	/// <summary>
	/// Charge_unfinish_ignore
	/// </summary>
	public static string Charge_unfinish_ignore
	{
		get
		{
			// Returns the text under "Charge_unfinish_ignore", separate from the plain unfinish
			// key.
			return TextConfig.getText("Charge_unfinish_ignore");
		}
	}
	
	/// <summary>
	/// CharmDetail
	/// </summary>
	public static string CharmDetail
	{
		get
		{
			// Returns the text under "CharmDetail".
			return TextConfig.getText("CharmDetail");
		}
	}
	
	/// <summary>
	/// Choose_continues
	/// </summary>
	public static string Choose_continues
	{
		get
		{
			// "Choose_continues" begins the Choose keys; the tips entries below run from 1 to 6.
			return TextConfig.getText("Choose_continues");
		}
	}
	
	/// <summary>
	/// Choose_leave
	/// </summary>
	public static string Choose_leave
	{
		get
		{
			// Returns the text under "Choose_leave".
			return TextConfig.getText("Choose_leave");
		}
	}
	
	/// <summary>
	/// Choose_reward
	/// </summary>
	public static string Choose_reward
	{
		get
		{
			// Returns the text under "Choose_reward".
			return TextConfig.getText("Choose_reward");
		}
	}
	
	/// <summary>
	/// Choose_start
	/// </summary>
	public static string Choose_start
	{
		get
		{
			// Returns the text under "Choose_start".
			return TextConfig.getText("Choose_start");
		}
	}
	
	/// <summary>
	/// Choose_tips1
	/// </summary>
	public static string Choose_tips1
	{
		get
		{
			// Returns the text under "Choose_tips1".
			return TextConfig.getText("Choose_tips1");
		}
	}
	
	/// <summary>
	/// Choose_tips2
	/// </summary>
	public static string Choose_tips2
	{
		get
		{
			// Returns the text under "Choose_tips2".
			return TextConfig.getText("Choose_tips2");
		}
	}
	
	/// <summary>
	/// Choose_tips3
	/// </summary>
	public static string Choose_tips3
	{
		get
		{
			// Returns the text under "Choose_tips3".
			return TextConfig.getText("Choose_tips3");
		}
	}
	
	/// <summary>
	/// Choose_tips4
	/// </summary>
	public static string Choose_tips4
	{
		get
		{
			// Returns the text under "Choose_tips4".
			return TextConfig.getText("Choose_tips4");
		}
	}
	
	/// <summary>
	/// Choose_tips5
	/// </summary>
	public static string Choose_tips5
	{
		get
		{
			// Returns the text under "Choose_tips5".
			return TextConfig.getText("Choose_tips5");
		}
	}
	
	/// <summary>
	/// Choose_tips6
	/// </summary>
	public static string Choose_tips6
	{
		get
		{
			// Returns the text under "Choose_tips6", the last of this run.
			return TextConfig.getText("Choose_tips6");
		}
	}
	
	/// <summary>
	/// Click_skip
	/// </summary>
	public static string Click_skip
	{
		get
		{
			// "Click_skip" is a different key from "Tap_skip" and "Skip" later in the class.
			return TextConfig.getText("Click_skip");
		}
	}
	
	/// <summary>
	/// Click_to_close
	/// </summary>
	public static string Click_to_close
	{
		get
		{
			// Returns the text under "Click_to_close".
			return TextConfig.getText("Click_to_close");
		}
	}
	
	/// <summary>
	/// Click_to_continue
	/// </summary>
	public static string Click_to_continue
	{
		get
		{
			// Returns the text under "Click_to_continue".
			return TextConfig.getText("Click_to_continue");
		}
	}
	
	/// <summary>
	/// CloverSpin_closeSpin
	/// </summary>
	public static string CloverSpin_closeSpin
	{
		get
		{
			// Returns the text under "CloverSpin_closeSpin".
			return TextConfig.getText("CloverSpin_closeSpin");
		}
	}
	
	/// <summary>
	/// CloverSpin_noClover
	/// </summary>
	public static string CloverSpin_noClover
	{
		get
		{
			// Returns the text under "CloverSpin_noClover"; the getter does not count clovers.
			return TextConfig.getText("CloverSpin_noClover");
		}
	}
	
	/// <summary>
	/// CoinNotEnought
	/// </summary>
	public static string CoinNotEnought
	{
		get
		{
			// The key "CoinNotEnought" is passed exactly as spelled here.
			return TextConfig.getText("CoinNotEnought");
		}
	}
	
	/// <summary>
	/// CollectExchange_helpTitle
	/// </summary>
	public static string CollectExchange_helpTitle
	{
		get
		{
			// Returns the text under "CollectExchange_helpTitle".
			return TextConfig.getText("CollectExchange_helpTitle");
		}
	}
	
	/// <summary>
	/// Collect_run_out
	/// </summary>
	public static string Collect_run_out
	{
		get
		{
			// Returns the text under "Collect_run_out".
			return TextConfig.getText("Collect_run_out");
		}
	}
	
	/// <summary>
	/// Collect_unlimit
	/// </summary>
	public static string Collect_unlimit
	{
		get
		{
			// Returns the text under "Collect_unlimit".
			return TextConfig.getText("Collect_unlimit");
		}
	}
	
	/// <summary>
	/// Collectbuildingskin_finish
	/// </summary>
	public static string Collectbuildingskin_finish
	{
		get
		{
			// "Collectbuildingskin_finish" opens the Collectbuildingskin keys, each read
			// separately.
			return TextConfig.getText("Collectbuildingskin_finish");
		}
	}
	
	/// <summary>
	/// Collectbuildingskin_free
	/// </summary>
	public static string Collectbuildingskin_free
	{
		get
		{
			// Returns the text under "Collectbuildingskin_free".
			return TextConfig.getText("Collectbuildingskin_free");
		}
	}
	
	/// <summary>
	/// Collectbuildingskin_generalBox
	/// </summary>
	public static string Collectbuildingskin_generalBox
	{
		get
		{
			// Returns the text under "Collectbuildingskin_generalBox".
			return TextConfig.getText("Collectbuildingskin_generalBox");
		}
	}
	
	/// <summary>
	/// Collectbuildingskin_has
	/// </summary>
	public static string Collectbuildingskin_has
	{
		get
		{
			// Returns the text under "Collectbuildingskin_has".
			return TextConfig.getText("Collectbuildingskin_has");
		}
	}
	
	/// <summary>
	/// Collectbuildingskin_join
	/// </summary>
	public static string Collectbuildingskin_join
	{
		get
		{
			// Returns the text under "Collectbuildingskin_join".
			return TextConfig.getText("Collectbuildingskin_join");
		}
	}
	
	/// <summary>
	/// Collectbuildingskin_not_enough_money
	/// </summary>
	public static string Collectbuildingskin_not_enough_money
	{
		get
		{
			// Returns the text under "Collectbuildingskin_not_enough_money".
			return TextConfig.getText("Collectbuildingskin_not_enough_money");
		}
	}
	
	/// <summary>
	/// Collectbuildingskin_seniorBox
	/// </summary>
	public static string Collectbuildingskin_seniorBox
	{
		get
		{
			// Returns the text under "Collectbuildingskin_seniorBox".
			return TextConfig.getText("Collectbuildingskin_seniorBox");
		}
	}
	
	/// <summary>
	/// Common_change
	/// </summary>
	public static string Common_change
	{
		get
		{
			// Returns the text under "Common_change".
			return TextConfig.getText("Common_change");
		}
	}
	
	/// <summary>
	/// Common_changeHeadIcon
	/// </summary>
	public static string Common_changeHeadIcon
	{
		get
		{
			// Returns the text under "Common_changeHeadIcon".
			return TextConfig.getText("Common_changeHeadIcon");
		}
	}
	
	/// <summary>
	/// Common_close_tips
	/// </summary>
	public static string Common_close_tips
	{
		get
		{
			// Returns the text under "Common_close_tips".
			return TextConfig.getText("Common_close_tips");
		}
	}
	
	/// <summary>
	/// CommunityM_Type_1
	/// </summary>
	public static string CommunityM_Type_1
	{
		get
		{
			// The CommunityM_Type keys run from 1 to 5, each a separate literal; there is no
			// method here that picks one by number.
			return TextConfig.getText("CommunityM_Type_1");
		}
	}
	
	/// <summary>
	/// CommunityM_Type_2
	/// </summary>
	public static string CommunityM_Type_2
	{
		get
		{
			// Returns the text under "CommunityM_Type_2".
			return TextConfig.getText("CommunityM_Type_2");
		}
	}
	
	/// <summary>
	/// CommunityM_Type_3
	/// </summary>
	public static string CommunityM_Type_3
	{
		get
		{
			// Returns the text under "CommunityM_Type_3".
			return TextConfig.getText("CommunityM_Type_3");
		}
	}
	
	/// <summary>
	/// CommunityM_Type_4
	/// </summary>
	public static string CommunityM_Type_4
	{
		get
		{
			// Returns the text under "CommunityM_Type_4".
			return TextConfig.getText("CommunityM_Type_4");
		}
	}
	
	/// <summary>
	/// CommunityM_Type_5
	/// </summary>
	public static string CommunityM_Type_5
	{
		get
		{
			// Returns the text under "CommunityM_Type_5".
			return TextConfig.getText("CommunityM_Type_5");
		}
	}
	
	/// <summary>
	/// CommunityRewardExpired
	/// </summary>
	public static string CommunityRewardExpired
	{
		get
		{
			// Returns the text under "CommunityRewardExpired".
			return TextConfig.getText("CommunityRewardExpired");
		}
	}
	
	/// <summary>
	/// Community_active
	/// </summary>
	public static string Community_active
	{
		get
		{
			// "Community_active" opens the long run of Community_ keys; all follow the same
			// single-lookup pattern.
			return TextConfig.getText("Community_active");
		}
	}
	
	/// <summary>
	/// Community_btn_badges
	/// </summary>
	public static string Community_btn_badges
	{
		get
		{
			// Returns the text under "Community_btn_badges".
			return TextConfig.getText("Community_btn_badges");
		}
	}
	
	/// <summary>
	/// Community_btn_info
	/// </summary>
	public static string Community_btn_info
	{
		get
		{
			// Returns the text under "Community_btn_info".
			return TextConfig.getText("Community_btn_info");
		}
	}
	
	/// <summary>
	/// Community_btn_join
	/// </summary>
	public static string Community_btn_join
	{
		get
		{
			// Returns the text under "Community_btn_join", distinct from "Community_join" and
			// "Community_joinin" below.
			return TextConfig.getText("Community_btn_join");
		}
	}
	
	/// <summary>
	/// Community_capacity
	/// </summary>
	public static string Community_capacity
	{
		get
		{
			// Returns the text under "Community_capacity".
			return TextConfig.getText("Community_capacity");
		}
	}
	
	/// <summary>
	/// Community_changeleader
	/// </summary>
	public static string Community_changeleader
	{
		get
		{
			// Returns the text under "Community_changeleader".
			return TextConfig.getText("Community_changeleader");
		}
	}
	
	/// <summary>
	/// Community_check_des
	/// </summary>
	public static string Community_check_des
	{
		get
		{
			// Returns the text under "Community_check_des".
			return TextConfig.getText("Community_check_des");
		}
	}
	
	/// <summary>
	/// Community_daily_tasks_null
	/// </summary>
	public static string Community_daily_tasks_null
	{
		get
		{
			// Returns the text under "Community_daily_tasks_null".
			return TextConfig.getText("Community_daily_tasks_null");
		}
	}
	
	/// <summary>
	/// Community_daily_tasks_reset_times
	/// </summary>
	public static string Community_daily_tasks_reset_times
	{
		get
		{
			// Returns the text under "Community_daily_tasks_reset_times".
			return TextConfig.getText("Community_daily_tasks_reset_times");
		}
	}
	
	/// <summary>
	/// Community_desc
	/// </summary>
	public static string Community_desc
	{
		get
		{
			// Returns the text under "Community_desc".
			return TextConfig.getText("Community_desc");
		}
	}
	
	/// <summary>
	/// Community_frame
	/// </summary>
	public static string Community_frame
	{
		get
		{
			// Returns the text under "Community_frame".
			return TextConfig.getText("Community_frame");
		}
	}
	
	/// <summary>
	/// Community_getReward
	/// </summary>
	public static string Community_getReward
	{
		get
		{
			// Returns the text under "Community_getReward".
			return TextConfig.getText("Community_getReward");
		}
	}
	
	/// <summary>
	/// Community_getRewardTips
	/// </summary>
	public static string Community_getRewardTips
	{
		get
		{
			// Returns the text under "Community_getRewardTips".
			return TextConfig.getText("Community_getRewardTips");
		}
	}
	
	/// <summary>
	/// Community_getRewardTitle
	/// </summary>
	public static string Community_getRewardTitle
	{
		get
		{
			// Returns the text under "Community_getRewardTitle".
			return TextConfig.getText("Community_getRewardTitle");
		}
	}
	
	/// <summary>
	/// Community_getRewardtext
	/// </summary>
	public static string Community_getRewardtext
	{
		get
		{
			// "Community_getRewardtext" differs from the keys above by its lower-case t, so it is
			// its own string.
			return TextConfig.getText("Community_getRewardtext");
		}
	}
	
	/// <summary>
	/// Community_gethelp
	/// </summary>
	public static string Community_gethelp
	{
		get
		{
			// Returns the text under "Community_gethelp".
			return TextConfig.getText("Community_gethelp");
		}
	}
	
	/// <summary>
	/// Community_getitem
	/// </summary>
	public static string Community_getitem
	{
		get
		{
			// Returns the text under "Community_getitem".
			return TextConfig.getText("Community_getitem");
		}
	}
	
	/// <summary>
	/// Community_giveReward
	/// </summary>
	public static string Community_giveReward
	{
		get
		{
			// Returns the text under "Community_giveReward".
			return TextConfig.getText("Community_giveReward");
		}
	}
	
	/// <summary>
	/// Community_haveitem
	/// </summary>
	public static string Community_haveitem
	{
		get
		{
			// Returns the text under "Community_haveitem".
			return TextConfig.getText("Community_haveitem");
		}
	}
	
	/// <summary>
	/// Community_haveticket
	/// </summary>
	public static string Community_haveticket
	{
		get
		{
			// Returns the text under "Community_haveticket".
			return TextConfig.getText("Community_haveticket");
		}
	}
	
	/// <summary>
	/// Community_helpbtn
	/// </summary>
	public static string Community_helpbtn
	{
		get
		{
			// Returns the text under "Community_helpbtn".
			return TextConfig.getText("Community_helpbtn");
		}
	}
	
	/// <summary>
	/// Community_helpitemtips
	/// </summary>
	public static string Community_helpitemtips
	{
		get
		{
			// Returns the text under "Community_helpitemtips".
			return TextConfig.getText("Community_helpitemtips");
		}
	}
	
	/// <summary>
	/// Community_input_des
	/// </summary>
	public static string Community_input_des
	{
		get
		{
			// "Community_input_des" is one of three input keys, for description, id and name.
			return TextConfig.getText("Community_input_des");
		}
	}
	
	/// <summary>
	/// Community_input_id
	/// </summary>
	public static string Community_input_id
	{
		get
		{
			// Returns the text under "Community_input_id".
			return TextConfig.getText("Community_input_id");
		}
	}
	
	/// <summary>
	/// Community_input_name
	/// </summary>
	public static string Community_input_name
	{
		get
		{
			// Returns the text under "Community_input_name".
			return TextConfig.getText("Community_input_name");
		}
	}
	
	/// <summary>
	/// Community_join
	/// </summary>
	public static string Community_join
	{
		get
		{
			// Returns the text under "Community_join".
			return TextConfig.getText("Community_join");
		}
	}
	
	/// <summary>
	/// Community_join_cd
	/// </summary>
	public static string Community_join_cd
	{
		get
		{
			// Returns the text under "Community_join_cd"; any cooldown value shown is added by the
			// caller.
			return TextConfig.getText("Community_join_cd");
		}
	}
	
	/// <summary>
	/// Community_join_content
	/// </summary>
	public static string Community_join_content
	{
		get
		{
			// Returns the text under "Community_join_content".
			return TextConfig.getText("Community_join_content");
		}
	}
	
	/// <summary>
	/// Community_joinin
	/// </summary>
	public static string Community_joinin
	{
		get
		{
			// Returns the text under "Community_joinin".
			return TextConfig.getText("Community_joinin");
		}
	}
	
	/// <summary>
	/// Community_leader_quit
	/// </summary>
	public static string Community_leader_quit
	{
		get
		{
			// "Community_leader_quit" and "Community_normal_quit" are separate keys; this getter
			// does not check the player's role.
			return TextConfig.getText("Community_leader_quit");
		}
	}
	
	/// <summary>
	/// Community_level
	/// </summary>
	public static string Community_level
	{
		get
		{
			// Returns the text under "Community_level".
			return TextConfig.getText("Community_level");
		}
	}
	
	/// <summary>
	/// Community_level_tips
	/// </summary>
	public static string Community_level_tips
	{
		get
		{
			// Returns the text under "Community_level_tips".
			return TextConfig.getText("Community_level_tips");
		}
	}
	
	/// <summary>
	/// Community_message
	/// </summary>
	public static string Community_message
	{
		get
		{
			// Returns the text under "Community_message".
			return TextConfig.getText("Community_message");
		}
	}
	
	/// <summary>
	/// Community_model
	/// </summary>
	public static string Community_model
	{
		get
		{
			// Returns the text under "Community_model".
			return TextConfig.getText("Community_model");
		}
	}
	
	/// <summary>
	/// Community_name
	/// </summary>
	public static string Community_name
	{
		get
		{
			// Returns the text under "Community_name".
			return TextConfig.getText("Community_name");
		}
	}
	
	/// <summary>
	/// Community_no_results_found
	/// </summary>
	public static string Community_no_results_found
	{
		get
		{
			// Returns the text under "Community_no_results_found".
			return TextConfig.getText("Community_no_results_found");
		}
	}
	
	/// <summary>
	/// Community_normal_quit
	/// </summary>
	public static string Community_normal_quit
	{
		get
		{
			// Returns the text under "Community_normal_quit".
			return TextConfig.getText("Community_normal_quit");
		}
	}
	
	/// <summary>
	/// Community_nothave
	/// </summary>
	public static string Community_nothave
	{
		get
		{
			// Returns the text under "Community_nothave".
			return TextConfig.getText("Community_nothave");
		}
	}
	
	/// <summary>
	/// Community_pattern
	/// </summary>
	public static string Community_pattern
	{
		get
		{
			// Returns the text under "Community_pattern".
			return TextConfig.getText("Community_pattern");
		}
	}
	
	/// <summary>
	/// Community_player_desc
	/// </summary>
	public static string Community_player_desc
	{
		get
		{
			// Returns the text under "Community_player_desc".
			return TextConfig.getText("Community_player_desc");
		}
	}
	
	/// <summary>
	/// Community_quit
	/// </summary>
	public static string Community_quit
	{
		get
		{
			// Returns the text under "Community_quit", separate from the leader and normal quit
			// keys.
			return TextConfig.getText("Community_quit");
		}
	}
	
	/// <summary>
	/// Community_reqitem
	/// </summary>
	public static string Community_reqitem
	{
		get
		{
			// Returns the text under "Community_reqitem".
			return TextConfig.getText("Community_reqitem");
		}
	}
	
	/// <summary>
	/// Community_reqitemChat
	/// </summary>
	public static string Community_reqitemChat
	{
		get
		{
			// Returns the text under "Community_reqitemChat".
			return TextConfig.getText("Community_reqitemChat");
		}
	}
	
	/// <summary>
	/// Community_reqticket
	/// </summary>
	public static string Community_reqticket
	{
		get
		{
			// Returns the text under "Community_reqticket".
			return TextConfig.getText("Community_reqticket");
		}
	}
	
	/// <summary>
	/// Community_reqticketBtn
	/// </summary>
	public static string Community_reqticketBtn
	{
		get
		{
			// Returns the text under "Community_reqticketBtn".
			return TextConfig.getText("Community_reqticketBtn");
		}
	}
	
	/// <summary>
	/// Community_save
	/// </summary>
	public static string Community_save
	{
		get
		{
			// Returns the text under "Community_save".
			return TextConfig.getText("Community_save");
		}
	}
	
	/// <summary>
	/// Community_tab_activity
	/// </summary>
	public static string Community_tab_activity
	{
		get
		{
			// "Community_tab_activity" begins the tab keys, each a label read on demand.
			return TextConfig.getText("Community_tab_activity");
		}
	}
	
	/// <summary>
	/// Community_tab_chat
	/// </summary>
	public static string Community_tab_chat
	{
		get
		{
			// Returns the text under "Community_tab_chat".
			return TextConfig.getText("Community_tab_chat");
		}
	}
	
	/// <summary>
	/// Community_tab_create
	/// </summary>
	public static string Community_tab_create
	{
		get
		{
			// Returns the text under "Community_tab_create".
			return TextConfig.getText("Community_tab_create");
		}
	}
	
	/// <summary>
	/// Community_tab_daily
	/// </summary>
	public static string Community_tab_daily
	{
		get
		{
			// Returns the text under "Community_tab_daily".
			return TextConfig.getText("Community_tab_daily");
		}
	}
	
	/// <summary>
	/// Community_tab_donation
	/// </summary>
	public static string Community_tab_donation
	{
		get
		{
			// Returns the text under "Community_tab_donation".
			return TextConfig.getText("Community_tab_donation");
		}
	}
	
	/// <summary>
	/// Community_tab_info
	/// </summary>
	public static string Community_tab_info
	{
		get
		{
			// Returns the text under "Community_tab_info".
			return TextConfig.getText("Community_tab_info");
		}
	}
	
	/// <summary>
	/// Community_tips_delete
	/// </summary>
	public static string Community_tips_delete
	{
		get
		{
			// "Community_tips_delete" begins the Community_tips keys; none of these getters
			// performs the check the message refers to.
			return TextConfig.getText("Community_tips_delete");
		}
	}
	
	/// <summary>
	/// Community_tips_des_sensitive_vocabulary
	/// </summary>
	public static string Community_tips_des_sensitive_vocabulary
	{
		get
		{
			// Returns the text under "Community_tips_des_sensitive_vocabulary"; no word filtering
			// happens in this getter.
			return TextConfig.getText("Community_tips_des_sensitive_vocabulary");
		}
	}
	
	/// <summary>
	/// Community_tips_desc
	/// </summary>
	public static string Community_tips_desc
	{
		get
		{
			// Returns the text under "Community_tips_desc".
			return TextConfig.getText("Community_tips_desc");
		}
	}
	
	/// <summary>
	/// Community_tips_diy
	/// </summary>
	public static string Community_tips_diy
	{
		get
		{
			// Returns the text under "Community_tips_diy".
			return TextConfig.getText("Community_tips_diy");
		}
	}
	
	/// <summary>
	/// Community_tips_enter_name
	/// </summary>
	public static string Community_tips_enter_name
	{
		get
		{
			// Returns the text under "Community_tips_enter_name".
			return TextConfig.getText("Community_tips_enter_name");
		}
	}
	
	/// <summary>
	/// Community_tips_insufficient_currency
	/// </summary>
	public static string Community_tips_insufficient_currency
	{
		get
		{
			// Returns the text under "Community_tips_insufficient_currency".
			return TextConfig.getText("Community_tips_insufficient_currency");
		}
	}
	
	/// <summary>
	/// Community_tips_join_capacity
	/// </summary>
	public static string Community_tips_join_capacity
	{
		get
		{
			// Returns the text under "Community_tips_join_capacity".
			return TextConfig.getText("Community_tips_join_capacity");
		}
	}
	
	/// <summary>
	/// Community_tips_join_close
	/// </summary>
	public static string Community_tips_join_close
	{
		get
		{
			// Returns the text under "Community_tips_join_close".
			return TextConfig.getText("Community_tips_join_close");
		}
	}
	
	/// <summary>
	/// Community_tips_join_level
	/// </summary>
	public static string Community_tips_join_level
	{
		get
		{
			// Returns the text under "Community_tips_join_level".
			return TextConfig.getText("Community_tips_join_level");
		}
	}
	
	/// <summary>
	/// Community_tips_name_sensitive_vocabulary
	/// </summary>
	public static string Community_tips_name_sensitive_vocabulary
	{
		get
		{
			// Returns the text under "Community_tips_name_sensitive_vocabulary".
			return TextConfig.getText("Community_tips_name_sensitive_vocabulary");
		}
	}
	
	/// <summary>
	/// Community_tips_name_special_characters
	/// </summary>
	public static string Community_tips_name_special_characters
	{
		get
		{
			// Returns the text under "Community_tips_name_special_characters"; the getter does not
			// inspect any name.
			return TextConfig.getText("Community_tips_name_special_characters");
		}
	}
	
	/// <summary>
	/// Community_tips_quit
	/// </summary>
	public static string Community_tips_quit
	{
		get
		{
			// Returns the text under "Community_tips_quit".
			return TextConfig.getText("Community_tips_quit");
		}
	}
	
	/// <summary>
	/// Community_type
	/// </summary>
	public static string Community_type
	{
		get
		{
			// Returns the text under "Community_type".
			return TextConfig.getText("Community_type");
		}
	}
	
	/// <summary>
	/// Community_wait
	/// </summary>
	public static string Community_wait
	{
		get
		{
			// Returns the text under "Community_wait", the last Community_ key.
			return TextConfig.getText("Community_wait");
		}
	}
	
	/// <summary>
	/// Complete
	/// </summary>
	public static string Complete
	{
		get
		{
			// Returns the text under "Complete".
			return TextConfig.getText("Complete");
		}
	}
	
	/// <summary>
	/// CompleteBuilding
	/// </summary>
	public static string CompleteBuilding
	{
		get
		{
			// Returns the text under "CompleteBuilding".
			return TextConfig.getText("CompleteBuilding");
		}
	}
	
	/// <summary>
	/// ConSeverTimeout
	/// </summary>
	public static string ConSeverTimeout
	{
		get
		{
			// The key "ConSeverTimeout" is passed exactly as written; this getter does not measure
			// any timeout.
			return TextConfig.getText("ConSeverTimeout");
		}
	}
	
	/// <summary>
	/// Congratulations
	/// </summary>
	public static string Congratulations
	{
		get
		{
			// Returns the text under "Congratulations".
			return TextConfig.getText("Congratulations");
		}
	}
	
	/// <summary>
	/// Continue_tip_1
	/// </summary>
	public static string Continue_tip_1
	{
		get
		{
			// The Continue_tip keys run from 1 to 3, alongside a separate title key.
			return TextConfig.getText("Continue_tip_1");
		}
	}
	
	/// <summary>
	/// Continue_tip_2
	/// </summary>
	public static string Continue_tip_2
	{
		get
		{
			// Returns the text under "Continue_tip_2".
			return TextConfig.getText("Continue_tip_2");
		}
	}
	
	/// <summary>
	/// Continue_tip_3
	/// </summary>
	public static string Continue_tip_3
	{
		get
		{
			// Returns the text under "Continue_tip_3".
			return TextConfig.getText("Continue_tip_3");
		}
	}
	
	/// <summary>
	/// Continue_title
	/// </summary>
	public static string Continue_title
	{
		get
		{
			// Returns the text under "Continue_title".
			return TextConfig.getText("Continue_title");
		}
	}
	
	/// <summary>
	/// Cooking_event_desc1
	/// </summary>
	public static string Cooking_event_desc1
	{
		get
		{
			// The Cooking_event_desc keys run from 1 to 3.
			return TextConfig.getText("Cooking_event_desc1");
		}
	}
	
	/// <summary>
	/// Cooking_event_desc2
	/// </summary>
	public static string Cooking_event_desc2
	{
		get
		{
			// Returns the text under "Cooking_event_desc2".
			return TextConfig.getText("Cooking_event_desc2");
		}
	}
	
	/// <summary>
	/// Cooking_event_desc3
	/// </summary>
	public static string Cooking_event_desc3
	{
		get
		{
			// Returns the text under "Cooking_event_desc3".
			return TextConfig.getText("Cooking_event_desc3");
		}
	}
	
	/// <summary>
	/// Create_account_tip
	/// </summary>
	public static string Create_account_tip
	{
		get
		{
			// Returns the text under "Create_account_tip".
			return TextConfig.getText("Create_account_tip");
		}
	}
	
	/// <summary>
	/// DailyChallenge_memory_back
	/// </summary>
	public static string DailyChallenge_memory_back
	{
		get
		{
			// Returns the text under "DailyChallenge_memory_back".
			return TextConfig.getText("DailyChallenge_memory_back");
		}
	}
	
	/// <summary>
	/// DailyChallenge_no_clover
	/// </summary>
	public static string DailyChallenge_no_clover
	{
		get
		{
			// Returns the text under "DailyChallenge_no_clover", separate from the Klondike and
			// CloverSpin clover messages.
			return TextConfig.getText("DailyChallenge_no_clover");
		}
	}
	
	/// <summary>
	/// Decorate_acquire
	/// </summary>
	public static string Decorate_acquire
	{
		get
		{
			// "Decorate_acquire" begins the Decorate keys; each is a direct lookup with no
			// placement logic.
			return TextConfig.getText("Decorate_acquire");
		}
	}
	
	/// <summary>
	/// Decorate_clear_all_ok
	/// </summary>
	public static string Decorate_clear_all_ok
	{
		get
		{
			// Returns the text under "Decorate_clear_all_ok".
			return TextConfig.getText("Decorate_clear_all_ok");
		}
	}
	
	/// <summary>
	/// Decorate_clear_all_tips
	/// </summary>
	public static string Decorate_clear_all_tips
	{
		get
		{
			// Returns the text under "Decorate_clear_all_tips".
			return TextConfig.getText("Decorate_clear_all_tips");
		}
	}
	
	/// <summary>
	/// Decorate_edit
	/// </summary>
	public static string Decorate_edit
	{
		get
		{
			// Returns the text under "Decorate_edit".
			return TextConfig.getText("Decorate_edit");
		}
	}
	
	/// <summary>
	/// Decorate_has
	/// </summary>
	public static string Decorate_has
	{
		get
		{
			// Returns the text under "Decorate_has".
			return TextConfig.getText("Decorate_has");
		}
	}
	
	/// <summary>
	/// Decorate_max
	/// </summary>
	public static string Decorate_max
	{
		get
		{
			// Returns the text under "Decorate_max".
			return TextConfig.getText("Decorate_max");
		}
	}
	
	/// <summary>
	/// Decorate_no_area
	/// </summary>
	public static string Decorate_no_area
	{
		get
		{
			// Returns the text under "Decorate_no_area".
			return TextConfig.getText("Decorate_no_area");
		}
	}
	
	/// <summary>
	/// Decorate_no_place
	/// </summary>
	public static string Decorate_no_place
	{
		get
		{
			// Returns the text under "Decorate_no_place".
			return TextConfig.getText("Decorate_no_place");
		}
	}
	
	/// <summary>
	/// Decorate_not_enough_money
	/// </summary>
	public static string Decorate_not_enough_money
	{
		get
		{
			// Returns the text under "Decorate_not_enough_money".
			return TextConfig.getText("Decorate_not_enough_money");
		}
	}
	
	/// <summary>
	/// Decorate_not_rotate
	/// </summary>
	public static string Decorate_not_rotate
	{
		get
		{
			// Returns the text under "Decorate_not_rotate".
			return TextConfig.getText("Decorate_not_rotate");
		}
	}
	
	/// <summary>
	/// Decorate_npc_title
	/// </summary>
	public static string Decorate_npc_title
	{
		get
		{
			// Returns the text under "Decorate_npc_title".
			return TextConfig.getText("Decorate_npc_title");
		}
	}
	
	/// <summary>
	/// Decorate_only_activity
	/// </summary>
	public static string Decorate_only_activity
	{
		get
		{
			// Returns the text under "Decorate_only_activity".
			return TextConfig.getText("Decorate_only_activity");
		}
	}
	
	/// <summary>
	/// Decorate_only_buy
	/// </summary>
	public static string Decorate_only_buy
	{
		get
		{
			// Returns the text under "Decorate_only_buy".
			return TextConfig.getText("Decorate_only_buy");
		}
	}
	
	/// <summary>
	/// Decorate_place_noplot
	/// </summary>
	public static string Decorate_place_noplot
	{
		get
		{
			// Returns the text under "Decorate_place_noplot".
			return TextConfig.getText("Decorate_place_noplot");
		}
	}
	
	/// <summary>
	/// Decorate_select_put_tips
	/// </summary>
	public static string Decorate_select_put_tips
	{
		get
		{
			// Returns the text under "Decorate_select_put_tips".
			return TextConfig.getText("Decorate_select_put_tips");
		}
	}
	
	/// <summary>
	/// Decorate_show_all
	/// </summary>
	public static string Decorate_show_all
	{
		get
		{
			// Returns the text under "Decorate_show_all".
			return TextConfig.getText("Decorate_show_all");
		}
	}
	
	/// <summary>
	/// Decorate_skin_buy
	/// </summary>
	public static string Decorate_skin_buy
	{
		get
		{
			// Returns the text under "Decorate_skin_buy".
			return TextConfig.getText("Decorate_skin_buy");
		}
	}
	
	/// <summary>
	/// Decorate_skin_put
	/// </summary>
	public static string Decorate_skin_put
	{
		get
		{
			// Returns the text under "Decorate_skin_put".
			return TextConfig.getText("Decorate_skin_put");
		}
	}
	
	/// <summary>
	/// Decorate_skin_title
	/// </summary>
	public static string Decorate_skin_title
	{
		get
		{
			// Returns the text under "Decorate_skin_title".
			return TextConfig.getText("Decorate_skin_title");
		}
	}
	
	/// <summary>
	/// Decorate_unlcok_area
	/// </summary>
	public static string Decorate_unlcok_area
	{
		get
		{
			// The key "Decorate_unlcok_area" is used with exactly these letters.
			return TextConfig.getText("Decorate_unlcok_area");
		}
	}
	
	/// <summary>
	/// DelayHotfix_progress_tips
	/// </summary>
	public static string DelayHotfix_progress_tips
	{
		get
		{
			// "DelayHotfix_progress_tips" is one of three DelayHotfix keys; any progress value is
			// supplied by the caller.
			return TextConfig.getText("DelayHotfix_progress_tips");
		}
	}
	
	/// <summary>
	/// DelayHotfix_prompt
	/// </summary>
	public static string DelayHotfix_prompt
	{
		get
		{
			// Returns the text under "DelayHotfix_prompt".
			return TextConfig.getText("DelayHotfix_prompt");
		}
	}
	
	/// <summary>
	/// DelayHotfix_tips
	/// </summary>
	public static string DelayHotfix_tips
	{
		get
		{
			// Returns the text under "DelayHotfix_tips".
			return TextConfig.getText("DelayHotfix_tips");
		}
	}
	
	/// <summary>
	/// Delete
	/// </summary>
	public static string Delete
	{
		get
		{
			// Returns the text under "Delete".
			return TextConfig.getText("Delete");
		}
	}
	
	/// <summary>
	/// DeleteAll
	/// </summary>
	public static string DeleteAll
	{
		get
		{
			// Returns the text under "DeleteAll", a separate key from the mail delete-all tips.
			return TextConfig.getText("DeleteAll");
		}
	}
	
	/// <summary>
	/// DialogTips
	/// </summary>
	public static string DialogTips
	{
		get
		{
			// "DialogTips" and "DialogTipsMan" are two separate keys looked up independently.
			return TextConfig.getText("DialogTips");
		}
	}
	
	/// <summary>
	/// DialogTipsMan
	/// </summary>
	public static string DialogTipsMan
	{
		get
		{
			// Returns the text under "DialogTipsMan".
			return TextConfig.getText("DialogTipsMan");
		}
	}
	
	/// <summary>
	/// DiyCollection_finish
	/// </summary>
	public static string DiyCollection_finish
	{
		get
		{
			// "DiyCollection_finish" begins the DiyCollection keys, parallel in naming to the
			// Collectbuildingskin ones but read from their own entries.
			return TextConfig.getText("DiyCollection_finish");
		}
	}
	
	/// <summary>
	/// DiyCollection_free
	/// </summary>
	public static string DiyCollection_free
	{
		get
		{
			// Returns the text under "DiyCollection_free".
			return TextConfig.getText("DiyCollection_free");
		}
	}
	
	/// <summary>
	/// DiyCollection_generalBox
	/// </summary>
	public static string DiyCollection_generalBox
	{
		get
		{
			// Returns the text under "DiyCollection_generalBox".
			return TextConfig.getText("DiyCollection_generalBox");
		}
	}
	
	/// <summary>
	/// DiyCollection_has
	/// </summary>
	public static string DiyCollection_has
	{
		get
		{
			// Returns the text under "DiyCollection_has".
			return TextConfig.getText("DiyCollection_has");
		}
	}
	
	/// <summary>
	/// DiyCollection_seniorBox
	/// </summary>
	public static string DiyCollection_seniorBox
	{
		get
		{
			// Returns the text under "DiyCollection_seniorBox".
			return TextConfig.getText("DiyCollection_seniorBox");
		}
	}
	
	/// <summary>
	/// DiyCollection_unavailable
	/// </summary>
	public static string DiyCollection_unavailable
	{
		get
		{
			// Returns the text under "DiyCollection_unavailable".
			return TextConfig.getText("DiyCollection_unavailable");
		}
	}
	
	/// <summary>
	/// Dlc_buyTicket_describe
	/// </summary>
	public static string Dlc_buyTicket_describe
	{
		get
		{
			// "Dlc_buyTicket_describe" begins five Dlc_buyTicket keys, each fetched separately.
			return TextConfig.getText("Dlc_buyTicket_describe");
		}
	}
	
	/// <summary>
	/// Dlc_buyTicket_hasDescribe
	/// </summary>
	public static string Dlc_buyTicket_hasDescribe
	{
		get
		{
			// Returns the text under "Dlc_buyTicket_hasDescribe".
			return TextConfig.getText("Dlc_buyTicket_hasDescribe");
		}
	}
	
	/// <summary>
	/// Dlc_buyTicket_hasTitle
	/// </summary>
	public static string Dlc_buyTicket_hasTitle
	{
		get
		{
			// Returns the text under "Dlc_buyTicket_hasTitle".
			return TextConfig.getText("Dlc_buyTicket_hasTitle");
		}
	}
	
	/// <summary>
	/// Dlc_buyTicket_time
	/// </summary>
	public static string Dlc_buyTicket_time
	{
		get
		{
			// Returns the text under "Dlc_buyTicket_time"; any time value is inserted by the
			// caller.
			return TextConfig.getText("Dlc_buyTicket_time");
		}
	}
	
	/// <summary>
	/// Dlc_buyTicket_title
	/// </summary>
	public static string Dlc_buyTicket_title
	{
		get
		{
			// Returns the text under "Dlc_buyTicket_title".
			return TextConfig.getText("Dlc_buyTicket_title");
		}
	}
	
	/// <summary>
	/// Dlc_plane_lock_desc
	/// </summary>
	public static string Dlc_plane_lock_desc
	{
		get
		{
			// Returns the text under "Dlc_plane_lock_desc".
			return TextConfig.getText("Dlc_plane_lock_desc");
		}
	}
	
	/// <summary>
	/// Dlc_progress
	/// </summary>
	public static string Dlc_progress
	{
		get
		{
			// Returns the text under "Dlc_progress".
			return TextConfig.getText("Dlc_progress");
		}
	}
	
	/// <summary>
	/// Dlcentryname
	/// </summary>
	public static string Dlcentryname
	{
		get
		{
			// Returns the text under "Dlcentryname".
			return TextConfig.getText("Dlcentryname");
		}
	}
	
	/// <summary>
	/// DownLoad
	/// </summary>
	public static string DownLoad
	{
		get
		{
			// Returns the text under "DownLoad", with its capital L kept in the key.
			return TextConfig.getText("DownLoad");
		}
	}
	
	/// <summary>
	/// DreamfloristBP_unlock
	/// </summary>
	public static string DreamfloristBP_unlock
	{
		get
		{
			// "DreamfloristBP_unlock" is separate from "Dreamflorist_unlock" below; the two keys
			// are looked up independently.
			return TextConfig.getText("DreamfloristBP_unlock");
		}
	}
	
	/// <summary>
	/// Dreamflorist_ad
	/// </summary>
	public static string Dreamflorist_ad
	{
		get
		{
			// Returns the text under "Dreamflorist_ad".
			return TextConfig.getText("Dreamflorist_ad");
		}
	}
	
	/// <summary>
	/// Dreamflorist_add
	/// </summary>
	public static string Dreamflorist_add
	{
		get
		{
			// Returns the text under "Dreamflorist_add".
			return TextConfig.getText("Dreamflorist_add");
		}
	}
	
	/// <summary>
	/// Dreamflorist_dispatch
	/// </summary>
	public static string Dreamflorist_dispatch
	{
		get
		{
			// Returns the text under "Dreamflorist_dispatch".
			return TextConfig.getText("Dreamflorist_dispatch");
		}
	}
	
	/// <summary>
	/// Dreamflorist_noorders
	/// </summary>
	public static string Dreamflorist_noorders
	{
		get
		{
			// Returns the text under "Dreamflorist_noorders".
			return TextConfig.getText("Dreamflorist_noorders");
		}
	}
	
	/// <summary>
	/// Dreamflorist_not_enough_money
	/// </summary>
	public static string Dreamflorist_not_enough_money
	{
		get
		{
			// Returns the text under "Dreamflorist_not_enough_money".
			return TextConfig.getText("Dreamflorist_not_enough_money");
		}
	}
	
	/// <summary>
	/// Dreamflorist_order
	/// </summary>
	public static string Dreamflorist_order
	{
		get
		{
			// Returns the text under "Dreamflorist_order".
			return TextConfig.getText("Dreamflorist_order");
		}
	}
	
	/// <summary>
	/// Dreamflorist_refresh
	/// </summary>
	public static string Dreamflorist_refresh
	{
		get
		{
			// Returns the text under "Dreamflorist_refresh".
			return TextConfig.getText("Dreamflorist_refresh");
		}
	}
	
	/// <summary>
	/// Dreamflorist_unlock
	/// </summary>
	public static string Dreamflorist_unlock
	{
		get
		{
			// Returns the text under "Dreamflorist_unlock".
			return TextConfig.getText("Dreamflorist_unlock");
		}
	}
	
	/// <summary>
	/// DriftingOpen
	/// </summary>
	public static string DriftingOpen
	{
		get
		{
			// Returns the text under "DriftingOpen".
			return TextConfig.getText("DriftingOpen");
		}
	}
	
	/// <summary>
	/// Drop_not_enought
	/// </summary>
	public static string Drop_not_enought
	{
		get
		{
			// The key "Drop_not_enought" is passed exactly as written.
			return TextConfig.getText("Drop_not_enought");
		}
	}
	
	/// <summary>
	/// Drop_not_enought_activity
	/// </summary>
	public static string Drop_not_enought_activity
	{
		get
		{
			// Returns the text under "Drop_not_enought_activity", distinct from the plain drop key
			// above.
			return TextConfig.getText("Drop_not_enought_activity");
		}
	}
	
	/// <summary>
	/// EmailUs
	/// </summary>
	public static string EmailUs
	{
		get
		{
			// Returns the text under "EmailUs".
			return TextConfig.getText("EmailUs");
		}
	}
	
	/// <summary>
	/// Email_check_tip
	/// </summary>
	public static string Email_check_tip
	{
		get
		{
			// "Email_check_tip" begins the Email_ keys; none of them reads any mail state.
			return TextConfig.getText("Email_check_tip");
		}
	}
	
	/// <summary>
	/// Email_deleteAll_tips
	/// </summary>
	public static string Email_deleteAll_tips
	{
		get
		{
			// Returns the text under "Email_deleteAll_tips".
			return TextConfig.getText("Email_deleteAll_tips");
		}
	}
	
	/// <summary>
	/// Email_empty_tip
	/// </summary>
	public static string Email_empty_tip
	{
		get
		{
			// Returns the text under "Email_empty_tip".
			return TextConfig.getText("Email_empty_tip");
		}
	}
	
	/// <summary>
	/// Email_has_reward
	/// </summary>
	public static string Email_has_reward
	{
		get
		{
			// Returns the text under "Email_has_reward".
			return TextConfig.getText("Email_has_reward");
		}
	}
	
	/// <summary>
	/// Email_validify
	/// </summary>
	public static string Email_validify
	{
		get
		{
			// Returns the text under "Email_validify", spelled as it stands.
			return TextConfig.getText("Email_validify");
		}
	}
	
	/// <summary>
	/// EmigratedCompetition_confirm
	/// </summary>
	public static string EmigratedCompetition_confirm
	{
		get
		{
			// "EmigratedCompetition_confirm" begins the EmigratedCompetition keys; each is a
			// direct lookup.
			return TextConfig.getText("EmigratedCompetition_confirm");
		}
	}
	
	/// <summary>
	/// EmigratedCompetition_confirmation
	/// </summary>
	public static string EmigratedCompetition_confirmation
	{
		get
		{
			// Returns the text under "EmigratedCompetition_confirmation", a different key from
			// confirm above.
			return TextConfig.getText("EmigratedCompetition_confirmation");
		}
	}
	
	/// <summary>
	/// EmigratedCompetition_explain
	/// </summary>
	public static string EmigratedCompetition_explain
	{
		get
		{
			// Returns the text under "EmigratedCompetition_explain".
			return TextConfig.getText("EmigratedCompetition_explain");
		}
	}
	
	/// <summary>
	/// EmigratedCompetition_finished
	/// </summary>
	public static string EmigratedCompetition_finished
	{
		get
		{
			// Returns the text under "EmigratedCompetition_finished".
			return TextConfig.getText("EmigratedCompetition_finished");
		}
	}
	
	/// <summary>
	/// EmigratedCompetition_group
	/// </summary>
	public static string EmigratedCompetition_group
	{
		get
		{
			// Returns the text under "EmigratedCompetition_group".
			return TextConfig.getText("EmigratedCompetition_group");
		}
	}
	
	/// <summary>
	/// EmigratedCompetition_join
	/// </summary>
	public static string EmigratedCompetition_join
	{
		get
		{
			// Returns the text under "EmigratedCompetition_join".
			return TextConfig.getText("EmigratedCompetition_join");
		}
	}
	
	/// <summary>
	/// EmigratedCompetition_starAdd_confirmation
	/// </summary>
	public static string EmigratedCompetition_starAdd_confirmation
	{
		get
		{
			// Returns the text under "EmigratedCompetition_starAdd_confirmation".
			return TextConfig.getText("EmigratedCompetition_starAdd_confirmation");
		}
	}
	
	/// <summary>
	/// EmigratedCompetition_starAdd_explain
	/// </summary>
	public static string EmigratedCompetition_starAdd_explain
	{
		get
		{
			// Returns the text under "EmigratedCompetition_starAdd_explain".
			return TextConfig.getText("EmigratedCompetition_starAdd_explain");
		}
	}
	
	/// <summary>
	/// EmigratedCompetition_starCost_confirmation
	/// </summary>
	public static string EmigratedCompetition_starCost_confirmation
	{
		get
		{
			// Returns the text under "EmigratedCompetition_starCost_confirmation".
			return TextConfig.getText("EmigratedCompetition_starCost_confirmation");
		}
	}
	
	/// <summary>
	/// EmigratedCompetition_starCost_explain
	/// </summary>
	public static string EmigratedCompetition_starCost_explain
	{
		get
		{
			// Returns the text under "EmigratedCompetition_starCost_explain".
			return TextConfig.getText("EmigratedCompetition_starCost_explain");
		}
	}
	
	/// <summary>
	/// EmigratedCompetition_winningStreak
	/// </summary>
	public static string EmigratedCompetition_winningStreak
	{
		get
		{
			// Returns the text under "EmigratedCompetition_winningStreak".
			return TextConfig.getText("EmigratedCompetition_winningStreak");
		}
	}
	
	/// <summary>
	/// EndGame
	/// </summary>
	public static string EndGame
	{
		get
		{
			// Returns the text under "EndGame", separate from the NightmareEndGame keys later.
			return TextConfig.getText("EndGame");
		}
	}
	
	/// <summary>
	/// EnterLevelBet1Prompt
	/// </summary>
	public static string EnterLevelBet1Prompt
	{
		get
		{
			// The EnterLevelBet prompt keys carry the numbers 1 to 4 inside the key, before
			// "Prompt".
			return TextConfig.getText("EnterLevelBet1Prompt");
		}
	}
	
	/// <summary>
	/// EnterLevelBet2Prompt
	/// </summary>
	public static string EnterLevelBet2Prompt
	{
		get
		{
			// Returns the text under "EnterLevelBet2Prompt".
			return TextConfig.getText("EnterLevelBet2Prompt");
		}
	}
	
	/// <summary>
	/// EnterLevelBet3Prompt
	/// </summary>
	public static string EnterLevelBet3Prompt
	{
		get
		{
			// Returns the text under "EnterLevelBet3Prompt".
			return TextConfig.getText("EnterLevelBet3Prompt");
		}
	}
	
	/// <summary>
	/// EnterLevelBet4Prompt
	/// </summary>
	public static string EnterLevelBet4Prompt
	{
		get
		{
			// Returns the text under "EnterLevelBet4Prompt".
			return TextConfig.getText("EnterLevelBet4Prompt");
		}
	}
	
	/// <summary>
	/// EnterLevelBetLockPrompt
	/// </summary>
	public static string EnterLevelBetLockPrompt
	{
		get
		{
			// Returns the text under "EnterLevelBetLockPrompt".
			return TextConfig.getText("EnterLevelBetLockPrompt");
		}
	}
	
	/// <summary>
	/// EnterLevelIntroductionBet1Text
	/// </summary>
	public static string EnterLevelIntroductionBet1Text
	{
		get
		{
			// The EnterLevelIntroduction bet keys come in Text and Title pairs for bets 1 to 3.
			return TextConfig.getText("EnterLevelIntroductionBet1Text");
		}
	}
	
	/// <summary>
	/// EnterLevelIntroductionBet1Title
	/// </summary>
	public static string EnterLevelIntroductionBet1Title
	{
		get
		{
			// Returns the text under "EnterLevelIntroductionBet1Title".
			return TextConfig.getText("EnterLevelIntroductionBet1Title");
		}
	}
	
	/// <summary>
	/// EnterLevelIntroductionBet2Text
	/// </summary>
	public static string EnterLevelIntroductionBet2Text
	{
		get
		{
			// Returns the text under "EnterLevelIntroductionBet2Text".
			return TextConfig.getText("EnterLevelIntroductionBet2Text");
		}
	}
	
	/// <summary>
	/// EnterLevelIntroductionBet2Title
	/// </summary>
	public static string EnterLevelIntroductionBet2Title
	{
		get
		{
			// Returns the text under "EnterLevelIntroductionBet2Title".
			return TextConfig.getText("EnterLevelIntroductionBet2Title");
		}
	}
	
	/// <summary>
	/// EnterLevelIntroductionBet3Text
	/// </summary>
	public static string EnterLevelIntroductionBet3Text
	{
		get
		{
			// Returns the text under "EnterLevelIntroductionBet3Text".
			return TextConfig.getText("EnterLevelIntroductionBet3Text");
		}
	}
	
	/// <summary>
	/// EnterLevelIntroductionBet3Title
	/// </summary>
	public static string EnterLevelIntroductionBet3Title
	{
		get
		{
			// Returns the text under "EnterLevelIntroductionBet3Title".
			return TextConfig.getText("EnterLevelIntroductionBet3Title");
		}
	}
	
	/// <summary>
	/// EnterLevelIntroductionContinue
	/// </summary>
	public static string EnterLevelIntroductionContinue
	{
		get
		{
			// Returns the text under "EnterLevelIntroductionContinue".
			return TextConfig.getText("EnterLevelIntroductionContinue");
		}
	}
	
	/// <summary>
	/// EnterLevelIntroductionTitle
	/// </summary>
	public static string EnterLevelIntroductionTitle
	{
		get
		{
			// Returns the text under "EnterLevelIntroductionTitle".
			return TextConfig.getText("EnterLevelIntroductionTitle");
		}
	}
	
	/// <summary>
	/// EventPreview_descriptive1
	/// </summary>
	public static string EventPreview_descriptive1
	{
		get
		{
			// "EventPreview_descriptive1" and its sibling 2 are separate literal keys.
			return TextConfig.getText("EventPreview_descriptive1");
		}
	}
	
	/// <summary>
	/// EventPreview_descriptive2
	/// </summary>
	public static string EventPreview_descriptive2
	{
		get
		{
			// Returns the text under "EventPreview_descriptive2".
			return TextConfig.getText("EventPreview_descriptive2");
		}
	}
	
	/// <summary>
	/// Event_higherlevel
	/// </summary>
	public static string Event_higherlevel
	{
		get
		{
			// Returns the text under "Event_higherlevel".
			return TextConfig.getText("Event_higherlevel");
		}
	}
	
	/// <summary>
	/// ExcavateMapTitle
	/// </summary>
	public static string ExcavateMapTitle
	{
		get
		{
			// Returns the text under "ExcavateMapTitle".
			return TextConfig.getText("ExcavateMapTitle");
		}
	}
	
	/// <summary>
	/// Expire
	/// </summary>
	public static string Expire
	{
		get
		{
			// Returns the text under "Expire".
			return TextConfig.getText("Expire");
		}
	}
	
	/// <summary>
	/// FacebookSignError
	/// </summary>
	public static string FacebookSignError
	{
		get
		{
			// Returns the text under "FacebookSignError"; the getter does not inspect any sign-in
			// outcome.
			return TextConfig.getText("FacebookSignError");
		}
	}
	
	/// <summary>
	/// Facebook_connected
	/// </summary>
	public static string Facebook_connected
	{
		get
		{
			// "Facebook_connected" and "Facebook_disconnected" are fixed labels; this class does
			// not pick between them.
			return TextConfig.getText("Facebook_connected");
		}
	}
	
	/// <summary>
	/// Facebook_disconnected
	/// </summary>
	public static string Facebook_disconnected
	{
		get
		{
			// Returns the text under "Facebook_disconnected".
			return TextConfig.getText("Facebook_disconnected");
		}
	}
	
	/// <summary>
	/// FbFanPage
	/// </summary>
	public static string FbFanPage
	{
		get
		{
			// Returns the text under "FbFanPage".
			return TextConfig.getText("FbFanPage");
		}
	}
	
	/// <summary>
	/// Fb_login_conflict
	/// </summary>
	public static string Fb_login_conflict
	{
		get
		{
			// Returns the text under "Fb_login_conflict".
			return TextConfig.getText("Fb_login_conflict");
		}
	}
	
	/// <summary>
	/// Fb_logout_hint
	/// </summary>
	public static string Fb_logout_hint
	{
		get
		{
			// Returns the text under "Fb_logout_hint".
			return TextConfig.getText("Fb_logout_hint");
		}
	}
	
	/// <summary>
	/// Finish_all_task_tip
	/// </summary>
	public static string Finish_all_task_tip
	{
		get
		{
			// Returns the text under "Finish_all_task_tip".
			return TextConfig.getText("Finish_all_task_tip");
		}
	}
	
	/// <summary>
	/// Fish_collect_title
	/// </summary>
	public static string Fish_collect_title
	{
		get
		{
			// "Fish_collect_title" begins the Fish keys; each is a separate lookup.
			return TextConfig.getText("Fish_collect_title");
		}
	}
	
	/// <summary>
	/// Fish_exchange_btn
	/// </summary>
	public static string Fish_exchange_btn
	{
		get
		{
			// Returns the text under "Fish_exchange_btn".
			return TextConfig.getText("Fish_exchange_btn");
		}
	}
	
	/// <summary>
	/// Fish_exchange_dse
	/// </summary>
	public static string Fish_exchange_dse
	{
		get
		{
			// Returns the text under "Fish_exchange_dse".
			return TextConfig.getText("Fish_exchange_dse");
		}
	}
	
	/// <summary>
	/// Fish_exchange_title
	/// </summary>
	public static string Fish_exchange_title
	{
		get
		{
			// Returns the text under "Fish_exchange_title".
			return TextConfig.getText("Fish_exchange_title");
		}
	}
	
	/// <summary>
	/// Fish_gift_add_dse
	/// </summary>
	public static string Fish_gift_add_dse
	{
		get
		{
			// Returns the text under "Fish_gift_add_dse".
			return TextConfig.getText("Fish_gift_add_dse");
		}
	}
	
	/// <summary>
	/// Fish_gift_add_title
	/// </summary>
	public static string Fish_gift_add_title
	{
		get
		{
			// Returns the text under "Fish_gift_add_title".
			return TextConfig.getText("Fish_gift_add_title");
		}
	}
	
	/// <summary>
	/// Fish_gift_normal_buttonClick
	/// </summary>
	public static string Fish_gift_normal_buttonClick
	{
		get
		{
			// Returns the text under "Fish_gift_normal_buttonClick".
			return TextConfig.getText("Fish_gift_normal_buttonClick");
		}
	}
	
	/// <summary>
	/// Fish_gift_normal_dse
	/// </summary>
	public static string Fish_gift_normal_dse
	{
		get
		{
			// Returns the text under "Fish_gift_normal_dse".
			return TextConfig.getText("Fish_gift_normal_dse");
		}
	}
	
	/// <summary>
	/// Fish_gift_normal_title
	/// </summary>
	public static string Fish_gift_normal_title
	{
		get
		{
			// Returns the text under "Fish_gift_normal_title".
			return TextConfig.getText("Fish_gift_normal_title");
		}
	}
	
	/// <summary>
	/// Fish_main_tips
	/// </summary>
	public static string Fish_main_tips
	{
		get
		{
			// Returns the text under "Fish_main_tips".
			return TextConfig.getText("Fish_main_tips");
		}
	}
	
	/// <summary>
	/// Forever
	/// </summary>
	public static string Forever
	{
		get
		{
			// Returns the text under "Forever".
			return TextConfig.getText("Forever");
		}
	}
	
	/// <summary>
	/// FragShop_cumulative
	/// </summary>
	public static string FragShop_cumulative
	{
		get
		{
			// "FragShop_cumulative" is one of three FragShop keys; any counts shown are filled in
			// by the caller.
			return TextConfig.getText("FragShop_cumulative");
		}
	}
	
	/// <summary>
	/// FragShop_exchange
	/// </summary>
	public static string FragShop_exchange
	{
		get
		{
			// Returns the text under "FragShop_exchange".
			return TextConfig.getText("FragShop_exchange");
		}
	}
	
	/// <summary>
	/// FragShop_exchangeNum
	/// </summary>
	public static string FragShop_exchangeNum
	{
		get
		{
			// Returns the text under "FragShop_exchangeNum".
			return TextConfig.getText("FragShop_exchangeNum");
		}
	}
	
	/// <summary>
	/// Free
	/// </summary>
	public static string Free
	{
		get
		{
			// Returns the text under "Free", separate from the many screen-specific free keys.
			return TextConfig.getText("Free");
		}
	}
	
	/// <summary>
	/// Friend_full
	/// </summary>
	public static string Friend_full
	{
		get
		{
			// Returns the text under "Friend_full".
			return TextConfig.getText("Friend_full");
		}
	}
	
	/// <summary>
	/// Friend_not_exist
	/// </summary>
	public static string Friend_not_exist
	{
		get
		{
			// Returns the text under "Friend_not_exist".
			return TextConfig.getText("Friend_not_exist");
		}
	}
	
	/// <summary>
	/// FromEmail
	/// </summary>
	public static string FromEmail
	{
		get
		{
			// "FromEmail" and "FromEmailDetail" are two independent keys.
			return TextConfig.getText("FromEmail");
		}
	}
	
	/// <summary>
	/// FromEmailDetail
	/// </summary>
	public static string FromEmailDetail
	{
		get
		{
			// Returns the text under "FromEmailDetail".
			return TextConfig.getText("FromEmailDetail");
		}
	}
	
	/// <summary>
	/// Fruit_gold_tips
	/// </summary>
	public static string Fruit_gold_tips
	{
		get
		{
			// "Fruit_gold_tips" begins the Fruit keys; none of these getters checks gold or score.
			return TextConfig.getText("Fruit_gold_tips");
		}
	}
	
	/// <summary>
	/// Fruit_lucky
	/// </summary>
	public static string Fruit_lucky
	{
		get
		{
			// Returns the text under "Fruit_lucky".
			return TextConfig.getText("Fruit_lucky");
		}
	}
	
	/// <summary>
	/// Fruit_lucky_desc
	/// </summary>
	public static string Fruit_lucky_desc
	{
		get
		{
			// Returns the text under "Fruit_lucky_desc".
			return TextConfig.getText("Fruit_lucky_desc");
		}
	}
	
	/// <summary>
	/// Fruit_not_enough_gold
	/// </summary>
	public static string Fruit_not_enough_gold
	{
		get
		{
			// Returns the text under "Fruit_not_enough_gold".
			return TextConfig.getText("Fruit_not_enough_gold");
		}
	}
	
	/// <summary>
	/// Fruit_not_enough_score
	/// </summary>
	public static string Fruit_not_enough_score
	{
		get
		{
			// Returns the text under "Fruit_not_enough_score".
			return TextConfig.getText("Fruit_not_enough_score");
		}
	}
	
	/// <summary>
	/// Fruit_owned
	/// </summary>
	public static string Fruit_owned
	{
		get
		{
			// Returns the text under "Fruit_owned".
			return TextConfig.getText("Fruit_owned");
		}
	}
	
	/// <summary>
	/// Fruit_score_tips
	/// </summary>
	public static string Fruit_score_tips
	{
		get
		{
			// Returns the text under "Fruit_score_tips".
			return TextConfig.getText("Fruit_score_tips");
		}
	}
	
	/// <summary>
	/// Fruit_spin_n
	/// </summary>
	public static string Fruit_spin_n
	{
		get
		{
			// Returns the text under "Fruit_spin_n"; any spin count is inserted by the caller.
			return TextConfig.getText("Fruit_spin_n");
		}
	}
	
	/// <summary>
	/// Fruit_spin_one
	/// </summary>
	public static string Fruit_spin_one
	{
		get
		{
			// Returns the text under "Fruit_spin_one".
			return TextConfig.getText("Fruit_spin_one");
		}
	}
	
	/// <summary>
	/// Fruit_spin_ten_tips
	/// </summary>
	public static string Fruit_spin_ten_tips
	{
		get
		{
			// Returns the text under "Fruit_spin_ten_tips".
			return TextConfig.getText("Fruit_spin_ten_tips");
		}
	}
	
	/// <summary>
	/// Fruit_toggle0
	/// </summary>
	public static string Fruit_toggle0
	{
		get
		{
			// "Fruit_toggle0" and "Fruit_toggle1" are two literal keys, not selected by an index
			// here.
			return TextConfig.getText("Fruit_toggle0");
		}
	}
	
	/// <summary>
	/// Fruit_toggle1
	/// </summary>
	public static string Fruit_toggle1
	{
		get
		{
			// Returns the text under "Fruit_toggle1".
			return TextConfig.getText("Fruit_toggle1");
		}
	}
	
	/// <summary>
	/// FunEvent_timeout
	/// </summary>
	public static string FunEvent_timeout
	{
		get
		{
			// Returns the text under "FunEvent_timeout", separate from
			// "Adventure_funEvent_timeout".
			return TextConfig.getText("FunEvent_timeout");
		}
	}
	
	/// <summary>
	/// FuncBuildingBagTitle
	/// </summary>
	public static string FuncBuildingBagTitle
	{
		get
		{
			// "FuncBuildingBagTitle" begins the FuncBuilding keys; each getter reads one entry.
			return TextConfig.getText("FuncBuildingBagTitle");
		}
	}
	
	/// <summary>
	/// FuncBuildingCurrentHeritageCD
	/// </summary>
	public static string FuncBuildingCurrentHeritageCD
	{
		get
		{
			// Returns the text under "FuncBuildingCurrentHeritageCD".
			return TextConfig.getText("FuncBuildingCurrentHeritageCD");
		}
	}
	
	/// <summary>
	/// FuncBuildingCurrentReward
	/// </summary>
	public static string FuncBuildingCurrentReward
	{
		get
		{
			// Returns the text under "FuncBuildingCurrentReward".
			return TextConfig.getText("FuncBuildingCurrentReward");
		}
	}
	
	/// <summary>
	/// FuncBuildingExchange
	/// </summary>
	public static string FuncBuildingExchange
	{
		get
		{
			// Returns the text under "FuncBuildingExchange".
			return TextConfig.getText("FuncBuildingExchange");
		}
	}
	
	/// <summary>
	/// FuncBuildingExchangeClover
	/// </summary>
	public static string FuncBuildingExchangeClover
	{
		get
		{
			// Returns the text under "FuncBuildingExchangeClover".
			return TextConfig.getText("FuncBuildingExchangeClover");
		}
	}
	
	/// <summary>
	/// FuncBuildingExchangePrompt
	/// </summary>
	public static string FuncBuildingExchangePrompt
	{
		get
		{
			// Returns the text under "FuncBuildingExchangePrompt".
			return TextConfig.getText("FuncBuildingExchangePrompt");
		}
	}
	
	/// <summary>
	/// FuncBuildingGetWay
	/// </summary>
	public static string FuncBuildingGetWay
	{
		get
		{
			// Returns the text under "FuncBuildingGetWay".
			return TextConfig.getText("FuncBuildingGetWay");
		}
	}
	
	/// <summary>
	/// FuncBuildingGotoMerge
	/// </summary>
	public static string FuncBuildingGotoMerge
	{
		get
		{
			// Returns the text under "FuncBuildingGotoMerge".
			return TextConfig.getText("FuncBuildingGotoMerge");
		}
	}
	
	/// <summary>
	/// FuncBuildingMaxLevel
	/// </summary>
	public static string FuncBuildingMaxLevel
	{
		get
		{
			// Returns the text under "FuncBuildingMaxLevel".
			return TextConfig.getText("FuncBuildingMaxLevel");
		}
	}
	
	/// <summary>
	/// FuncBuildingMerge
	/// </summary>
	public static string FuncBuildingMerge
	{
		get
		{
			// Returns the text under "FuncBuildingMerge", separate from GotoMerge above.
			return TextConfig.getText("FuncBuildingMerge");
		}
	}
	
	/// <summary>
	/// FuncBuildingNextHeritageCD
	/// </summary>
	public static string FuncBuildingNextHeritageCD
	{
		get
		{
			// Returns the text under "FuncBuildingNextHeritageCD".
			return TextConfig.getText("FuncBuildingNextHeritageCD");
		}
	}
	
	/// <summary>
	/// FuncBuildingNextReward
	/// </summary>
	public static string FuncBuildingNextReward
	{
		get
		{
			// Returns the text under "FuncBuildingNextReward".
			return TextConfig.getText("FuncBuildingNextReward");
		}
	}
	
	/// <summary>
	/// FuncBuildingNextRewardTime
	/// </summary>
	public static string FuncBuildingNextRewardTime
	{
		get
		{
			// Returns the text under "FuncBuildingNextRewardTime"; any time value is supplied by
			// the caller.
			return TextConfig.getText("FuncBuildingNextRewardTime");
		}
	}
	
	/// <summary>
	/// Func_room_desc
	/// </summary>
	public static string Func_room_desc
	{
		get
		{
			// Returns the text under "Func_room_desc".
			return TextConfig.getText("Func_room_desc");
		}
	}
	
	/// <summary>
	/// Func_text_filters
	/// </summary>
	public static string Func_text_filters
	{
		get
		{
			// Returns the text under "Func_text_filters".
			return TextConfig.getText("Func_text_filters");
		}
	}
	
	/// <summary>
	/// Func_text_placeholder
	/// </summary>
	public static string Func_text_placeholder
	{
		get
		{
			// Returns the text under "Func_text_placeholder".
			return TextConfig.getText("Func_text_placeholder");
		}
	}
	
	/// <summary>
	/// FunctionBuildingGuide_help_title
	/// </summary>
	public static string FunctionBuildingGuide_help_title
	{
		get
		{
			// Returns the text under "FunctionBuildingGuide_help_title".
			return TextConfig.getText("FunctionBuildingGuide_help_title");
		}
	}
	
	/// <summary>
	/// FunctionBuilding_unlockButton
	/// </summary>
	public static string FunctionBuilding_unlockButton
	{
		get
		{
			// The FunctionBuilding_unlock keys come as button, content and title, each fetched on
			// its own.
			return TextConfig.getText("FunctionBuilding_unlockButton");
		}
	}
	
	/// <summary>
	/// FunctionBuilding_unlockContent
	/// </summary>
	public static string FunctionBuilding_unlockContent
	{
		get
		{
			// Returns the text under "FunctionBuilding_unlockContent".
			return TextConfig.getText("FunctionBuilding_unlockContent");
		}
	}
	
	/// <summary>
	/// FunctionBuilding_unlockTitle
	/// </summary>
	public static string FunctionBuilding_unlockTitle
	{
		get
		{
			// Returns the text under "FunctionBuilding_unlockTitle".
			return TextConfig.getText("FunctionBuilding_unlockTitle");
		}
	}
	
	/// <summary>
	/// GameInner_GiftPackEnd
	/// </summary>
	public static string GameInner_GiftPackEnd
	{
		get
		{
			// "GameInner_GiftPackEnd" is one of three GameInner_GiftPack keys.
			return TextConfig.getText("GameInner_GiftPackEnd");
		}
	}
	
	/// <summary>
	/// GameInner_GiftPackExtraFree
	/// </summary>
	public static string GameInner_GiftPackExtraFree
	{
		get
		{
			// Returns the text under "GameInner_GiftPackExtraFree".
			return TextConfig.getText("GameInner_GiftPackExtraFree");
		}
	}
	
	/// <summary>
	/// GameInner_GiftPackTitle
	/// </summary>
	public static string GameInner_GiftPackTitle
	{
		get
		{
			// Returns the text under "GameInner_GiftPackTitle".
			return TextConfig.getText("GameInner_GiftPackTitle");
		}
	}
	
	/// <summary>
	/// Game_ticket_activityBoxKey
	/// </summary>
	public static string Game_ticket_activityBoxKey
	{
		get
		{
			// The Game_ticket keys come in pairs: a plain form and a reward_ form for the same
			// item, each read independently.
			return TextConfig.getText("Game_ticket_activityBoxKey");
		}
	}
	
	/// <summary>
	/// Game_ticket_activityChefHat
	/// </summary>
	public static string Game_ticket_activityChefHat
	{
		get
		{
			// Returns the text under "Game_ticket_activityChefHat".
			return TextConfig.getText("Game_ticket_activityChefHat");
		}
	}
	
	/// <summary>
	/// Game_ticket_clover
	/// </summary>
	public static string Game_ticket_clover
	{
		get
		{
			// Returns the text under "Game_ticket_clover".
			return TextConfig.getText("Game_ticket_clover");
		}
	}
	
	/// <summary>
	/// Game_ticket_gold
	/// </summary>
	public static string Game_ticket_gold
	{
		get
		{
			// Returns the text under "Game_ticket_gold".
			return TextConfig.getText("Game_ticket_gold");
		}
	}
	
	/// <summary>
	/// Game_ticket_reward_activityBoxKey
	/// </summary>
	public static string Game_ticket_reward_activityBoxKey
	{
		get
		{
			// Returns the text under "Game_ticket_reward_activityBoxKey", the reward form of the
			// box key above.
			return TextConfig.getText("Game_ticket_reward_activityBoxKey");
		}
	}
	
	/// <summary>
	/// Game_ticket_reward_activityChefHat
	/// </summary>
	public static string Game_ticket_reward_activityChefHat
	{
		get
		{
			// Returns the text under "Game_ticket_reward_activityChefHat".
			return TextConfig.getText("Game_ticket_reward_activityChefHat");
		}
	}
	
	/// <summary>
	/// Game_ticket_reward_clover
	/// </summary>
	public static string Game_ticket_reward_clover
	{
		get
		{
			// Returns the text under "Game_ticket_reward_clover".
			return TextConfig.getText("Game_ticket_reward_clover");
		}
	}
	
	/// <summary>
	/// Game_ticket_reward_gold
	/// </summary>
	public static string Game_ticket_reward_gold
	{
		get
		{
			// Returns the text under "Game_ticket_reward_gold".
			return TextConfig.getText("Game_ticket_reward_gold");
		}
	}
	
	/// <summary>
	/// Game_ticket_reward_ticket
	/// </summary>
	public static string Game_ticket_reward_ticket
	{
		get
		{
			// Returns the text under "Game_ticket_reward_ticket".
			return TextConfig.getText("Game_ticket_reward_ticket");
		}
	}
	
	/// <summary>
	/// Game_ticket_ticket
	/// </summary>
	public static string Game_ticket_ticket
	{
		get
		{
			// Returns the text under "Game_ticket_ticket".
			return TextConfig.getText("Game_ticket_ticket");
		}
	}
	
	/// <summary>
	/// Gamenightmare_solveRings_tips01
	/// </summary>
	public static string Gamenightmare_solveRings_tips01
	{
		get
		{
			// Returns the text under "Gamenightmare_solveRings_tips01".
			return TextConfig.getText("Gamenightmare_solveRings_tips01");
		}
	}
	
	/// <summary>
	/// GemstoneMergeGiftShowTitle
	/// </summary>
	public static string GemstoneMergeGiftShowTitle
	{
		get
		{
			// Returns the text under "GemstoneMergeGiftShowTitle".
			return TextConfig.getText("GemstoneMergeGiftShowTitle");
		}
	}
	
	/// <summary>
	/// GemstoneMerge_automerge
	/// </summary>
	public static string GemstoneMerge_automerge
	{
		get
		{
			// The GemstoneMerge_ keys share several suffixes with the Banquetmerge ones but are
			// separate strings with separate entries.
			return TextConfig.getText("GemstoneMerge_automerge");
		}
	}
	
	/// <summary>
	/// GemstoneMerge_clean
	/// </summary>
	public static string GemstoneMerge_clean
	{
		get
		{
			// Returns the text under "GemstoneMerge_clean".
			return TextConfig.getText("GemstoneMerge_clean");
		}
	}
	
	/// <summary>
	/// GemstoneMerge_conversion
	/// </summary>
	public static string GemstoneMerge_conversion
	{
		get
		{
			// Returns the text under "GemstoneMerge_conversion".
			return TextConfig.getText("GemstoneMerge_conversion");
		}
	}
	
	/// <summary>
	/// GemstoneMerge_place
	/// </summary>
	public static string GemstoneMerge_place
	{
		get
		{
			// Returns the text under "GemstoneMerge_place".
			return TextConfig.getText("GemstoneMerge_place");
		}
	}
	
	/// <summary>
	/// GemstoneMerge_stage
	/// </summary>
	public static string GemstoneMerge_stage
	{
		get
		{
			// Returns the text under "GemstoneMerge_stage".
			return TextConfig.getText("GemstoneMerge_stage");
		}
	}
	
	/// <summary>
	/// Give_up
	/// </summary>
	public static string Give_up
	{
		get
		{
			// Returns the text under "Give_up".
			return TextConfig.getText("Give_up");
		}
	}
	
	/// <summary>
	/// GiveupBuy
	/// </summary>
	public static string GiveupBuy
	{
		get
		{
			// Returns the text under "GiveupBuy".
			return TextConfig.getText("GiveupBuy");
		}
	}
	
	/// <summary>
	/// Go
	/// </summary>
	public static string Go
	{
		get
		{
			// Returns the text under "Go", separate from "Text_go" later.
			return TextConfig.getText("Go");
		}
	}
	
	/// <summary>
	/// GoldenFlower_Back
	/// </summary>
	public static string GoldenFlower_Back
	{
		get
		{
			// Returns the text under "GoldenFlower_Back".
			return TextConfig.getText("GoldenFlower_Back");
		}
	}
	
	/// <summary>
	/// GoogleSignError
	/// </summary>
	public static string GoogleSignError
	{
		get
		{
			// Returns the text under "GoogleSignError".
			return TextConfig.getText("GoogleSignError");
		}
	}
	
	/// <summary>
	/// Got_it
	/// </summary>
	public static string Got_it
	{
		get
		{
			// Returns the text under "Got_it".
			return TextConfig.getText("Got_it");
		}
	}
	
	/// <summary>
	/// GridTask_allTask
	/// </summary>
	public static string GridTask_allTask
	{
		get
		{
			// "GridTask_allTask" is one of three GridTask keys.
			return TextConfig.getText("GridTask_allTask");
		}
	}
	
	/// <summary>
	/// GridTask_retroactive
	/// </summary>
	public static string GridTask_retroactive
	{
		get
		{
			// Returns the text under "GridTask_retroactive".
			return TextConfig.getText("GridTask_retroactive");
		}
	}
	
	/// <summary>
	/// GridTask_thisTask
	/// </summary>
	public static string GridTask_thisTask
	{
		get
		{
			// Returns the text under "GridTask_thisTask".
			return TextConfig.getText("GridTask_thisTask");
		}
	}
	
	/// <summary>
	/// GrowthFundCountDown_title
	/// </summary>
	public static string GrowthFundCountDown_title
	{
		get
		{
			// Returns the text under "GrowthFundCountDown_title".
			return TextConfig.getText("GrowthFundCountDown_title");
		}
	}
	
	/// <summary>
	/// Growth_desc
	/// </summary>
	public static string Growth_desc
	{
		get
		{
			// "Growth_desc" begins four Growth_ keys; none checks the player's level.
			return TextConfig.getText("Growth_desc");
		}
	}
	
	/// <summary>
	/// Growth_finished_tips
	/// </summary>
	public static string Growth_finished_tips
	{
		get
		{
			// Returns the text under "Growth_finished_tips".
			return TextConfig.getText("Growth_finished_tips");
		}
	}
	
	/// <summary>
	/// Growth_lack_lv_tips
	/// </summary>
	public static string Growth_lack_lv_tips
	{
		get
		{
			// Returns the text under "Growth_lack_lv_tips".
			return TextConfig.getText("Growth_lack_lv_tips");
		}
	}
	
	/// <summary>
	/// Growth_unlock
	/// </summary>
	public static string Growth_unlock
	{
		get
		{
			// Returns the text under "Growth_unlock".
			return TextConfig.getText("Growth_unlock");
		}
	}
	
	/// <summary>
	/// GuessColor_Imghelp_title
	/// </summary>
	public static string GuessColor_Imghelp_title
	{
		get
		{
			// Returns the text under "GuessColor_Imghelp_title".
			return TextConfig.getText("GuessColor_Imghelp_title");
		}
	}
	
	/// <summary>
	/// HalloweenPackage_content
	/// </summary>
	public static string HalloweenPackage_content
	{
		get
		{
			// "HalloweenPackage_content" begins the HalloweenPackage keys; the day entries run
			// from 1 to 3.
			return TextConfig.getText("HalloweenPackage_content");
		}
	}
	
	/// <summary>
	/// HalloweenPackage_day1
	/// </summary>
	public static string HalloweenPackage_day1
	{
		get
		{
			// Returns the text under "HalloweenPackage_day1".
			return TextConfig.getText("HalloweenPackage_day1");
		}
	}
	
	/// <summary>
	/// HalloweenPackage_day2
	/// </summary>
	public static string HalloweenPackage_day2
	{
		get
		{
			// Returns the text under "HalloweenPackage_day2".
			return TextConfig.getText("HalloweenPackage_day2");
		}
	}
	
	/// <summary>
	/// HalloweenPackage_day3
	/// </summary>
	public static string HalloweenPackage_day3
	{
		get
		{
			// Returns the text under "HalloweenPackage_day3".
			return TextConfig.getText("HalloweenPackage_day3");
		}
	}
	
	/// <summary>
	/// HalloweenPackage_extra
	/// </summary>
	public static string HalloweenPackage_extra
	{
		get
		{
			// Returns the text under "HalloweenPackage_extra".
			return TextConfig.getText("HalloweenPackage_extra");
		}
	}
	
	/// <summary>
	/// HalloweenPackage_title
	/// </summary>
	public static string HalloweenPackage_title
	{
		get
		{
			// Returns the text under "HalloweenPackage_title".
			return TextConfig.getText("HalloweenPackage_title");
		}
	}
	
	/// <summary>
	/// Help
	/// </summary>
	public static string Help
	{
		get
		{
			// Returns the text under "Help", separate from the many screen help titles.
			return TextConfig.getText("Help");
		}
	}
	
	/// <summary>
	/// Help_game_guide
	/// </summary>
	public static string Help_game_guide
	{
		get
		{
			// Returns the text under "Help_game_guide".
			return TextConfig.getText("Help_game_guide");
		}
	}
	
	/// <summary>
	/// Help_game_page
	/// </summary>
	public static string Help_game_page
	{
		get
		{
			// Returns the text under "Help_game_page".
			return TextConfig.getText("Help_game_page");
		}
	}
	
	/// <summary>
	/// Help_guide_empty
	/// </summary>
	public static string Help_guide_empty
	{
		get
		{
			// Returns the text under "Help_guide_empty".
			return TextConfig.getText("Help_guide_empty");
		}
	}
	
	/// <summary>
	/// Help_guide_tip
	/// </summary>
	public static string Help_guide_tip
	{
		get
		{
			// Returns the text under "Help_guide_tip".
			return TextConfig.getText("Help_guide_tip");
		}
	}
	
	/// <summary>
	/// Help_item_tab
	/// </summary>
	public static string Help_item_tab
	{
		get
		{
			// Returns the text under "Help_item_tab".
			return TextConfig.getText("Help_item_tab");
		}
	}
	
	/// <summary>
	/// Help_title
	/// </summary>
	public static string Help_title
	{
		get
		{
			// Returns the text under "Help_title".
			return TextConfig.getText("Help_title");
		}
	}
	
	/// <summary>
	/// History_mail_name
	/// </summary>
	public static string History_mail_name
	{
		get
		{
			// Returns the text under "History_mail_name".
			return TextConfig.getText("History_mail_name");
		}
	}
	
	/// <summary>
	/// History_mail_no_address
	/// </summary>
	public static string History_mail_no_address
	{
		get
		{
			// Returns the text under "History_mail_no_address".
			return TextConfig.getText("History_mail_no_address");
		}
	}
	
	/// <summary>
	/// Holiday_congratulation
	/// </summary>
	public static string Holiday_congratulation
	{
		get
		{
			// "Holiday_congratulation" begins five Holiday keys.
			return TextConfig.getText("Holiday_congratulation");
		}
	}
	
	/// <summary>
	/// Holiday_info
	/// </summary>
	public static string Holiday_info
	{
		get
		{
			// Returns the text under "Holiday_info".
			return TextConfig.getText("Holiday_info");
		}
	}
	
	/// <summary>
	/// Holiday_preview
	/// </summary>
	public static string Holiday_preview
	{
		get
		{
			// Returns the text under "Holiday_preview".
			return TextConfig.getText("Holiday_preview");
		}
	}
	
	/// <summary>
	/// Holiday_skin
	/// </summary>
	public static string Holiday_skin
	{
		get
		{
			// Returns the text under "Holiday_skin".
			return TextConfig.getText("Holiday_skin");
		}
	}
	
	/// <summary>
	/// Holiday_unlock
	/// </summary>
	public static string Holiday_unlock
	{
		get
		{
			// Returns the text under "Holiday_unlock".
			return TextConfig.getText("Holiday_unlock");
		}
	}
	
	/// <summary>
	/// HowToPlay_magicHouse_content
	/// </summary>
	public static string HowToPlay_magicHouse_content
	{
		get
		{
			// Returns the text under "HowToPlay_magicHouse_content".
			return TextConfig.getText("HowToPlay_magicHouse_content");
		}
	}
	
	/// <summary>
	/// HowToPlay_magicHouse_content_activity
	/// </summary>
	public static string HowToPlay_magicHouse_content_activity
	{
		get
		{
			// Returns the text under "HowToPlay_magicHouse_content_activity", a separate key that
			// extends the one above.
			return TextConfig.getText("HowToPlay_magicHouse_content_activity");
		}
	}
	
	/// <summary>
	/// HowToPlay_piggy_pictureName_1
	/// </summary>
	public static string HowToPlay_piggy_pictureName_1
	{
		get
		{
			// The HowToPlay_piggy_pictureName keys run from 1 to 3.
			return TextConfig.getText("HowToPlay_piggy_pictureName_1");
		}
	}
	
	/// <summary>
	/// HowToPlay_piggy_pictureName_2
	/// </summary>
	public static string HowToPlay_piggy_pictureName_2
	{
		get
		{
			// Returns the text under "HowToPlay_piggy_pictureName_2".
			return TextConfig.getText("HowToPlay_piggy_pictureName_2");
		}
	}
	
	/// <summary>
	/// HowToPlay_piggy_pictureName_3
	/// </summary>
	public static string HowToPlay_piggy_pictureName_3
	{
		get
		{
			// Returns the text under "HowToPlay_piggy_pictureName_3".
			return TextConfig.getText("HowToPlay_piggy_pictureName_3");
		}
	}
	
	/// <summary>
	/// HowToPlay_piggy_title
	/// </summary>
	public static string HowToPlay_piggy_title
	{
		get
		{
			// Returns the text under "HowToPlay_piggy_title".
			return TextConfig.getText("HowToPlay_piggy_title");
		}
	}
	
	/// <summary>
	/// Id_copy_suc
	/// </summary>
	public static string Id_copy_suc
	{
		get
		{
			// Returns the text under "Id_copy_suc"; the getter does no copying itself.
			return TextConfig.getText("Id_copy_suc");
		}
	}
	
	/// <summary>
	/// Infolist_common_2
	/// </summary>
	public static string Infolist_common_2
	{
		get
		{
			// Returns the text under "Infolist_common_2".
			return TextConfig.getText("Infolist_common_2");
		}
	}
	
	/// <summary>
	/// ItemNoSell
	/// </summary>
	public static string ItemNoSell
	{
		get
		{
			// Returns the text under "ItemNoSell".
			return TextConfig.getText("ItemNoSell");
		}
	}
	
	/// <summary>
	/// Item_540501
	/// </summary>
	public static string Item_540501
	{
		get
		{
			// The Item_ keys carry their numbers inside the key string; each has a separate getter
			// rather than a lookup built from an item id.
			return TextConfig.getText("Item_540501");
		}
	}
	
	/// <summary>
	/// Item_540502
	/// </summary>
	public static string Item_540502
	{
		get
		{
			// Returns the text under "Item_540502".
			return TextConfig.getText("Item_540502");
		}
	}
	
	/// <summary>
	/// Item_540503
	/// </summary>
	public static string Item_540503
	{
		get
		{
			// Returns the text under "Item_540503".
			return TextConfig.getText("Item_540503");
		}
	}
	
	/// <summary>
	/// Item_540601
	/// </summary>
	public static string Item_540601
	{
		get
		{
			// Returns the text under "Item_540601".
			return TextConfig.getText("Item_540601");
		}
	}
	
	/// <summary>
	/// Item_540602
	/// </summary>
	public static string Item_540602
	{
		get
		{
			// Returns the text under "Item_540602".
			return TextConfig.getText("Item_540602");
		}
	}
	
	/// <summary>
	/// Item_540603
	/// </summary>
	public static string Item_540603
	{
		get
		{
			// Returns the text under "Item_540603".
			return TextConfig.getText("Item_540603");
		}
	}
	
	/// <summary>
	/// Item_540604
	/// </summary>
	public static string Item_540604
	{
		get
		{
			// Returns the text under "Item_540604".
			return TextConfig.getText("Item_540604");
		}
	}
	
	/// <summary>
	/// Item_620001
	/// </summary>
	public static string Item_620001
	{
		get
		{
			// Returns the text under "Item_620001".
			return TextConfig.getText("Item_620001");
		}
	}
	
	/// <summary>
	/// Item_620002
	/// </summary>
	public static string Item_620002
	{
		get
		{
			// Returns the text under "Item_620002".
			return TextConfig.getText("Item_620002");
		}
	}
	
	/// <summary>
	/// Item_620003
	/// </summary>
	public static string Item_620003
	{
		get
		{
			// Returns the text under "Item_620003".
			return TextConfig.getText("Item_620003");
		}
	}
	
	/// <summary>
	/// Itemnumber
	/// </summary>
	public static string Itemnumber
	{
		get
		{
			// Returns the text under "Itemnumber".
			return TextConfig.getText("Itemnumber");
		}
	}
	
	/// <summary>
	/// Itemsell
	/// </summary>
	public static string Itemsell
	{
		get
		{
			// Returns the text under "Itemsell", separate from "ItemNoSell" above.
			return TextConfig.getText("Itemsell");
		}
	}
	
	/// <summary>
	/// Jam_image_model
	/// </summary>
	public static string Jam_image_model
	{
		get
		{
			// "Jam_image_model" begins the Jam keys, each looked up on its own.
			return TextConfig.getText("Jam_image_model");
		}
	}
	
	/// <summary>
	/// Jam_item_noUse
	/// </summary>
	public static string Jam_item_noUse
	{
		get
		{
			// Returns the text under "Jam_item_noUse".
			return TextConfig.getText("Jam_item_noUse");
		}
	}
	
	/// <summary>
	/// Jam_item_nomove
	/// </summary>
	public static string Jam_item_nomove
	{
		get
		{
			// Returns the text under "Jam_item_nomove".
			return TextConfig.getText("Jam_item_nomove");
		}
	}
	
	/// <summary>
	/// Jam_item_nomovePos
	/// </summary>
	public static string Jam_item_nomovePos
	{
		get
		{
			// Returns the text under "Jam_item_nomovePos".
			return TextConfig.getText("Jam_item_nomovePos");
		}
	}
	
	/// <summary>
	/// Jam_spine_model
	/// </summary>
	public static string Jam_spine_model
	{
		get
		{
			// Returns the text under "Jam_spine_model".
			return TextConfig.getText("Jam_spine_model");
		}
	}
	
	/// <summary>
	/// Join_activity
	/// </summary>
	public static string Join_activity
	{
		get
		{
			// Returns the text under "Join_activity".
			return TextConfig.getText("Join_activity");
		}
	}
	
	/// <summary>
	/// Jump_lock_tip
	/// </summary>
	public static string Jump_lock_tip
	{
		get
		{
			// "Jump_lock_tip" and "Jump_lock_tip_level" are two keys; the getter does not choose
			// between them.
			return TextConfig.getText("Jump_lock_tip");
		}
	}
	
	/// <summary>
	/// Jump_lock_tip_level
	/// </summary>
	public static string Jump_lock_tip_level
	{
		get
		{
			// Returns the text under "Jump_lock_tip_level".
			return TextConfig.getText("Jump_lock_tip_level");
		}
	}
	
	/// <summary>
	/// Kite_desc
	/// </summary>
	public static string Kite_desc
	{
		get
		{
			// Returns the text under "Kite_desc".
			return TextConfig.getText("Kite_desc");
		}
	}
	
	/// <summary>
	/// KlondikeBetLock
	/// </summary>
	public static string KlondikeBetLock
	{
		get
		{
			// Returns the text under "KlondikeBetLock", separate from the Klondike_ keys that
			// follow.
			return TextConfig.getText("KlondikeBetLock");
		}
	}
	
	/// <summary>
	/// Klondike_buy_ad_max
	/// </summary>
	public static string Klondike_buy_ad_max
	{
		get
		{
			// "Klondike_buy_ad_max" begins the Klondike_ keys; none of them reads game state.
			return TextConfig.getText("Klondike_buy_ad_max");
		}
	}
	
	/// <summary>
	/// Klondike_buy_magic_title
	/// </summary>
	public static string Klondike_buy_magic_title
	{
		get
		{
			// Returns the text under "Klondike_buy_magic_title".
			return TextConfig.getText("Klondike_buy_magic_title");
		}
	}
	
	/// <summary>
	/// Klondike_buy_magic_word
	/// </summary>
	public static string Klondike_buy_magic_word
	{
		get
		{
			// Returns the text under "Klondike_buy_magic_word".
			return TextConfig.getText("Klondike_buy_magic_word");
		}
	}
	
	/// <summary>
	/// Klondike_buy_no_ad
	/// </summary>
	public static string Klondike_buy_no_ad
	{
		get
		{
			// Returns the text under "Klondike_buy_no_ad".
			return TextConfig.getText("Klondike_buy_no_ad");
		}
	}
	
	/// <summary>
	/// Klondike_buy_shuffle_title
	/// </summary>
	public static string Klondike_buy_shuffle_title
	{
		get
		{
			// Returns the text under "Klondike_buy_shuffle_title".
			return TextConfig.getText("Klondike_buy_shuffle_title");
		}
	}
	
	/// <summary>
	/// Klondike_buy_shuffle_word
	/// </summary>
	public static string Klondike_buy_shuffle_word
	{
		get
		{
			// Returns the text under "Klondike_buy_shuffle_word".
			return TextConfig.getText("Klondike_buy_shuffle_word");
		}
	}
	
	/// <summary>
	/// Klondike_clover_start
	/// </summary>
	public static string Klondike_clover_start
	{
		get
		{
			// Returns the text under "Klondike_clover_start".
			return TextConfig.getText("Klondike_clover_start");
		}
	}
	
	/// <summary>
	/// Klondike_exitinfo
	/// </summary>
	public static string Klondike_exitinfo
	{
		get
		{
			// Returns the text under "Klondike_exitinfo".
			return TextConfig.getText("Klondike_exitinfo");
		}
	}
	
	/// <summary>
	/// Klondike_extra_score
	/// </summary>
	public static string Klondike_extra_score
	{
		get
		{
			// Returns the text under "Klondike_extra_score".
			return TextConfig.getText("Klondike_extra_score");
		}
	}
	
	/// <summary>
	/// Klondike_free_start
	/// </summary>
	public static string Klondike_free_start
	{
		get
		{
			// Returns the text under "Klondike_free_start".
			return TextConfig.getText("Klondike_free_start");
		}
	}
	
	/// <summary>
	/// Klondike_goldTips
	/// </summary>
	public static string Klondike_goldTips
	{
		get
		{
			// Returns the text under "Klondike_goldTips".
			return TextConfig.getText("Klondike_goldTips");
		}
	}
	
	/// <summary>
	/// Klondike_help_title
	/// </summary>
	public static string Klondike_help_title
	{
		get
		{
			// Returns the text under "Klondike_help_title".
			return TextConfig.getText("Klondike_help_title");
		}
	}
	
	/// <summary>
	/// Klondike_info_title
	/// </summary>
	public static string Klondike_info_title
	{
		get
		{
			// Returns the text under "Klondike_info_title".
			return TextConfig.getText("Klondike_info_title");
		}
	}
	
	/// <summary>
	/// Klondike_noUsefulMove
	/// </summary>
	public static string Klondike_noUsefulMove
	{
		get
		{
			// Returns the text under "Klondike_noUsefulMove"; no move search happens here.
			return TextConfig.getText("Klondike_noUsefulMove");
		}
	}
	
	/// <summary>
	/// Klondike_no_clover
	/// </summary>
	public static string Klondike_no_clover
	{
		get
		{
			// Returns the text under "Klondike_no_clover".
			return TextConfig.getText("Klondike_no_clover");
		}
	}
	
	/// <summary>
	/// Klondike_quit_quit
	/// </summary>
	public static string Klondike_quit_quit
	{
		get
		{
			// Returns the text under "Klondike_quit_quit".
			return TextConfig.getText("Klondike_quit_quit");
		}
	}
	
	/// <summary>
	/// Klondike_shuffle_no_stock
	/// </summary>
	public static string Klondike_shuffle_no_stock
	{
		get
		{
			// Returns the text under "Klondike_shuffle_no_stock".
			return TextConfig.getText("Klondike_shuffle_no_stock");
		}
	}
	
	/// <summary>
	/// Klondike_title
	/// </summary>
	public static string Klondike_title
	{
		get
		{
			// Returns the text under "Klondike_title".
			return TextConfig.getText("Klondike_title");
		}
	}
	
	/// <summary>
	/// Klondike_word
	/// </summary>
	public static string Klondike_word
	{
		get
		{
			// Returns the text under "Klondike_word".
			return TextConfig.getText("Klondike_word");
		}
	}
	
	/// <summary>
	/// LTE_help_5
	/// </summary>
	public static string LTE_help_5
	{
		get
		{
			// The key "LTE_help_5" uses upper-case LTE, so it is a different string from the Lte
			// keys later in the class.
			return TextConfig.getText("LTE_help_5");
		}
	}
	
	/// <summary>
	/// LTE_new_desc_1
	/// </summary>
	public static string LTE_new_desc_1
	{
		get
		{
			// The LTE_new_desc keys with getters are 1, 3 and 8.
			return TextConfig.getText("LTE_new_desc_1");
		}
	}
	
	/// <summary>
	/// LTE_new_desc_3
	/// </summary>
	public static string LTE_new_desc_3
	{
		get
		{
			// Returns the text under "LTE_new_desc_3".
			return TextConfig.getText("LTE_new_desc_3");
		}
	}
	
	/// <summary>
	/// LTE_new_desc_8
	/// </summary>
	public static string LTE_new_desc_8
	{
		get
		{
			// Returns the text under "LTE_new_desc_8".
			return TextConfig.getText("LTE_new_desc_8");
		}
	}
	
	/// <summary>
	/// Last_win_congratulations
	/// </summary>
	public static string Last_win_congratulations
	{
		get
		{
			// "Last_win_congratulations" begins the Last_win keys, each a separate lookup.
			return TextConfig.getText("Last_win_congratulations");
		}
	}
	
	/// <summary>
	/// Last_win_help_title
	/// </summary>
	public static string Last_win_help_title
	{
		get
		{
			// Returns the text under "Last_win_help_title".
			return TextConfig.getText("Last_win_help_title");
		}
	}
	
	/// <summary>
	/// Last_win_help_word
	/// </summary>
	public static string Last_win_help_word
	{
		get
		{
			// Returns the text under "Last_win_help_word".
			return TextConfig.getText("Last_win_help_word");
		}
	}
	
	/// <summary>
	/// Last_win_level
	/// </summary>
	public static string Last_win_level
	{
		get
		{
			// Returns the text under "Last_win_level".
			return TextConfig.getText("Last_win_level");
		}
	}
	
	/// <summary>
	/// Last_win_reward
	/// </summary>
	public static string Last_win_reward
	{
		get
		{
			// Returns the text under "Last_win_reward".
			return TextConfig.getText("Last_win_reward");
		}
	}
	
	/// <summary>
	/// Last_win_title
	/// </summary>
	public static string Last_win_title
	{
		get
		{
			// Returns the text under "Last_win_title".
			return TextConfig.getText("Last_win_title");
		}
	}
	
	/// <summary>
	/// Last_win_word
	/// </summary>
	public static string Last_win_word
	{
		get
		{
			// Returns the text under "Last_win_word".
			return TextConfig.getText("Last_win_word");
		}
	}
	
	/// <summary>
	/// LetGo
	/// </summary>
	public static string LetGo
	{
		get
		{
			// Returns the text under "LetGo".
			return TextConfig.getText("LetGo");
		}
	}
	
	/// <summary>
	/// LevelRank_helpContent
	/// </summary>
	public static string LevelRank_helpContent
	{
		get
		{
			// "LevelRank_helpContent" begins the LevelRank keys; none of them computes a rank.
			return TextConfig.getText("LevelRank_helpContent");
		}
	}
	
	/// <summary>
	/// LevelRank_helpTitle
	/// </summary>
	public static string LevelRank_helpTitle
	{
		get
		{
			// Returns the text under "LevelRank_helpTitle".
			return TextConfig.getText("LevelRank_helpTitle");
		}
	}
	
	/// <summary>
	/// LevelRank_hint
	/// </summary>
	public static string LevelRank_hint
	{
		get
		{
			// Returns the text under "LevelRank_hint".
			return TextConfig.getText("LevelRank_hint");
		}
	}
	
	/// <summary>
	/// LevelRank_levelDown1
	/// </summary>
	public static string LevelRank_levelDown1
	{
		get
		{
			// The levelDown keys are numbered 1 and 2 inside the key string.
			return TextConfig.getText("LevelRank_levelDown1");
		}
	}
	
	/// <summary>
	/// LevelRank_levelDown2
	/// </summary>
	public static string LevelRank_levelDown2
	{
		get
		{
			// Returns the text under "LevelRank_levelDown2".
			return TextConfig.getText("LevelRank_levelDown2");
		}
	}
	
	/// <summary>
	/// LevelRank_levelReward
	/// </summary>
	public static string LevelRank_levelReward
	{
		get
		{
			// Returns the text under "LevelRank_levelReward".
			return TextConfig.getText("LevelRank_levelReward");
		}
	}
	
	/// <summary>
	/// LevelRank_levelUp1
	/// </summary>
	public static string LevelRank_levelUp1
	{
		get
		{
			// The levelUp keys are numbered 1 and 2, like the levelDown ones.
			return TextConfig.getText("LevelRank_levelUp1");
		}
	}
	
	/// <summary>
	/// LevelRank_levelUp2
	/// </summary>
	public static string LevelRank_levelUp2
	{
		get
		{
			// Returns the text under "LevelRank_levelUp2".
			return TextConfig.getText("LevelRank_levelUp2");
		}
	}
	
	/// <summary>
	/// LevelRank_maxLevelUp
	/// </summary>
	public static string LevelRank_maxLevelUp
	{
		get
		{
			// "LevelRank_maxLevelUp" has an unnumbered form and numbered forms 1 and 2, all
			// separate keys.
			return TextConfig.getText("LevelRank_maxLevelUp");
		}
	}
	
	/// <summary>
	/// LevelRank_maxLevelUp1
	/// </summary>
	public static string LevelRank_maxLevelUp1
	{
		get
		{
			// Returns the text under "LevelRank_maxLevelUp1".
			return TextConfig.getText("LevelRank_maxLevelUp1");
		}
	}
	
	/// <summary>
	/// LevelRank_maxLevelUp2
	/// </summary>
	public static string LevelRank_maxLevelUp2
	{
		get
		{
			// Returns the text under "LevelRank_maxLevelUp2".
			return TextConfig.getText("LevelRank_maxLevelUp2");
		}
	}
	
	/// <summary>
	/// LevelRank_saveHint
	/// </summary>
	public static string LevelRank_saveHint
	{
		get
		{
			// Returns the text under "LevelRank_saveHint".
			return TextConfig.getText("LevelRank_saveHint");
		}
	}
	
	/// <summary>
	/// LevelRank_upHint
	/// </summary>
	public static string LevelRank_upHint
	{
		get
		{
			// Returns the text under "LevelRank_upHint".
			return TextConfig.getText("LevelRank_upHint");
		}
	}
	
	/// <summary>
	/// Level_max_tips
	/// </summary>
	public static string Level_max_tips
	{
		get
		{
			// Returns the text under "Level_max_tips".
			return TextConfig.getText("Level_max_tips");
		}
	}
	
	/// <summary>
	/// Level_title
	/// </summary>
	public static string Level_title
	{
		get
		{
			// Returns the text under "Level_title".
			return TextConfig.getText("Level_title");
		}
	}
	
	/// <summary>
	/// Like_not_enough_content
	/// </summary>
	public static string Like_not_enough_content
	{
		get
		{
			// Returns the text under "Like_not_enough_content".
			return TextConfig.getText("Like_not_enough_content");
		}
	}
	
	/// <summary>
	/// LimitGift_closeTips
	/// </summary>
	public static string LimitGift_closeTips
	{
		get
		{
			// "LimitGift_closeTips" begins four LimitGift keys.
			return TextConfig.getText("LimitGift_closeTips");
		}
	}
	
	/// <summary>
	/// LimitGift_endTips
	/// </summary>
	public static string LimitGift_endTips
	{
		get
		{
			// Returns the text under "LimitGift_endTips".
			return TextConfig.getText("LimitGift_endTips");
		}
	}
	
	/// <summary>
	/// LimitGift_tips
	/// </summary>
	public static string LimitGift_tips
	{
		get
		{
			// Returns the text under "LimitGift_tips".
			return TextConfig.getText("LimitGift_tips");
		}
	}
	
	/// <summary>
	/// LimitGift_title
	/// </summary>
	public static string LimitGift_title
	{
		get
		{
			// Returns the text under "LimitGift_title".
			return TextConfig.getText("LimitGift_title");
		}
	}
	
	/// <summary>
	/// LimitLevel_rewarded_button_text
	/// </summary>
	public static string LimitLevel_rewarded_button_text
	{
		get
		{
			// Returns the text under "LimitLevel_rewarded_button_text".
			return TextConfig.getText("LimitLevel_rewarded_button_text");
		}
	}
	
	/// <summary>
	/// Limited_time_buildingTitle1
	/// </summary>
	public static string Limited_time_buildingTitle1
	{
		get
		{
			// The Limited_time_buildingTitle keys are numbered 1 and 2.
			return TextConfig.getText("Limited_time_buildingTitle1");
		}
	}
	
	/// <summary>
	/// Limited_time_buildingTitle2
	/// </summary>
	public static string Limited_time_buildingTitle2
	{
		get
		{
			// Returns the text under "Limited_time_buildingTitle2".
			return TextConfig.getText("Limited_time_buildingTitle2");
		}
	}
	
	/// <summary>
	/// Limited_time_introduce
	/// </summary>
	public static string Limited_time_introduce
	{
		get
		{
			// Returns the text under "Limited_time_introduce".
			return TextConfig.getText("Limited_time_introduce");
		}
	}
	
	/// <summary>
	/// Limited_time_start
	/// </summary>
	public static string Limited_time_start
	{
		get
		{
			// Returns the text under "Limited_time_start".
			return TextConfig.getText("Limited_time_start");
		}
	}
	
	/// <summary>
	/// Limited_time_title
	/// </summary>
	public static string Limited_time_title
	{
		get
		{
			// "Limited_time_title" and "Limited_time_title2" are separate keys; the first carries
			// no number.
			return TextConfig.getText("Limited_time_title");
		}
	}
	
	/// <summary>
	/// Limited_time_title2
	/// </summary>
	public static string Limited_time_title2
	{
		get
		{
			// Returns the text under "Limited_time_title2".
			return TextConfig.getText("Limited_time_title2");
		}
	}
	
	/// <summary>
	/// Limited_time_today_time
	/// </summary>
	public static string Limited_time_today_time
	{
		get
		{
			// Returns the text under "Limited_time_today_time"; any time shown is added by the
			// caller.
			return TextConfig.getText("Limited_time_today_time");
		}
	}
	
	/// <summary>
	/// LockRoomBtnTitle1
	/// </summary>
	public static string LockRoomBtnTitle1
	{
		get
		{
			// The LockRoomBtnTitle keys run from 1 to 3, plus a plural "LockRoomBtnsTitle" key
			// below.
			return TextConfig.getText("LockRoomBtnTitle1");
		}
	}
	
	/// <summary>
	/// LockRoomBtnTitle2
	/// </summary>
	public static string LockRoomBtnTitle2
	{
		get
		{
			// Returns the text under "LockRoomBtnTitle2".
			return TextConfig.getText("LockRoomBtnTitle2");
		}
	}
	
	/// <summary>
	/// LockRoomBtnTitle3
	/// </summary>
	public static string LockRoomBtnTitle3
	{
		get
		{
			// Returns the text under "LockRoomBtnTitle3".
			return TextConfig.getText("LockRoomBtnTitle3");
		}
	}
	
	/// <summary>
	/// LockRoomBtnsTitle
	/// </summary>
	public static string LockRoomBtnsTitle
	{
		get
		{
			// Returns the text under "LockRoomBtnsTitle", a different string from the numbered
			// button titles.
			return TextConfig.getText("LockRoomBtnsTitle");
		}
	}
	
	/// <summary>
	/// LockRoomProsperityTitle
	/// </summary>
	public static string LockRoomProsperityTitle
	{
		get
		{
			// Returns the text under "LockRoomProsperityTitle".
			return TextConfig.getText("LockRoomProsperityTitle");
		}
	}
	
	/// <summary>
	/// LteCantReceive
	/// </summary>
	public static string LteCantReceive
	{
		get
		{
			// "LteCantReceive" and "LteCantReceive2" are separate keys.
			return TextConfig.getText("LteCantReceive");
		}
	}
	
	/// <summary>
	/// LteCantReceive2
	/// </summary>
	public static string LteCantReceive2
	{
		get
		{
			// Returns the text under "LteCantReceive2".
			return TextConfig.getText("LteCantReceive2");
		}
	}
	
	/// <summary>
	/// LteFinishMainLevel
	/// </summary>
	public static string LteFinishMainLevel
	{
		get
		{
			// Returns the text under "LteFinishMainLevel".
			return TextConfig.getText("LteFinishMainLevel");
		}
	}
	
	/// <summary>
	/// LteFinishRoom
	/// </summary>
	public static string LteFinishRoom
	{
		get
		{
			// Returns the text under "LteFinishRoom".
			return TextConfig.getText("LteFinishRoom");
		}
	}
	
	/// <summary>
	/// LteLevelupTitle
	/// </summary>
	public static string LteLevelupTitle
	{
		get
		{
			// Returns the text under "LteLevelupTitle".
			return TextConfig.getText("LteLevelupTitle");
		}
	}
	
	/// <summary>
	/// LteTwiceRewardTips
	/// </summary>
	public static string LteTwiceRewardTips
	{
		get
		{
			// Returns the text under "LteTwiceRewardTips".
			return TextConfig.getText("LteTwiceRewardTips");
		}
	}
	
	/// <summary>
	/// LteTwiceRewardTitle
	/// </summary>
	public static string LteTwiceRewardTitle
	{
		get
		{
			// Returns the text under "LteTwiceRewardTitle".
			return TextConfig.getText("LteTwiceRewardTitle");
		}
	}
	
	/// <summary>
	/// Lte_finishOk
	/// </summary>
	public static string Lte_finishOk
	{
		get
		{
			// The Lte_ keys with an underscore are separate strings from the LteX keys above; this
			// one is "Lte_finishOk".
			return TextConfig.getText("Lte_finishOk");
		}
	}
	
	/// <summary>
	/// Lte_finishPrompt1
	/// </summary>
	public static string Lte_finishPrompt1
	{
		get
		{
			// Returns the text under "Lte_finishPrompt1".
			return TextConfig.getText("Lte_finishPrompt1");
		}
	}
	
	/// <summary>
	/// Lte_finishPrompt2
	/// </summary>
	public static string Lte_finishPrompt2
	{
		get
		{
			// Returns the text under "Lte_finishPrompt2".
			return TextConfig.getText("Lte_finishPrompt2");
		}
	}
	
	/// <summary>
	/// Lte_finishTitle
	/// </summary>
	public static string Lte_finishTitle
	{
		get
		{
			// Returns the text under "Lte_finishTitle".
			return TextConfig.getText("Lte_finishTitle");
		}
	}
	
	/// <summary>
	/// Lte_level_title
	/// </summary>
	public static string Lte_level_title
	{
		get
		{
			// Returns the text under "Lte_level_title".
			return TextConfig.getText("Lte_level_title");
		}
	}
	
	/// <summary>
	/// Lte_new_building_desc10
	/// </summary>
	public static string Lte_new_building_desc10
	{
		get
		{
			// The Lte_new_building_desc keys with getters run from 2 to 11; desc10 and desc11 sort
			// first by text.
			return TextConfig.getText("Lte_new_building_desc10");
		}
	}
	
	/// <summary>
	/// Lte_new_building_desc11
	/// </summary>
	public static string Lte_new_building_desc11
	{
		get
		{
			// Returns the text under "Lte_new_building_desc11".
			return TextConfig.getText("Lte_new_building_desc11");
		}
	}
	
	/// <summary>
	/// Lte_new_building_desc2
	/// </summary>
	public static string Lte_new_building_desc2
	{
		get
		{
			// Returns the text under "Lte_new_building_desc2".
			return TextConfig.getText("Lte_new_building_desc2");
		}
	}
	
	/// <summary>
	/// Lte_new_building_desc3
	/// </summary>
	public static string Lte_new_building_desc3
	{
		get
		{
			// Returns the text under "Lte_new_building_desc3".
			return TextConfig.getText("Lte_new_building_desc3");
		}
	}
	
	/// <summary>
	/// Lte_new_building_desc4
	/// </summary>
	public static string Lte_new_building_desc4
	{
		get
		{
			// Returns the text under "Lte_new_building_desc4".
			return TextConfig.getText("Lte_new_building_desc4");
		}
	}
	
	/// <summary>
	/// Lte_new_building_desc5
	/// </summary>
	public static string Lte_new_building_desc5
	{
		get
		{
			// Returns the text under "Lte_new_building_desc5".
			return TextConfig.getText("Lte_new_building_desc5");
		}
	}
	
	/// <summary>
	/// Lte_new_building_desc6
	/// </summary>
	public static string Lte_new_building_desc6
	{
		get
		{
			// Returns the text under "Lte_new_building_desc6".
			return TextConfig.getText("Lte_new_building_desc6");
		}
	}
	
	/// <summary>
	/// Lte_new_building_desc7
	/// </summary>
	public static string Lte_new_building_desc7
	{
		get
		{
			// Returns the text under "Lte_new_building_desc7".
			return TextConfig.getText("Lte_new_building_desc7");
		}
	}
	
	/// <summary>
	/// Lte_new_building_desc8
	/// </summary>
	public static string Lte_new_building_desc8
	{
		get
		{
			// Returns the text under "Lte_new_building_desc8".
			return TextConfig.getText("Lte_new_building_desc8");
		}
	}
	
	/// <summary>
	/// Lte_new_building_desc9
	/// </summary>
	public static string Lte_new_building_desc9
	{
		get
		{
			// Returns the text under "Lte_new_building_desc9".
			return TextConfig.getText("Lte_new_building_desc9");
		}
	}
	
	/// <summary>
	/// Lte_unlockWay
	/// </summary>
	public static string Lte_unlockWay
	{
		get
		{
			// Returns the text under "Lte_unlockWay".
			return TextConfig.getText("Lte_unlockWay");
		}
	}
	
	/// <summary>
	/// LuckSpinCompleteTips
	/// </summary>
	public static string LuckSpinCompleteTips
	{
		get
		{
			// Returns the text under "LuckSpinCompleteTips", separate from the LuckSpin_ keys
			// below.
			return TextConfig.getText("LuckSpinCompleteTips");
		}
	}
	
	/// <summary>
	/// LuckSpin_purchasing
	/// </summary>
	public static string LuckSpin_purchasing
	{
		get
		{
			// Returns the text under "LuckSpin_purchasing"; the getter does not reflect any
			// purchase state.
			return TextConfig.getText("LuckSpin_purchasing");
		}
	}
	
	/// <summary>
	/// LuckSpin_running
	/// </summary>
	public static string LuckSpin_running
	{
		get
		{
			// Returns the text under "LuckSpin_running".
			return TextConfig.getText("LuckSpin_running");
		}
	}
	
	/// <summary>
	/// LuckSpin_superRewrdCountDown_tip
	/// </summary>
	public static string LuckSpin_superRewrdCountDown_tip
	{
		get
		{
			// The key "LuckSpin_superRewrdCountDown_tip" is passed exactly as spelled; any
			// countdown value comes from the caller.
			return TextConfig.getText("LuckSpin_superRewrdCountDown_tip");
		}
	}
	
	/// <summary>
	/// LuckSpin_superRewrdExpire
	/// </summary>
	public static string LuckSpin_superRewrdExpire
	{
		get
		{
			// Returns the text under "LuckSpin_superRewrdExpire".
			return TextConfig.getText("LuckSpin_superRewrdExpire");
		}
	}
	
	/// <summary>
	/// LuckSpin_waiting
	/// </summary>
	public static string LuckSpin_waiting
	{
		get
		{
			// Returns the text under "LuckSpin_waiting".
			return TextConfig.getText("LuckSpin_waiting");
		}
	}
	
	/// <summary>
	/// Magic_school_choose1
	/// </summary>
	public static string Magic_school_choose1
	{
		get
		{
			// The Magic_school_choose keys run from 1 to 4.
			return TextConfig.getText("Magic_school_choose1");
		}
	}
	
	/// <summary>
	/// Magic_school_choose2
	/// </summary>
	public static string Magic_school_choose2
	{
		get
		{
			// Returns the text under "Magic_school_choose2".
			return TextConfig.getText("Magic_school_choose2");
		}
	}
	
	/// <summary>
	/// Magic_school_choose3
	/// </summary>
	public static string Magic_school_choose3
	{
		get
		{
			// Returns the text under "Magic_school_choose3".
			return TextConfig.getText("Magic_school_choose3");
		}
	}
	
	/// <summary>
	/// Magic_school_choose4
	/// </summary>
	public static string Magic_school_choose4
	{
		get
		{
			// Returns the text under "Magic_school_choose4".
			return TextConfig.getText("Magic_school_choose4");
		}
	}
	
	/// <summary>
	/// Magic_school_join
	/// </summary>
	public static string Magic_school_join
	{
		get
		{
			// Returns the text under "Magic_school_join".
			return TextConfig.getText("Magic_school_join");
		}
	}
	
	/// <summary>
	/// Magic_school_rank_personal
	/// </summary>
	public static string Magic_school_rank_personal
	{
		get
		{
			// The rank keys come as personal and school pairs, like the unlock keys below.
			return TextConfig.getText("Magic_school_rank_personal");
		}
	}
	
	/// <summary>
	/// Magic_school_rank_school
	/// </summary>
	public static string Magic_school_rank_school
	{
		get
		{
			// Returns the text under "Magic_school_rank_school".
			return TextConfig.getText("Magic_school_rank_school");
		}
	}
	
	/// <summary>
	/// Magic_school_unlock_personal
	/// </summary>
	public static string Magic_school_unlock_personal
	{
		get
		{
			// Returns the text under "Magic_school_unlock_personal".
			return TextConfig.getText("Magic_school_unlock_personal");
		}
	}
	
	/// <summary>
	/// Magic_school_unlock_school
	/// </summary>
	public static string Magic_school_unlock_school
	{
		get
		{
			// Returns the text under "Magic_school_unlock_school".
			return TextConfig.getText("Magic_school_unlock_school");
		}
	}
	
	/// <summary>
	/// Maile_del
	/// </summary>
	public static string Maile_del
	{
		get
		{
			// The key "Maile_del" is used exactly as written.
			return TextConfig.getText("Maile_del");
		}
	}
	
	/// <summary>
	/// Main_task_unlock_tips
	/// </summary>
	public static string Main_task_unlock_tips
	{
		get
		{
			// Returns the text under "Main_task_unlock_tips".
			return TextConfig.getText("Main_task_unlock_tips");
		}
	}
	
	/// <summary>
	/// Millionaire_allin
	/// </summary>
	public static string Millionaire_allin
	{
		get
		{
			// "Millionaire_allin" begins the Millionaire keys, each a direct lookup.
			return TextConfig.getText("Millionaire_allin");
		}
	}
	
	/// <summary>
	/// Millionaire_forward
	/// </summary>
	public static string Millionaire_forward
	{
		get
		{
			// Returns the text under "Millionaire_forward".
			return TextConfig.getText("Millionaire_forward");
		}
	}
	
	/// <summary>
	/// Millionaire_noprops
	/// </summary>
	public static string Millionaire_noprops
	{
		get
		{
			// Returns the text under "Millionaire_noprops".
			return TextConfig.getText("Millionaire_noprops");
		}
	}
	
	/// <summary>
	/// Millionaire_noreward
	/// </summary>
	public static string Millionaire_noreward
	{
		get
		{
			// Returns the text under "Millionaire_noreward".
			return TextConfig.getText("Millionaire_noreward");
		}
	}
	
	/// <summary>
	/// Millionaire_package_finished
	/// </summary>
	public static string Millionaire_package_finished
	{
		get
		{
			// Returns the text under "Millionaire_package_finished".
			return TextConfig.getText("Millionaire_package_finished");
		}
	}
	
	/// <summary>
	/// Millionaire_reward01
	/// </summary>
	public static string Millionaire_reward01
	{
		get
		{
			// Returns the text under "Millionaire_reward01".
			return TextConfig.getText("Millionaire_reward01");
		}
	}
	
	/// <summary>
	/// Millionaire_title
	/// </summary>
	public static string Millionaire_title
	{
		get
		{
			// Returns the text under "Millionaire_title".
			return TextConfig.getText("Millionaire_title");
		}
	}
	
	/// <summary>
	/// Millionaire_versatile
	/// </summary>
	public static string Millionaire_versatile
	{
		get
		{
			// Returns the text under "Millionaire_versatile".
			return TextConfig.getText("Millionaire_versatile");
		}
	}
	
	/// <summary>
	/// Minigame_common_endround
	/// </summary>
	public static string Minigame_common_endround
	{
		get
		{
			// Returns the text under "Minigame_common_endround".
			return TextConfig.getText("Minigame_common_endround");
		}
	}
	
	/// <summary>
	/// Minigame_rank_join
	/// </summary>
	public static string Minigame_rank_join
	{
		get
		{
			// "Minigame_rank_join" begins the Minigame_rank keys.
			return TextConfig.getText("Minigame_rank_join");
		}
	}
	
	/// <summary>
	/// Minigame_rank_level
	/// </summary>
	public static string Minigame_rank_level
	{
		get
		{
			// Returns the text under "Minigame_rank_level".
			return TextConfig.getText("Minigame_rank_level");
		}
	}
	
	/// <summary>
	/// Minigame_rank_nothing
	/// </summary>
	public static string Minigame_rank_nothing
	{
		get
		{
			// Returns the text under "Minigame_rank_nothing".
			return TextConfig.getText("Minigame_rank_nothing");
		}
	}
	
	/// <summary>
	/// Minigame_rank_tips
	/// </summary>
	public static string Minigame_rank_tips
	{
		get
		{
			// Returns the text under "Minigame_rank_tips".
			return TextConfig.getText("Minigame_rank_tips");
		}
	}
	
	/// <summary>
	/// Minigame_rank_titile
	/// </summary>
	public static string Minigame_rank_titile
	{
		get
		{
			// The key "Minigame_rank_titile" is passed with exactly these letters.
			return TextConfig.getText("Minigame_rank_titile");
		}
	}
	
	/// <summary>
	/// Monopoly_exchange_dse
	/// </summary>
	public static string Monopoly_exchange_dse
	{
		get
		{
			// "Monopoly_exchange_dse" begins the Monopoly keys; the game entries come in dse and
			// title pairs for 1 and 2.
			return TextConfig.getText("Monopoly_exchange_dse");
		}
	}
	
	/// <summary>
	/// Monopoly_exchange_title
	/// </summary>
	public static string Monopoly_exchange_title
	{
		get
		{
			// Returns the text under "Monopoly_exchange_title".
			return TextConfig.getText("Monopoly_exchange_title");
		}
	}
	
	/// <summary>
	/// Monopoly_game1_dse
	/// </summary>
	public static string Monopoly_game1_dse
	{
		get
		{
			// Returns the text under "Monopoly_game1_dse".
			return TextConfig.getText("Monopoly_game1_dse");
		}
	}
	
	/// <summary>
	/// Monopoly_game1_title
	/// </summary>
	public static string Monopoly_game1_title
	{
		get
		{
			// Returns the text under "Monopoly_game1_title".
			return TextConfig.getText("Monopoly_game1_title");
		}
	}
	
	/// <summary>
	/// Monopoly_game2_dse
	/// </summary>
	public static string Monopoly_game2_dse
	{
		get
		{
			// Returns the text under "Monopoly_game2_dse".
			return TextConfig.getText("Monopoly_game2_dse");
		}
	}
	
	/// <summary>
	/// Monopoly_game2_title
	/// </summary>
	public static string Monopoly_game2_title
	{
		get
		{
			// Returns the text under "Monopoly_game2_title".
			return TextConfig.getText("Monopoly_game2_title");
		}
	}
	
	/// <summary>
	/// Monopoly_gameover
	/// </summary>
	public static string Monopoly_gameover
	{
		get
		{
			// Returns the text under "Monopoly_gameover".
			return TextConfig.getText("Monopoly_gameover");
		}
	}
	
	/// <summary>
	/// Monopoly_gift_dse
	/// </summary>
	public static string Monopoly_gift_dse
	{
		get
		{
			// Returns the text under "Monopoly_gift_dse".
			return TextConfig.getText("Monopoly_gift_dse");
		}
	}
	
	/// <summary>
	/// Monopoly_gift_title
	/// </summary>
	public static string Monopoly_gift_title
	{
		get
		{
			// Returns the text under "Monopoly_gift_title".
			return TextConfig.getText("Monopoly_gift_title");
		}
	}
	
	/// <summary>
	/// Monopoly_help_title
	/// </summary>
	public static string Monopoly_help_title
	{
		get
		{
			// Returns the text under "Monopoly_help_title".
			return TextConfig.getText("Monopoly_help_title");
		}
	}
	
	/// <summary>
	/// Monopoly_info1
	/// </summary>
	public static string Monopoly_info1
	{
		get
		{
			// Returns the text under "Monopoly_info1".
			return TextConfig.getText("Monopoly_info1");
		}
	}
	
	/// <summary>
	/// Monopoly_level_title
	/// </summary>
	public static string Monopoly_level_title
	{
		get
		{
			// Returns the text under "Monopoly_level_title".
			return TextConfig.getText("Monopoly_level_title");
		}
	}
	
	/// <summary>
	/// Monopoly_main_title
	/// </summary>
	public static string Monopoly_main_title
	{
		get
		{
			// Returns the text under "Monopoly_main_title".
			return TextConfig.getText("Monopoly_main_title");
		}
	}
	
	/// <summary>
	/// Monopoly_shop
	/// </summary>
	public static string Monopoly_shop
	{
		get
		{
			// Returns the text under "Monopoly_shop".
			return TextConfig.getText("Monopoly_shop");
		}
	}
	
	/// <summary>
	/// Monopoly_turnTips
	/// </summary>
	public static string Monopoly_turnTips
	{
		get
		{
			// Returns the text under "Monopoly_turnTips".
			return TextConfig.getText("Monopoly_turnTips");
		}
	}
	
	/// <summary>
	/// Multicore_desc_2
	/// </summary>
	public static string Multicore_desc_2
	{
		get
		{
			// The Multicore_desc keys with getters are 2, 4 and 5.
			return TextConfig.getText("Multicore_desc_2");
		}
	}
	
	/// <summary>
	/// Multicore_desc_4
	/// </summary>
	public static string Multicore_desc_4
	{
		get
		{
			// Returns the text under "Multicore_desc_4".
			return TextConfig.getText("Multicore_desc_4");
		}
	}
	
	/// <summary>
	/// Multicore_desc_5
	/// </summary>
	public static string Multicore_desc_5
	{
		get
		{
			// Returns the text under "Multicore_desc_5".
			return TextConfig.getText("Multicore_desc_5");
		}
	}
	
	/// <summary>
	/// Myself_memory_back
	/// </summary>
	public static string Myself_memory_back
	{
		get
		{
			// "Myself_memory_back" is separate from "DailyChallenge_memory_back"; each has its own
			// entry.
			return TextConfig.getText("Myself_memory_back");
		}
	}
	
	/// <summary>
	/// Myself_memory_empty
	/// </summary>
	public static string Myself_memory_empty
	{
		get
		{
			// Returns the text under "Myself_memory_empty".
			return TextConfig.getText("Myself_memory_empty");
		}
	}
	
	/// <summary>
	/// Myself_memory_tip
	/// </summary>
	public static string Myself_memory_tip
	{
		get
		{
			// Returns the text under "Myself_memory_tip".
			return TextConfig.getText("Myself_memory_tip");
		}
	}
	
	/// <summary>
	/// Need_day
	/// </summary>
	public static string Need_day
	{
		get
		{
			// Returns the text under "Need_day"; any day count is supplied by the caller.
			return TextConfig.getText("Need_day");
		}
	}
	
	/// <summary>
	/// NewAppContent
	/// </summary>
	public static string NewAppContent
	{
		get
		{
			// "NewAppContent" and "NewAppTitile" are separate keys, the second spelled as it
			// stands.
			return TextConfig.getText("NewAppContent");
		}
	}
	
	/// <summary>
	/// NewAppTitile
	/// </summary>
	public static string NewAppTitile
	{
		get
		{
			// Returns the text under "NewAppTitile".
			return TextConfig.getText("NewAppTitile");
		}
	}
	
	/// <summary>
	/// NewPveCommitProps_activityEnd
	/// </summary>
	public static string NewPveCommitProps_activityEnd
	{
		get
		{
			// "NewPveCommitProps_activityEnd" begins the NewPveCommitProps keys, each read
			// separately.
			return TextConfig.getText("NewPveCommitProps_activityEnd");
		}
	}
	
	/// <summary>
	/// NewPveCommitProps_join_btn
	/// </summary>
	public static string NewPveCommitProps_join_btn
	{
		get
		{
			// Returns the text under "NewPveCommitProps_join_btn".
			return TextConfig.getText("NewPveCommitProps_join_btn");
		}
	}
	
	/// <summary>
	/// NewPveCommitProps_join_content
	/// </summary>
	public static string NewPveCommitProps_join_content
	{
		get
		{
			// Returns the text under "NewPveCommitProps_join_content".
			return TextConfig.getText("NewPveCommitProps_join_content");
		}
	}
	
	/// <summary>
	/// NewPveCommitProps_needProp
	/// </summary>
	public static string NewPveCommitProps_needProp
	{
		get
		{
			// Returns the text under "NewPveCommitProps_needProp".
			return TextConfig.getText("NewPveCommitProps_needProp");
		}
	}
	
	/// <summary>
	/// NewPveCommitProps_nextTurn_content
	/// </summary>
	public static string NewPveCommitProps_nextTurn_content
	{
		get
		{
			// Returns the text under "NewPveCommitProps_nextTurn_content".
			return TextConfig.getText("NewPveCommitProps_nextTurn_content");
		}
	}
	
	/// <summary>
	/// NewPveCommitProps_nextTurn_join
	/// </summary>
	public static string NewPveCommitProps_nextTurn_join
	{
		get
		{
			// Returns the text under "NewPveCommitProps_nextTurn_join".
			return TextConfig.getText("NewPveCommitProps_nextTurn_join");
		}
	}
	
	/// <summary>
	/// NewPveCommitProps_rankReward_content
	/// </summary>
	public static string NewPveCommitProps_rankReward_content
	{
		get
		{
			// Returns the text under "NewPveCommitProps_rankReward_content".
			return TextConfig.getText("NewPveCommitProps_rankReward_content");
		}
	}
	
	/// <summary>
	/// NewPveCommitProps_rankReward_not_content
	/// </summary>
	public static string NewPveCommitProps_rankReward_not_content
	{
		get
		{
			// Returns the text under "NewPveCommitProps_rankReward_not_content".
			return TextConfig.getText("NewPveCommitProps_rankReward_not_content");
		}
	}
	
	/// <summary>
	/// NewPveCommitProps_rankReward_not_receive
	/// </summary>
	public static string NewPveCommitProps_rankReward_not_receive
	{
		get
		{
			// Returns the text under "NewPveCommitProps_rankReward_not_receive".
			return TextConfig.getText("NewPveCommitProps_rankReward_not_receive");
		}
	}
	
	/// <summary>
	/// NewPveCommitProps_rankReward_receive
	/// </summary>
	public static string NewPveCommitProps_rankReward_receive
	{
		get
		{
			// Returns the text under "NewPveCommitProps_rankReward_receive".
			return TextConfig.getText("NewPveCommitProps_rankReward_receive");
		}
	}
	
	/// <summary>
	/// Newbattlepass_boxtips01
	/// </summary>
	public static string Newbattlepass_boxtips01
	{
		get
		{
			// "Newbattlepass_boxtips01" begins the Newbattlepass keys, separate from the
			// BattlePass keys earlier.
			return TextConfig.getText("Newbattlepass_boxtips01");
		}
	}
	
	/// <summary>
	/// Newbattlepass_boxtips02
	/// </summary>
	public static string Newbattlepass_boxtips02
	{
		get
		{
			// Returns the text under "Newbattlepass_boxtips02".
			return TextConfig.getText("Newbattlepass_boxtips02");
		}
	}
	
	/// <summary>
	/// Newbattlepass_buy
	/// </summary>
	public static string Newbattlepass_buy
	{
		get
		{
			// Returns the text under "Newbattlepass_buy".
			return TextConfig.getText("Newbattlepass_buy");
		}
	}
	
	/// <summary>
	/// Newbattlepass_buytips
	/// </summary>
	public static string Newbattlepass_buytips
	{
		get
		{
			// Returns the text under "Newbattlepass_buytips".
			return TextConfig.getText("Newbattlepass_buytips");
		}
	}
	
	/// <summary>
	/// Newbattlepass_claimed
	/// </summary>
	public static string Newbattlepass_claimed
	{
		get
		{
			// Returns the text under "Newbattlepass_claimed".
			return TextConfig.getText("Newbattlepass_claimed");
		}
	}
	
	/// <summary>
	/// Newbattlepass_get
	/// </summary>
	public static string Newbattlepass_get
	{
		get
		{
			// Returns the text under "Newbattlepass_get".
			return TextConfig.getText("Newbattlepass_get");
		}
	}
	
	/// <summary>
	/// Newbattlepass_getall
	/// </summary>
	public static string Newbattlepass_getall
	{
		get
		{
			// Returns the text under "Newbattlepass_getall".
			return TextConfig.getText("Newbattlepass_getall");
		}
	}
	
	/// <summary>
	/// Newbattlepass_gettips
	/// </summary>
	public static string Newbattlepass_gettips
	{
		get
		{
			// Returns the text under "Newbattlepass_gettips".
			return TextConfig.getText("Newbattlepass_gettips");
		}
	}
	
	/// <summary>
	/// Newbattlepass_rewardtips01
	/// </summary>
	public static string Newbattlepass_rewardtips01
	{
		get
		{
			// The Newbattlepass_rewardtips keys run from 01 to 07, the leading zero kept in each
			// key.
			return TextConfig.getText("Newbattlepass_rewardtips01");
		}
	}
	
	/// <summary>
	/// Newbattlepass_rewardtips02
	/// </summary>
	public static string Newbattlepass_rewardtips02
	{
		get
		{
			// Returns the text under "Newbattlepass_rewardtips02".
			return TextConfig.getText("Newbattlepass_rewardtips02");
		}
	}
	
	/// <summary>
	/// Newbattlepass_rewardtips03
	/// </summary>
	public static string Newbattlepass_rewardtips03
	{
		get
		{
			// Returns the text under "Newbattlepass_rewardtips03".
			return TextConfig.getText("Newbattlepass_rewardtips03");
		}
	}
	
	/// <summary>
	/// Newbattlepass_rewardtips04
	/// </summary>
	public static string Newbattlepass_rewardtips04
	{
		get
		{
			// Returns the text under "Newbattlepass_rewardtips04".
			return TextConfig.getText("Newbattlepass_rewardtips04");
		}
	}
	
	/// <summary>
	/// Newbattlepass_rewardtips05
	/// </summary>
	public static string Newbattlepass_rewardtips05
	{
		get
		{
			// Returns the text under "Newbattlepass_rewardtips05".
			return TextConfig.getText("Newbattlepass_rewardtips05");
		}
	}
	
	/// <summary>
	/// Newbattlepass_rewardtips06
	/// </summary>
	public static string Newbattlepass_rewardtips06
	{
		get
		{
			// Returns the text under "Newbattlepass_rewardtips06".
			return TextConfig.getText("Newbattlepass_rewardtips06");
		}
	}
	
	/// <summary>
	/// Newbattlepass_rewardtips07
	/// </summary>
	public static string Newbattlepass_rewardtips07
	{
		get
		{
			// Returns the text under "Newbattlepass_rewardtips07".
			return TextConfig.getText("Newbattlepass_rewardtips07");
		}
	}
	
	/// <summary>
	/// Newbattlepass_unlock
	/// </summary>
	public static string Newbattlepass_unlock
	{
		get
		{
			// Returns the text under "Newbattlepass_unlock".
			return TextConfig.getText("Newbattlepass_unlock");
		}
	}
	
	/// <summary>
	/// Newbattlepass_unlocktips
	/// </summary>
	public static string Newbattlepass_unlocktips
	{
		get
		{
			// Returns the text under "Newbattlepass_unlocktips".
			return TextConfig.getText("Newbattlepass_unlocktips");
		}
	}
	
	/// <summary>
	/// Newchest_collect_desc_1
	/// </summary>
	public static string Newchest_collect_desc_1
	{
		get
		{
			// The Newchest_collect_desc keys with getters are 1, 7 to 9, 11, 12, 15 to 17 and 21
			// to 23, ordered here by text.
			return TextConfig.getText("Newchest_collect_desc_1");
		}
	}
	
	/// <summary>
	/// Newchest_collect_desc_11
	/// </summary>
	public static string Newchest_collect_desc_11
	{
		get
		{
			// Returns the text under "Newchest_collect_desc_11".
			return TextConfig.getText("Newchest_collect_desc_11");
		}
	}
	
	/// <summary>
	/// Newchest_collect_desc_12
	/// </summary>
	public static string Newchest_collect_desc_12
	{
		get
		{
			// Returns the text under "Newchest_collect_desc_12".
			return TextConfig.getText("Newchest_collect_desc_12");
		}
	}
	
	/// <summary>
	/// Newchest_collect_desc_15
	/// </summary>
	public static string Newchest_collect_desc_15
	{
		get
		{
			// Returns the text under "Newchest_collect_desc_15".
			return TextConfig.getText("Newchest_collect_desc_15");
		}
	}
	
	/// <summary>
	/// Newchest_collect_desc_16
	/// </summary>
	public static string Newchest_collect_desc_16
	{
		get
		{
			// Returns the text under "Newchest_collect_desc_16".
			return TextConfig.getText("Newchest_collect_desc_16");
		}
	}
	
	/// <summary>
	/// Newchest_collect_desc_17
	/// </summary>
	public static string Newchest_collect_desc_17
	{
		get
		{
			// Returns the text under "Newchest_collect_desc_17".
			return TextConfig.getText("Newchest_collect_desc_17");
		}
	}
	
	/// <summary>
	/// Newchest_collect_desc_21
	/// </summary>
	public static string Newchest_collect_desc_21
	{
		get
		{
			// Returns the text under "Newchest_collect_desc_21".
			return TextConfig.getText("Newchest_collect_desc_21");
		}
	}
	
	/// <summary>
	/// Newchest_collect_desc_22
	/// </summary>
	public static string Newchest_collect_desc_22
	{
		get
		{
			// Returns the text under "Newchest_collect_desc_22".
			return TextConfig.getText("Newchest_collect_desc_22");
		}
	}
	
	/// <summary>
	/// Newchest_collect_desc_23
	/// </summary>
	public static string Newchest_collect_desc_23
	{
		get
		{
			// Returns the text under "Newchest_collect_desc_23".
			return TextConfig.getText("Newchest_collect_desc_23");
		}
	}
	
	/// <summary>
	/// Newchest_collect_desc_7
	/// </summary>
	public static string Newchest_collect_desc_7
	{
		get
		{
			// Returns the text under "Newchest_collect_desc_7".
			return TextConfig.getText("Newchest_collect_desc_7");
		}
	}
	
	/// <summary>
	/// Newchest_collect_desc_8
	/// </summary>
	public static string Newchest_collect_desc_8
	{
		get
		{
			// Returns the text under "Newchest_collect_desc_8".
			return TextConfig.getText("Newchest_collect_desc_8");
		}
	}
	
	/// <summary>
	/// Newchest_collect_desc_9
	/// </summary>
	public static string Newchest_collect_desc_9
	{
		get
		{
			// Returns the text under "Newchest_collect_desc_9".
			return TextConfig.getText("Newchest_collect_desc_9");
		}
	}
	
	/// <summary>
	/// Newracing_gettips
	/// </summary>
	public static string Newracing_gettips
	{
		get
		{
			// "Newracing_gettips" begins the Newracing keys.
			return TextConfig.getText("Newracing_gettips");
		}
	}
	
	/// <summary>
	/// Newracing_gift
	/// </summary>
	public static string Newracing_gift
	{
		get
		{
			// Returns the text under "Newracing_gift".
			return TextConfig.getText("Newracing_gift");
		}
	}
	
	/// <summary>
	/// Newracing_playDes01
	/// </summary>
	public static string Newracing_playDes01
	{
		get
		{
			// The Newracing_playDes keys run from 01 to 03.
			return TextConfig.getText("Newracing_playDes01");
		}
	}
	
	/// <summary>
	/// Newracing_playDes02
	/// </summary>
	public static string Newracing_playDes02
	{
		get
		{
			// Returns the text under "Newracing_playDes02".
			return TextConfig.getText("Newracing_playDes02");
		}
	}
	
	/// <summary>
	/// Newracing_playDes03
	/// </summary>
	public static string Newracing_playDes03
	{
		get
		{
			// Returns the text under "Newracing_playDes03".
			return TextConfig.getText("Newracing_playDes03");
		}
	}
	
	/// <summary>
	/// Newracing_reward
	/// </summary>
	public static string Newracing_reward
	{
		get
		{
			// Returns the text under "Newracing_reward".
			return TextConfig.getText("Newracing_reward");
		}
	}
	
	/// <summary>
	/// Newracing_start
	/// </summary>
	public static string Newracing_start
	{
		get
		{
			// "Newracing_start" and "Newracing_start01" are separate keys.
			return TextConfig.getText("Newracing_start");
		}
	}
	
	/// <summary>
	/// Newracing_start01
	/// </summary>
	public static string Newracing_start01
	{
		get
		{
			// Returns the text under "Newracing_start01".
			return TextConfig.getText("Newracing_start01");
		}
	}
	
	/// <summary>
	/// Newtown_text_1
	/// </summary>
	public static string Newtown_text_1
	{
		get
		{
			// The Newtown_text keys run from 1 to 6.
			return TextConfig.getText("Newtown_text_1");
		}
	}
	
	/// <summary>
	/// Newtown_text_2
	/// </summary>
	public static string Newtown_text_2
	{
		get
		{
			// Returns the text under "Newtown_text_2".
			return TextConfig.getText("Newtown_text_2");
		}
	}
	
	/// <summary>
	/// Newtown_text_3
	/// </summary>
	public static string Newtown_text_3
	{
		get
		{
			// Returns the text under "Newtown_text_3".
			return TextConfig.getText("Newtown_text_3");
		}
	}
	
	/// <summary>
	/// Newtown_text_4
	/// </summary>
	public static string Newtown_text_4
	{
		get
		{
			// Returns the text under "Newtown_text_4".
			return TextConfig.getText("Newtown_text_4");
		}
	}
	
	/// <summary>
	/// Newtown_text_5
	/// </summary>
	public static string Newtown_text_5
	{
		get
		{
			// Returns the text under "Newtown_text_5".
			return TextConfig.getText("Newtown_text_5");
		}
	}
	
	/// <summary>
	/// Newtown_text_6
	/// </summary>
	public static string Newtown_text_6
	{
		get
		{
			// Returns the text under "Newtown_text_6".
			return TextConfig.getText("Newtown_text_6");
		}
	}
	
	/// <summary>
	/// NightmareEndGame
	/// </summary>
	public static string NightmareEndGame
	{
		get
		{
			// "NightmareEndGame" and "NightmareEndGame2" are separate keys from each other and
			// from "EndGame".
			return TextConfig.getText("NightmareEndGame");
		}
	}
	
	/// <summary>
	/// NightmareEndGame2
	/// </summary>
	public static string NightmareEndGame2
	{
		get
		{
			// Returns the text under "NightmareEndGame2".
			return TextConfig.getText("NightmareEndGame2");
		}
	}
	
	/// <summary>
	/// NightmareEnterTitle
	/// </summary>
	public static string NightmareEnterTitle
	{
		get
		{
			// Returns the text under "NightmareEnterTitle".
			return TextConfig.getText("NightmareEnterTitle");
		}
	}
	
	/// <summary>
	/// NightmareFailCountdown
	/// </summary>
	public static string NightmareFailCountdown
	{
		get
		{
			// Returns the text under "NightmareFailCountdown"; any countdown value is added by the
			// caller.
			return TextConfig.getText("NightmareFailCountdown");
		}
	}
	
	/// <summary>
	/// NightmareStarTip
	/// </summary>
	public static string NightmareStarTip
	{
		get
		{
			// Returns the text under "NightmareStarTip".
			return TextConfig.getText("NightmareStarTip");
		}
	}
	
	/// <summary>
	/// NightmareWord
	/// </summary>
	public static string NightmareWord
	{
		get
		{
			// Returns the text under "NightmareWord".
			return TextConfig.getText("NightmareWord");
		}
	}
	
	/// <summary>
	/// NotStars_title
	/// </summary>
	public static string NotStars_title
	{
		get
		{
			// Returns the text under "NotStars_title".
			return TextConfig.getText("NotStars_title");
		}
	}
	
	/// <summary>
	/// Notify_luckSpin_superReward
	/// </summary>
	public static string Notify_luckSpin_superReward
	{
		get
		{
			// Returns the text under "Notify_luckSpin_superReward".
			return TextConfig.getText("Notify_luckSpin_superReward");
		}
	}
	
	/// <summary>
	/// NpcBranch_unlock_desc
	/// </summary>
	public static string NpcBranch_unlock_desc
	{
		get
		{
			// Returns the text under "NpcBranch_unlock_desc".
			return TextConfig.getText("NpcBranch_unlock_desc");
		}
	}
	
	/// <summary>
	/// NpcLockByLevelDescribe
	/// </summary>
	public static string NpcLockByLevelDescribe
	{
		get
		{
			// "NpcLockByLevelDescribe" and "NpcLockByTaskDescribe" are two fixed texts; this class
			// does not choose which applies.
			return TextConfig.getText("NpcLockByLevelDescribe");
		}
	}
	
	/// <summary>
	/// NpcLockByTaskDescribe
	/// </summary>
	public static string NpcLockByTaskDescribe
	{
		get
		{
			// Returns the text under "NpcLockByTaskDescribe".
			return TextConfig.getText("NpcLockByTaskDescribe");
		}
	}
	
	/// <summary>
	/// NpcLockComeSoon
	/// </summary>
	public static string NpcLockComeSoon
	{
		get
		{
			// Returns the text under "NpcLockComeSoon".
			return TextConfig.getText("NpcLockComeSoon");
		}
	}
	
	/// <summary>
	/// NpcPackage_closeTips
	/// </summary>
	public static string NpcPackage_closeTips
	{
		get
		{
			// "NpcPackage_closeTips" is one of three NpcPackage keys.
			return TextConfig.getText("NpcPackage_closeTips");
		}
	}
	
	/// <summary>
	/// NpcPackage_content
	/// </summary>
	public static string NpcPackage_content
	{
		get
		{
			// Returns the text under "NpcPackage_content".
			return TextConfig.getText("NpcPackage_content");
		}
	}
	
	/// <summary>
	/// NpcPackage_tips
	/// </summary>
	public static string NpcPackage_tips
	{
		get
		{
			// Returns the text under "NpcPackage_tips".
			return TextConfig.getText("NpcPackage_tips");
		}
	}
	
	/// <summary>
	/// NpcStoryBuy
	/// </summary>
	public static string NpcStoryBuy
	{
		get
		{
			// "NpcStoryBuy" begins the NpcStory keys; each is a direct lookup with no story state.
			return TextConfig.getText("NpcStoryBuy");
		}
	}
	
	/// <summary>
	/// NpcStoryExpression
	/// </summary>
	public static string NpcStoryExpression
	{
		get
		{
			// Returns the text under "NpcStoryExpression".
			return TextConfig.getText("NpcStoryExpression");
		}
	}
	
	/// <summary>
	/// NpcStoryGiftPackBtnCancel
	/// </summary>
	public static string NpcStoryGiftPackBtnCancel
	{
		get
		{
			// Returns the text under "NpcStoryGiftPackBtnCancel".
			return TextConfig.getText("NpcStoryGiftPackBtnCancel");
		}
	}
	
	/// <summary>
	/// NpcStoryGiftPackTips
	/// </summary>
	public static string NpcStoryGiftPackTips
	{
		get
		{
			// Returns the text under "NpcStoryGiftPackTips".
			return TextConfig.getText("NpcStoryGiftPackTips");
		}
	}
	
	/// <summary>
	/// NpcStoryGiftPackTitle
	/// </summary>
	public static string NpcStoryGiftPackTitle
	{
		get
		{
			// Returns the text under "NpcStoryGiftPackTitle".
			return TextConfig.getText("NpcStoryGiftPackTitle");
		}
	}
	
	/// <summary>
	/// NpcStoryRecoveDialog
	/// </summary>
	public static string NpcStoryRecoveDialog
	{
		get
		{
			// The key "NpcStoryRecoveDialog" is used exactly as written; its Cancel and Ok forms
			// follow.
			return TextConfig.getText("NpcStoryRecoveDialog");
		}
	}
	
	/// <summary>
	/// NpcStoryRecoveDialog_Cancel
	/// </summary>
	public static string NpcStoryRecoveDialog_Cancel
	{
		get
		{
			// Returns the text under "NpcStoryRecoveDialog_Cancel".
			return TextConfig.getText("NpcStoryRecoveDialog_Cancel");
		}
	}
	
	/// <summary>
	/// NpcStoryRecoveDialog_Ok
	/// </summary>
	public static string NpcStoryRecoveDialog_Ok
	{
		get
		{
			// Returns the text under "NpcStoryRecoveDialog_Ok".
			return TextConfig.getText("NpcStoryRecoveDialog_Ok");
		}
	}
	
	/// <summary>
	/// NpcStoryScoreGoToFans
	/// </summary>
	public static string NpcStoryScoreGoToFans
	{
		get
		{
			// Returns the text under "NpcStoryScoreGoToFans".
			return TextConfig.getText("NpcStoryScoreGoToFans");
		}
	}
	
	/// <summary>
	/// NpcStoryScoreNext
	/// </summary>
	public static string NpcStoryScoreNext
	{
		get
		{
			// Returns the text under "NpcStoryScoreNext".
			return TextConfig.getText("NpcStoryScoreNext");
		}
	}
	
	/// <summary>
	/// NpcStoryScoreTagTips
	/// </summary>
	public static string NpcStoryScoreTagTips
	{
		get
		{
			// Returns the text under "NpcStoryScoreTagTips".
			return TextConfig.getText("NpcStoryScoreTagTips");
		}
	}
	
	/// <summary>
	/// NpcStoryScoreTitle
	/// </summary>
	public static string NpcStoryScoreTitle
	{
		get
		{
			// Returns the text under "NpcStoryScoreTitle".
			return TextConfig.getText("NpcStoryScoreTitle");
		}
	}
	
	/// <summary>
	/// NpcStoryScoreUnlock
	/// </summary>
	public static string NpcStoryScoreUnlock
	{
		get
		{
			// Returns the text under "NpcStoryScoreUnlock".
			return TextConfig.getText("NpcStoryScoreUnlock");
		}
	}
	
	/// <summary>
	/// NpcStoryScoreUrge
	/// </summary>
	public static string NpcStoryScoreUrge
	{
		get
		{
			// "NpcStoryScoreUrge" and "NpcStoryScoreUrged" are two different keys.
			return TextConfig.getText("NpcStoryScoreUrge");
		}
	}
	
	/// <summary>
	/// NpcStoryScoreUrged
	/// </summary>
	public static string NpcStoryScoreUrged
	{
		get
		{
			// Returns the text under "NpcStoryScoreUrged".
			return TextConfig.getText("NpcStoryScoreUrged");
		}
	}
	
	/// <summary>
	/// NpcStorySeasonEnd
	/// </summary>
	public static string NpcStorySeasonEnd
	{
		get
		{
			// Returns the text under "NpcStorySeasonEnd".
			return TextConfig.getText("NpcStorySeasonEnd");
		}
	}
	
	/// <summary>
	/// NpcStorySummayCondition
	/// </summary>
	public static string NpcStorySummayCondition
	{
		get
		{
			// The key "NpcStorySummayCondition" is passed exactly as written, as are its two
			// siblings below.
			return TextConfig.getText("NpcStorySummayCondition");
		}
	}
	
	/// <summary>
	/// NpcStorySummayTitle
	/// </summary>
	public static string NpcStorySummayTitle
	{
		get
		{
			// Returns the text under "NpcStorySummayTitle".
			return TextConfig.getText("NpcStorySummayTitle");
		}
	}
	
	/// <summary>
	/// NpcStorySummayUnLock
	/// </summary>
	public static string NpcStorySummayUnLock
	{
		get
		{
			// Returns the text under "NpcStorySummayUnLock".
			return TextConfig.getText("NpcStorySummayUnLock");
		}
	}
	
	/// <summary>
	/// NpcStoryUnlockTips
	/// </summary>
	public static string NpcStoryUnlockTips
	{
		get
		{
			// Returns the text under "NpcStoryUnlockTips".
			return TextConfig.getText("NpcStoryUnlockTips");
		}
	}
	
	/// <summary>
	/// NpcStoryUrgeNextSeason
	/// </summary>
	public static string NpcStoryUrgeNextSeason
	{
		get
		{
			// Returns the text under "NpcStoryUrgeNextSeason".
			return TextConfig.getText("NpcStoryUrgeNextSeason");
		}
	}
	
	/// <summary>
	/// NpcStoryUrgeSeasonTips
	/// </summary>
	public static string NpcStoryUrgeSeasonTips
	{
		get
		{
			// Returns the text under "NpcStoryUrgeSeasonTips".
			return TextConfig.getText("NpcStoryUrgeSeasonTips");
		}
	}
	
	/// <summary>
	/// NpcStory_noStar
	/// </summary>
	public static string NpcStory_noStar
	{
		get
		{
			// Returns the text under "NpcStory_noStar".
			return TextConfig.getText("NpcStory_noStar");
		}
	}
	
	/// <summary>
	/// NpcUnLockChapter
	/// </summary>
	public static string NpcUnLockChapter
	{
		get
		{
			// Returns the text under "NpcUnLockChapter".
			return TextConfig.getText("NpcUnLockChapter");
		}
	}
	
	/// <summary>
	/// Ok
	/// </summary>
	public static string Ok
	{
		get
		{
			// "Ok" and "Okay" are separate keys and can hold different texts.
			return TextConfig.getText("Ok");
		}
	}
	
	/// <summary>
	/// Okay
	/// </summary>
	public static string Okay
	{
		get
		{
			// Returns the text under "Okay".
			return TextConfig.getText("Okay");
		}
	}
	
	/// <summary>
	/// Olympicgame_main_rank_1
	/// </summary>
	public static string Olympicgame_main_rank_1
	{
		get
		{
			// The Olympicgame_main_rank keys run from 1 to 3.
			return TextConfig.getText("Olympicgame_main_rank_1");
		}
	}
	
	/// <summary>
	/// Olympicgame_main_rank_2
	/// </summary>
	public static string Olympicgame_main_rank_2
	{
		get
		{
			// Returns the text under "Olympicgame_main_rank_2".
			return TextConfig.getText("Olympicgame_main_rank_2");
		}
	}
	
	/// <summary>
	/// Olympicgame_main_rank_3
	/// </summary>
	public static string Olympicgame_main_rank_3
	{
		get
		{
			// Returns the text under "Olympicgame_main_rank_3".
			return TextConfig.getText("Olympicgame_main_rank_3");
		}
	}
	
	/// <summary>
	/// Open_notify_tips
	/// </summary>
	public static string Open_notify_tips
	{
		get
		{
			// "Open_notify_tips" and "Open_notify_title" are body and heading keys read
			// separately.
			return TextConfig.getText("Open_notify_tips");
		}
	}
	
	/// <summary>
	/// Open_notify_title
	/// </summary>
	public static string Open_notify_title
	{
		get
		{
			// Returns the text under "Open_notify_title".
			return TextConfig.getText("Open_notify_title");
		}
	}
	
	/// <summary>
	/// OperationsActivity4Explain
	/// </summary>
	public static string OperationsActivity4Explain
	{
		get
		{
			// Returns the text under "OperationsActivity4Explain".
			return TextConfig.getText("OperationsActivity4Explain");
		}
	}
	
	/// <summary>
	/// OperationsActivity4Title
	/// </summary>
	public static string OperationsActivity4Title
	{
		get
		{
			// Returns the text under "OperationsActivity4Title".
			return TextConfig.getText("OperationsActivity4Title");
		}
	}
	
	/// <summary>
	/// Picture
	/// </summary>
	public static string Picture
	{
		get
		{
			// Returns the text under "Picture".
			return TextConfig.getText("Picture");
		}
	}
	
	/// <summary>
	/// Piggy_help_tips
	/// </summary>
	public static string Piggy_help_tips
	{
		get
		{
			// "Piggy_help_tips" begins the Piggy_ keys, separate from the Piggybank_ keys below.
			return TextConfig.getText("Piggy_help_tips");
		}
	}
	
	/// <summary>
	/// Piggy_lvup_tips
	/// </summary>
	public static string Piggy_lvup_tips
	{
		get
		{
			// Returns the text under "Piggy_lvup_tips".
			return TextConfig.getText("Piggy_lvup_tips");
		}
	}
	
	/// <summary>
	/// Piggy_shop_tips
	/// </summary>
	public static string Piggy_shop_tips
	{
		get
		{
			// Returns the text under "Piggy_shop_tips".
			return TextConfig.getText("Piggy_shop_tips");
		}
	}
	
	/// <summary>
	/// Piggy_start_tips
	/// </summary>
	public static string Piggy_start_tips
	{
		get
		{
			// Returns the text under "Piggy_start_tips".
			return TextConfig.getText("Piggy_start_tips");
		}
	}
	
	/// <summary>
	/// Piggy_time_tips
	/// </summary>
	public static string Piggy_time_tips
	{
		get
		{
			// "Piggy_time_tips" and "Piggy_time_tips2" are separate keys.
			return TextConfig.getText("Piggy_time_tips");
		}
	}
	
	/// <summary>
	/// Piggy_time_tips2
	/// </summary>
	public static string Piggy_time_tips2
	{
		get
		{
			// Returns the text under "Piggy_time_tips2".
			return TextConfig.getText("Piggy_time_tips2");
		}
	}
	
	/// <summary>
	/// Piggy_unlock_tips
	/// </summary>
	public static string Piggy_unlock_tips
	{
		get
		{
			// Returns the text under "Piggy_unlock_tips".
			return TextConfig.getText("Piggy_unlock_tips");
		}
	}
	
	/// <summary>
	/// Piggybank_buycoin_tip
	/// </summary>
	public static string Piggybank_buycoin_tip
	{
		get
		{
			// Returns the text under "Piggybank_buycoin_tip".
			return TextConfig.getText("Piggybank_buycoin_tip");
		}
	}
	
	/// <summary>
	/// Piggybank_extras
	/// </summary>
	public static string Piggybank_extras
	{
		get
		{
			// Returns the text under "Piggybank_extras".
			return TextConfig.getText("Piggybank_extras");
		}
	}
	
	/// <summary>
	/// Piggybank_tips1
	/// </summary>
	public static string Piggybank_tips1
	{
		get
		{
			// Returns the text under "Piggybank_tips1".
			return TextConfig.getText("Piggybank_tips1");
		}
	}
	
	/// <summary>
	/// Pk_dse_1
	/// </summary>
	public static string Pk_dse_1
	{
		get
		{
			// The Pk_dse keys run from 1 to 8.
			return TextConfig.getText("Pk_dse_1");
		}
	}
	
	/// <summary>
	/// Pk_dse_2
	/// </summary>
	public static string Pk_dse_2
	{
		get
		{
			// Returns the text under "Pk_dse_2".
			return TextConfig.getText("Pk_dse_2");
		}
	}
	
	/// <summary>
	/// Pk_dse_3
	/// </summary>
	public static string Pk_dse_3
	{
		get
		{
			// Returns the text under "Pk_dse_3".
			return TextConfig.getText("Pk_dse_3");
		}
	}
	
	/// <summary>
	/// Pk_dse_4
	/// </summary>
	public static string Pk_dse_4
	{
		get
		{
			// Returns the text under "Pk_dse_4".
			return TextConfig.getText("Pk_dse_4");
		}
	}
	
	/// <summary>
	/// Pk_dse_5
	/// </summary>
	public static string Pk_dse_5
	{
		get
		{
			// Returns the text under "Pk_dse_5".
			return TextConfig.getText("Pk_dse_5");
		}
	}
	
	/// <summary>
	/// Pk_dse_6
	/// </summary>
	public static string Pk_dse_6
	{
		get
		{
			// Returns the text under "Pk_dse_6".
			return TextConfig.getText("Pk_dse_6");
		}
	}
	
	/// <summary>
	/// Pk_dse_7
	/// </summary>
	public static string Pk_dse_7
	{
		get
		{
			// Returns the text under "Pk_dse_7".
			return TextConfig.getText("Pk_dse_7");
		}
	}
	
	/// <summary>
	/// Pk_dse_8
	/// </summary>
	public static string Pk_dse_8
	{
		get
		{
			// Returns the text under "Pk_dse_8".
			return TextConfig.getText("Pk_dse_8");
		}
	}
	
	/// <summary>
	/// Play
	/// </summary>
	public static string Play
	{
		get
		{
			// Returns the text under "Play".
			return TextConfig.getText("Play");
		}
	}
	
	/// <summary>
	/// Play_on
	/// </summary>
	public static string Play_on
	{
		get
		{
			// Returns the text under "Play_on".
			return TextConfig.getText("Play_on");
		}
	}
	
	/// <summary>
	/// PointToRank
	/// </summary>
	public static string PointToRank
	{
		get
		{
			// Returns the text under "PointToRank".
			return TextConfig.getText("PointToRank");
		}
	}
	
	/// <summary>
	/// PrePropHelp_title
	/// </summary>
	public static string PrePropHelp_title
	{
		get
		{
			// "PrePropHelp_title" and "Pre_prop_title" are two distinct keys.
			return TextConfig.getText("PrePropHelp_title");
		}
	}
	
	/// <summary>
	/// Pre_prop_title
	/// </summary>
	public static string Pre_prop_title
	{
		get
		{
			// Returns the text under "Pre_prop_title".
			return TextConfig.getText("Pre_prop_title");
		}
	}
	
	/// <summary>
	/// Price
	/// </summary>
	public static string Price
	{
		get
		{
			// Returns the text under "Price"; the amount itself is not produced here.
			return TextConfig.getText("Price");
		}
	}
	
	/// <summary>
	/// PrivacyPolicy
	/// </summary>
	public static string PrivacyPolicy
	{
		get
		{
			// Returns the text under "PrivacyPolicy"; this getter supplies only the label from the
			// table.
			return TextConfig.getText("PrivacyPolicy");
		}
	}
	
	/// <summary>
	/// Privacy_ui_accept
	/// </summary>
	public static string Privacy_ui_accept
	{
		get
		{
			// Returns the text under "Privacy_ui_accept".
			return TextConfig.getText("Privacy_ui_accept");
		}
	}
	
	/// <summary>
	/// Privacy_ui_content
	/// </summary>
	public static string Privacy_ui_content
	{
		get
		{
			// Returns the text under "Privacy_ui_content".
			return TextConfig.getText("Privacy_ui_content");
		}
	}
	
	/// <summary>
	/// ProsperityGiftTitle
	/// </summary>
	public static string ProsperityGiftTitle
	{
		get
		{
			// "ProsperityGiftTitle" begins the Prosperity keys; none of these getters reads a
			// prosperity value.
			return TextConfig.getText("ProsperityGiftTitle");
		}
	}
	
	/// <summary>
	/// ProsperityLevelMax
	/// </summary>
	public static string ProsperityLevelMax
	{
		get
		{
			// Returns the text under "ProsperityLevelMax".
			return TextConfig.getText("ProsperityLevelMax");
		}
	}
	
	/// <summary>
	/// ProsperityLevelTitle
	/// </summary>
	public static string ProsperityLevelTitle
	{
		get
		{
			// Returns the text under "ProsperityLevelTitle".
			return TextConfig.getText("ProsperityLevelTitle");
		}
	}
	
	/// <summary>
	/// ProsperityLteUp
	/// </summary>
	public static string ProsperityLteUp
	{
		get
		{
			// Returns the text under "ProsperityLteUp".
			return TextConfig.getText("ProsperityLteUp");
		}
	}
	
	/// <summary>
	/// ProsperitySpecialBoughtTips
	/// </summary>
	public static string ProsperitySpecialBoughtTips
	{
		get
		{
			// Returns the text under "ProsperitySpecialBoughtTips".
			return TextConfig.getText("ProsperitySpecialBoughtTips");
		}
	}
	
	/// <summary>
	/// ProsperitySpecialDisableTips
	/// </summary>
	public static string ProsperitySpecialDisableTips
	{
		get
		{
			// Returns the text under "ProsperitySpecialDisableTips".
			return TextConfig.getText("ProsperitySpecialDisableTips");
		}
	}
	
	/// <summary>
	/// ProsperitySpecialSubtitle
	/// </summary>
	public static string ProsperitySpecialSubtitle
	{
		get
		{
			// Returns the text under "ProsperitySpecialSubtitle".
			return TextConfig.getText("ProsperitySpecialSubtitle");
		}
	}
	
	/// <summary>
	/// ProsperitySpecialTitle
	/// </summary>
	public static string ProsperitySpecialTitle
	{
		get
		{
			// Returns the text under "ProsperitySpecialTitle".
			return TextConfig.getText("ProsperitySpecialTitle");
		}
	}
	
	/// <summary>
	/// ProsperityToggleProsperity
	/// </summary>
	public static string ProsperityToggleProsperity
	{
		get
		{
			// Returns the text under "ProsperityToggleProsperity".
			return TextConfig.getText("ProsperityToggleProsperity");
		}
	}
	
	/// <summary>
	/// ProsperityUpgradeTitle
	/// </summary>
	public static string ProsperityUpgradeTitle
	{
		get
		{
			// Returns the text under "ProsperityUpgradeTitle".
			return TextConfig.getText("ProsperityUpgradeTitle");
		}
	}
	
	/// <summary>
	/// ProsperityWay
	/// </summary>
	public static string ProsperityWay
	{
		get
		{
			// Returns the text under "ProsperityWay".
			return TextConfig.getText("ProsperityWay");
		}
	}
	
	/// <summary>
	/// ProsperityWayCannotJump
	/// </summary>
	public static string ProsperityWayCannotJump
	{
		get
		{
			// Returns the text under "ProsperityWayCannotJump".
			return TextConfig.getText("ProsperityWayCannotJump");
		}
	}
	
	/// <summary>
	/// Pubg_level
	/// </summary>
	public static string Pubg_level
	{
		get
		{
			// "Pubg_level" begins the Pubg keys, each a separate lookup.
			return TextConfig.getText("Pubg_level");
		}
	}
	
	/// <summary>
	/// Pubg_losses
	/// </summary>
	public static string Pubg_losses
	{
		get
		{
			// Returns the text under "Pubg_losses".
			return TextConfig.getText("Pubg_losses");
		}
	}
	
	/// <summary>
	/// Pubg_pass
	/// </summary>
	public static string Pubg_pass
	{
		get
		{
			// Returns the text under "Pubg_pass".
			return TextConfig.getText("Pubg_pass");
		}
	}
	
	/// <summary>
	/// Pubg_player
	/// </summary>
	public static string Pubg_player
	{
		get
		{
			// Returns the text under "Pubg_player".
			return TextConfig.getText("Pubg_player");
		}
	}
	
	/// <summary>
	/// Pubg_reward01
	/// </summary>
	public static string Pubg_reward01
	{
		get
		{
			// Returns the text under "Pubg_reward01".
			return TextConfig.getText("Pubg_reward01");
		}
	}
	
	/// <summary>
	/// Pubg_share
	/// </summary>
	public static string Pubg_share
	{
		get
		{
			// Returns the text under "Pubg_share".
			return TextConfig.getText("Pubg_share");
		}
	}
	
	/// <summary>
	/// Pubg_tips01
	/// </summary>
	public static string Pubg_tips01
	{
		get
		{
			// "Pubg_tips01" and "Pubg_tips02" keep the leading zero in their keys.
			return TextConfig.getText("Pubg_tips01");
		}
	}
	
	/// <summary>
	/// Pubg_tips02
	/// </summary>
	public static string Pubg_tips02
	{
		get
		{
			// Returns the text under "Pubg_tips02".
			return TextConfig.getText("Pubg_tips02");
		}
	}
	
	/// <summary>
	/// Pubg_win
	/// </summary>
	public static string Pubg_win
	{
		get
		{
			// Returns the text under "Pubg_win".
			return TextConfig.getText("Pubg_win");
		}
	}
	
	/// <summary>
	/// Pubg_yourreward
	/// </summary>
	public static string Pubg_yourreward
	{
		get
		{
			// Returns the text under "Pubg_yourreward".
			return TextConfig.getText("Pubg_yourreward");
		}
	}
	
	/// <summary>
	/// PuzzleGameContinueButton
	/// </summary>
	public static string PuzzleGameContinueButton
	{
		get
		{
			// "PuzzleGameContinueButton" begins the PuzzleGame keys.
			return TextConfig.getText("PuzzleGameContinueButton");
		}
	}
	
	/// <summary>
	/// PuzzleGameDiscretePicture
	/// </summary>
	public static string PuzzleGameDiscretePicture
	{
		get
		{
			// Returns the text under "PuzzleGameDiscretePicture".
			return TextConfig.getText("PuzzleGameDiscretePicture");
		}
	}
	
	/// <summary>
	/// PuzzleGameGrandPrize
	/// </summary>
	public static string PuzzleGameGrandPrize
	{
		get
		{
			// Returns the text under "PuzzleGameGrandPrize".
			return TextConfig.getText("PuzzleGameGrandPrize");
		}
	}
	
	/// <summary>
	/// PuzzleGameHelpTitle
	/// </summary>
	public static string PuzzleGameHelpTitle
	{
		get
		{
			// Returns the text under "PuzzleGameHelpTitle".
			return TextConfig.getText("PuzzleGameHelpTitle");
		}
	}
	
	/// <summary>
	/// PuzzleGameNoCoin
	/// </summary>
	public static string PuzzleGameNoCoin
	{
		get
		{
			// Returns the text under "PuzzleGameNoCoin".
			return TextConfig.getText("PuzzleGameNoCoin");
		}
	}
	
	/// <summary>
	/// PuzzleGameNotEnoughButton
	/// </summary>
	public static string PuzzleGameNotEnoughButton
	{
		get
		{
			// Returns the text under "PuzzleGameNotEnoughButton".
			return TextConfig.getText("PuzzleGameNotEnoughButton");
		}
	}
	
	/// <summary>
	/// PuzzleGameNotEnoughTitle
	/// </summary>
	public static string PuzzleGameNotEnoughTitle
	{
		get
		{
			// Returns the text under "PuzzleGameNotEnoughTitle".
			return TextConfig.getText("PuzzleGameNotEnoughTitle");
		}
	}
	
	/// <summary>
	/// PuzzleGamePrompt
	/// </summary>
	public static string PuzzleGamePrompt
	{
		get
		{
			// Returns the text under "PuzzleGamePrompt".
			return TextConfig.getText("PuzzleGamePrompt");
		}
	}
	
	/// <summary>
	/// PuzzleGameRestart
	/// </summary>
	public static string PuzzleGameRestart
	{
		get
		{
			// Returns the text under "PuzzleGameRestart".
			return TextConfig.getText("PuzzleGameRestart");
		}
	}
	
	/// <summary>
	/// PuzzleGameShare
	/// </summary>
	public static string PuzzleGameShare
	{
		get
		{
			// Returns the text under "PuzzleGameShare".
			return TextConfig.getText("PuzzleGameShare");
		}
	}
	
	/// <summary>
	/// PuzzleGameShareMsgFail
	/// </summary>
	public static string PuzzleGameShareMsgFail
	{
		get
		{
			// The share result keys come as Fail and Success; the getter does not know how a share
			// ended.
			return TextConfig.getText("PuzzleGameShareMsgFail");
		}
	}
	
	/// <summary>
	/// PuzzleGameShareMsgSuccess
	/// </summary>
	public static string PuzzleGameShareMsgSuccess
	{
		get
		{
			// Returns the text under "PuzzleGameShareMsgSuccess".
			return TextConfig.getText("PuzzleGameShareMsgSuccess");
		}
	}
	
	/// <summary>
	/// PuzzleGiftShowTitle
	/// </summary>
	public static string PuzzleGiftShowTitle
	{
		get
		{
			// Returns the text under "PuzzleGiftShowTitle".
			return TextConfig.getText("PuzzleGiftShowTitle");
		}
	}
	
	/// <summary>
	/// Pve_notSubmittedPrompt
	/// </summary>
	public static string Pve_notSubmittedPrompt
	{
		get
		{
			// Returns the text under "Pve_notSubmittedPrompt".
			return TextConfig.getText("Pve_notSubmittedPrompt");
		}
	}
	
	/// <summary>
	/// Quick_play
	/// </summary>
	public static string Quick_play
	{
		get
		{
			// Returns the text under "Quick_play".
			return TextConfig.getText("Quick_play");
		}
	}
	
	/// <summary>
	/// QuitGame
	/// </summary>
	public static string QuitGame
	{
		get
		{
			// Returns the text under "QuitGame".
			return TextConfig.getText("QuitGame");
		}
	}
	
	/// <summary>
	/// QuitTitle
	/// </summary>
	public static string QuitTitle
	{
		get
		{
			// Returns the text under "QuitTitle".
			return TextConfig.getText("QuitTitle");
		}
	}
	
	/// <summary>
	/// Rank_over_desc
	/// </summary>
	public static string Rank_over_desc
	{
		get
		{
			// Returns the text under "Rank_over_desc".
			return TextConfig.getText("Rank_over_desc");
		}
	}
	
	/// <summary>
	/// RateUs_text
	/// </summary>
	public static string RateUs_text
	{
		get
		{
			// Returns the text under "RateUs_text".
			return TextConfig.getText("RateUs_text");
		}
	}
	
	/// <summary>
	/// ReTry
	/// </summary>
	public static string ReTry
	{
		get
		{
			// Returns the text under "ReTry", with its capital T kept in the key.
			return TextConfig.getText("ReTry");
		}
	}
	
	/// <summary>
	/// Receive
	/// </summary>
	public static string Receive
	{
		get
		{
			// "Receive" and "ReceiveAll" are separate keys.
			return TextConfig.getText("Receive");
		}
	}
	
	/// <summary>
	/// ReceiveAll
	/// </summary>
	public static string ReceiveAll
	{
		get
		{
			// Returns the text under "ReceiveAll".
			return TextConfig.getText("ReceiveAll");
		}
	}
	
	/// <summary>
	/// Refresh
	/// </summary>
	public static string Refresh
	{
		get
		{
			// Returns the text under "Refresh".
			return TextConfig.getText("Refresh");
		}
	}
	
	/// <summary>
	/// RemoveAd_effective
	/// </summary>
	public static string RemoveAd_effective
	{
		get
		{
			// "RemoveAd_effective" begins the RemoveAd keys; the getter does not check any
			// ad-removal state.
			return TextConfig.getText("RemoveAd_effective");
		}
	}
	
	/// <summary>
	/// RemoveAd_expired
	/// </summary>
	public static string RemoveAd_expired
	{
		get
		{
			// Returns the text under "RemoveAd_expired".
			return TextConfig.getText("RemoveAd_expired");
		}
	}
	
	/// <summary>
	/// RemoveAd_get
	/// </summary>
	public static string RemoveAd_get
	{
		get
		{
			// Returns the text under "RemoveAd_get".
			return TextConfig.getText("RemoveAd_get");
		}
	}
	
	/// <summary>
	/// RemoveAd_privileges
	/// </summary>
	public static string RemoveAd_privileges
	{
		get
		{
			// "RemoveAd_privileges" is unnumbered; the numbered forms 01 to 04 follow as separate
			// keys.
			return TextConfig.getText("RemoveAd_privileges");
		}
	}
	
	/// <summary>
	/// RemoveAd_privileges01
	/// </summary>
	public static string RemoveAd_privileges01
	{
		get
		{
			// Returns the text under "RemoveAd_privileges01".
			return TextConfig.getText("RemoveAd_privileges01");
		}
	}
	
	/// <summary>
	/// RemoveAd_privileges02
	/// </summary>
	public static string RemoveAd_privileges02
	{
		get
		{
			// Returns the text under "RemoveAd_privileges02".
			return TextConfig.getText("RemoveAd_privileges02");
		}
	}
	
	/// <summary>
	/// RemoveAd_privileges03
	/// </summary>
	public static string RemoveAd_privileges03
	{
		get
		{
			// Returns the text under "RemoveAd_privileges03".
			return TextConfig.getText("RemoveAd_privileges03");
		}
	}
	
	/// <summary>
	/// RemoveAd_privileges04
	/// </summary>
	public static string RemoveAd_privileges04
	{
		get
		{
			// Returns the text under "RemoveAd_privileges04".
			return TextConfig.getText("RemoveAd_privileges04");
		}
	}
	
	/// <summary>
	/// RemoveAd_privilegesDes
	/// </summary>
	public static string RemoveAd_privilegesDes
	{
		get
		{
			// Returns the text under "RemoveAd_privilegesDes".
			return TextConfig.getText("RemoveAd_privilegesDes");
		}
	}
	
	/// <summary>
	/// RemoveAd_privileges_reward
	/// </summary>
	public static string RemoveAd_privileges_reward
	{
		get
		{
			// Returns the text under "RemoveAd_privileges_reward".
			return TextConfig.getText("RemoveAd_privileges_reward");
		}
	}
	
	/// <summary>
	/// RemoveAd_privileges_title
	/// </summary>
	public static string RemoveAd_privileges_title
	{
		get
		{
			// Returns the text under "RemoveAd_privileges_title".
			return TextConfig.getText("RemoveAd_privileges_title");
		}
	}
	
	/// <summary>
	/// RemoveAd_superPrivileges
	/// </summary>
	public static string RemoveAd_superPrivileges
	{
		get
		{
			// Returns the text under "RemoveAd_superPrivileges".
			return TextConfig.getText("RemoveAd_superPrivileges");
		}
	}
	
	/// <summary>
	/// RemoveAd_times
	/// </summary>
	public static string RemoveAd_times
	{
		get
		{
			// Returns the text under "RemoveAd_times"; any count is inserted by the caller.
			return TextConfig.getText("RemoveAd_times");
		}
	}
	
	/// <summary>
	/// Rename_nochange_tips
	/// </summary>
	public static string Rename_nochange_tips
	{
		get
		{
			// Returns the text under "Rename_nochange_tips".
			return TextConfig.getText("Rename_nochange_tips");
		}
	}
	
	/// <summary>
	/// ResetName
	/// </summary>
	public static string ResetName
	{
		get
		{
			// "ResetName" and "ResetName_tip" are separate keys.
			return TextConfig.getText("ResetName");
		}
	}
	
	/// <summary>
	/// ResetName_tip
	/// </summary>
	public static string ResetName_tip
	{
		get
		{
			// Returns the text under "ResetName_tip".
			return TextConfig.getText("ResetName_tip");
		}
	}
	
	/// <summary>
	/// Resident_desc_17
	/// </summary>
	public static string Resident_desc_17
	{
		get
		{
			// The Resident_desc keys with getters are 9, 17 and 18, ordered by text.
			return TextConfig.getText("Resident_desc_17");
		}
	}
	
	/// <summary>
	/// Resident_desc_18
	/// </summary>
	public static string Resident_desc_18
	{
		get
		{
			// Returns the text under "Resident_desc_18".
			return TextConfig.getText("Resident_desc_18");
		}
	}
	
	/// <summary>
	/// Resident_desc_9
	/// </summary>
	public static string Resident_desc_9
	{
		get
		{
			// Returns the text under "Resident_desc_9".
			return TextConfig.getText("Resident_desc_9");
		}
	}
	
	/// <summary>
	/// Save_progress
	/// </summary>
	public static string Save_progress
	{
		get
		{
			// Returns the text under "Save_progress".
			return TextConfig.getText("Save_progress");
		}
	}
	
	/// <summary>
	/// Sdk_charge_AppleTimeout
	/// </summary>
	public static string Sdk_charge_AppleTimeout
	{
		get
		{
			// Returns the text under "Sdk_charge_AppleTimeout"; no timing is done here.
			return TextConfig.getText("Sdk_charge_AppleTimeout");
		}
	}
	
	/// <summary>
	/// SevenDayGift_day
	/// </summary>
	public static string SevenDayGift_day
	{
		get
		{
			// "SevenDayGift_day" begins four SevenDayGift keys.
			return TextConfig.getText("SevenDayGift_day");
		}
	}
	
	/// <summary>
	/// SevenDayGift_get
	/// </summary>
	public static string SevenDayGift_get
	{
		get
		{
			// Returns the text under "SevenDayGift_get".
			return TextConfig.getText("SevenDayGift_get");
		}
	}
	
	/// <summary>
	/// SevenDayGift_tips
	/// </summary>
	public static string SevenDayGift_tips
	{
		get
		{
			// Returns the text under "SevenDayGift_tips".
			return TextConfig.getText("SevenDayGift_tips");
		}
	}
	
	/// <summary>
	/// SevenDayGift_title
	/// </summary>
	public static string SevenDayGift_title
	{
		get
		{
			// Returns the text under "SevenDayGift_title".
			return TextConfig.getText("SevenDayGift_title");
		}
	}
	
	/// <summary>
	/// Shop_popular
	/// </summary>
	public static string Shop_popular
	{
		get
		{
			// Returns the text under "Shop_popular".
			return TextConfig.getText("Shop_popular");
		}
	}
	
	/// <summary>
	/// Shop_value
	/// </summary>
	public static string Shop_value
	{
		get
		{
			// Returns the text under "Shop_value".
			return TextConfig.getText("Shop_value");
		}
	}
	
	/// <summary>
	/// Sign_apple
	/// </summary>
	public static string Sign_apple
	{
		get
		{
			// The Sign_ keys are fixed button labels, separate from the SignError keys earlier.
			return TextConfig.getText("Sign_apple");
		}
	}
	
	/// <summary>
	/// Sign_fb
	/// </summary>
	public static string Sign_fb
	{
		get
		{
			// Returns the text under "Sign_fb".
			return TextConfig.getText("Sign_fb");
		}
	}
	
	/// <summary>
	/// Sign_google
	/// </summary>
	public static string Sign_google
	{
		get
		{
			// Returns the text under "Sign_google".
			return TextConfig.getText("Sign_google");
		}
	}
	
	/// <summary>
	/// Siyecao_double_tip
	/// </summary>
	public static string Siyecao_double_tip
	{
		get
		{
			// Returns the text under "Siyecao_double_tip", with the key used as it stands.
			return TextConfig.getText("Siyecao_double_tip");
		}
	}
	
	/// <summary>
	/// Skin_buy_lackResources
	/// </summary>
	public static string Skin_buy_lackResources
	{
		get
		{
			// Returns the text under "Skin_buy_lackResources".
			return TextConfig.getText("Skin_buy_lackResources");
		}
	}
	
	/// <summary>
	/// Skip
	/// </summary>
	public static string Skip
	{
		get
		{
			// Returns the text under "Skip".
			return TextConfig.getText("Skip");
		}
	}
	
	/// <summary>
	/// Slot_help_title
	/// </summary>
	public static string Slot_help_title
	{
		get
		{
			// Returns the text under "Slot_help_title".
			return TextConfig.getText("Slot_help_title");
		}
	}
	
	/// <summary>
	/// SmallAmountGiftPack_unlockTips
	/// </summary>
	public static string SmallAmountGiftPack_unlockTips
	{
		get
		{
			// Returns the text under "SmallAmountGiftPack_unlockTips".
			return TextConfig.getText("SmallAmountGiftPack_unlockTips");
		}
	}
	
	/// <summary>
	/// Solitaire_rewardTip
	/// </summary>
	public static string Solitaire_rewardTip
	{
		get
		{
			// Returns the text under "Solitaire_rewardTip".
			return TextConfig.getText("Solitaire_rewardTip");
		}
	}
	
	/// <summary>
	/// SpeciallyShop_free
	/// </summary>
	public static string SpeciallyShop_free
	{
		get
		{
			// "SpeciallyShop_free" begins five SpeciallyShop keys; none of them checks stock or
			// limits.
			return TextConfig.getText("SpeciallyShop_free");
		}
	}
	
	/// <summary>
	/// SpeciallyShop_purchaseLimits
	/// </summary>
	public static string SpeciallyShop_purchaseLimits
	{
		get
		{
			// Returns the text under "SpeciallyShop_purchaseLimits".
			return TextConfig.getText("SpeciallyShop_purchaseLimits");
		}
	}
	
	/// <summary>
	/// SpeciallyShop_replenishment
	/// </summary>
	public static string SpeciallyShop_replenishment
	{
		get
		{
			// Returns the text under "SpeciallyShop_replenishment".
			return TextConfig.getText("SpeciallyShop_replenishment");
		}
	}
	
	/// <summary>
	/// SpeciallyShop_sellOut
	/// </summary>
	public static string SpeciallyShop_sellOut
	{
		get
		{
			// Returns the text under "SpeciallyShop_sellOut".
			return TextConfig.getText("SpeciallyShop_sellOut");
		}
	}
	
	/// <summary>
	/// SpeciallyShop_unlimited
	/// </summary>
	public static string SpeciallyShop_unlimited
	{
		get
		{
			// Returns the text under "SpeciallyShop_unlimited".
			return TextConfig.getText("SpeciallyShop_unlimited");
		}
	}
	
	/// <summary>
	/// Star_detail_tips
	/// </summary>
	public static string Star_detail_tips
	{
		get
		{
			// Returns the text under "Star_detail_tips".
			return TextConfig.getText("Star_detail_tips");
		}
	}
	
	/// <summary>
	/// Star_guarantee
	/// </summary>
	public static string Star_guarantee
	{
		get
		{
			// Returns the text under "Star_guarantee".
			return TextConfig.getText("Star_guarantee");
		}
	}
	
	/// <summary>
	/// Streak_clover_tip1
	/// </summary>
	public static string Streak_clover_tip1
	{
		get
		{
			// "Streak_clover_tip1" and "Streak_clover_tip2" are two separate keys.
			return TextConfig.getText("Streak_clover_tip1");
		}
	}
	
	/// <summary>
	/// Streak_clover_tip2
	/// </summary>
	public static string Streak_clover_tip2
	{
		get
		{
			// Returns the text under "Streak_clover_tip2".
			return TextConfig.getText("Streak_clover_tip2");
		}
	}
	
	/// <summary>
	/// Sub_cancel
	/// </summary>
	public static string Sub_cancel
	{
		get
		{
			// The Sub_ keys are fixed labels; this class holds no subscription state and does not
			// pick among them.
			return TextConfig.getText("Sub_cancel");
		}
	}
	
	/// <summary>
	/// Sub_change_status
	/// </summary>
	public static string Sub_change_status
	{
		get
		{
			// Returns the text under "Sub_change_status".
			return TextConfig.getText("Sub_change_status");
		}
	}
	
	/// <summary>
	/// Sub_deffer
	/// </summary>
	public static string Sub_deffer
	{
		get
		{
			// Returns the text under "Sub_deffer", spelled as it stands.
			return TextConfig.getText("Sub_deffer");
		}
	}
	
	/// <summary>
	/// Sub_expire
	/// </summary>
	public static string Sub_expire
	{
		get
		{
			// Returns the text under "Sub_expire", separate from the plain "Expire" key.
			return TextConfig.getText("Sub_expire");
		}
	}
	
	/// <summary>
	/// Sub_grace
	/// </summary>
	public static string Sub_grace
	{
		get
		{
			// Returns the text under "Sub_grace".
			return TextConfig.getText("Sub_grace");
		}
	}
	
	/// <summary>
	/// Sub_hold
	/// </summary>
	public static string Sub_hold
	{
		get
		{
			// Returns the text under "Sub_hold".
			return TextConfig.getText("Sub_hold");
		}
	}
	
	/// <summary>
	/// Sub_pause
	/// </summary>
	public static string Sub_pause
	{
		get
		{
			// Returns the text under "Sub_pause".
			return TextConfig.getText("Sub_pause");
		}
	}
	
	/// <summary>
	/// Sub_recorver
	/// </summary>
	public static string Sub_recorver
	{
		get
		{
			// The key "Sub_recorver" is passed with exactly these letters.
			return TextConfig.getText("Sub_recorver");
		}
	}
	
	/// <summary>
	/// Sub_refund
	/// </summary>
	public static string Sub_refund
	{
		get
		{
			// Returns the text under "Sub_refund".
			return TextConfig.getText("Sub_refund");
		}
	}
	
	/// <summary>
	/// Sub_renew
	/// </summary>
	public static string Sub_renew
	{
		get
		{
			// Returns the text under "Sub_renew".
			return TextConfig.getText("Sub_renew");
		}
	}
	
	/// <summary>
	/// Sub_revoke
	/// </summary>
	public static string Sub_revoke
	{
		get
		{
			// Returns the text under "Sub_revoke".
			return TextConfig.getText("Sub_revoke");
		}
	}
	
	/// <summary>
	/// Sub_transfer
	/// </summary>
	public static string Sub_transfer
	{
		get
		{
			// Returns the text under "Sub_transfer".
			return TextConfig.getText("Sub_transfer");
		}
	}
	
	/// <summary>
	/// SubsectionBundle_extra
	/// </summary>
	public static string SubsectionBundle_extra
	{
		get
		{
			// "SubsectionBundle_extra" and "SubsectionBundle_extra_shop" are separate keys.
			return TextConfig.getText("SubsectionBundle_extra");
		}
	}
	
	/// <summary>
	/// SubsectionBundle_extra_shop
	/// </summary>
	public static string SubsectionBundle_extra_shop
	{
		get
		{
			// Returns the text under "SubsectionBundle_extra_shop".
			return TextConfig.getText("SubsectionBundle_extra_shop");
		}
	}
	
	/// <summary>
	/// SubsectionBundle_free
	/// </summary>
	public static string SubsectionBundle_free
	{
		get
		{
			// Returns the text under "SubsectionBundle_free".
			return TextConfig.getText("SubsectionBundle_free");
		}
	}
	
	/// <summary>
	/// SubsectionBundle_sold
	/// </summary>
	public static string SubsectionBundle_sold
	{
		get
		{
			// Returns the text under "SubsectionBundle_sold".
			return TextConfig.getText("SubsectionBundle_sold");
		}
	}
	
	/// <summary>
	/// SubsectionRank_help_title
	/// </summary>
	public static string SubsectionRank_help_title
	{
		get
		{
			// Returns the text under "SubsectionRank_help_title".
			return TextConfig.getText("SubsectionRank_help_title");
		}
	}
	
	/// <summary>
	/// SubsectionRank_help_word
	/// </summary>
	public static string SubsectionRank_help_word
	{
		get
		{
			// Returns the text under "SubsectionRank_help_word".
			return TextConfig.getText("SubsectionRank_help_word");
		}
	}
	
	/// <summary>
	/// SubsectionRank_score
	/// </summary>
	public static string SubsectionRank_score
	{
		get
		{
			// Returns the text under "SubsectionRank_score"; the score value is supplied
			// elsewhere.
			return TextConfig.getText("SubsectionRank_score");
		}
	}
	
	/// <summary>
	/// Tap_skip
	/// </summary>
	public static string Tap_skip
	{
		get
		{
			// Returns the text under "Tap_skip".
			return TextConfig.getText("Tap_skip");
		}
	}
	
	/// <summary>
	/// TaskInMapReward
	/// </summary>
	public static string TaskInMapReward
	{
		get
		{
			// "TaskInMapReward" and "TaskInMapTitle" are read separately.
			return TextConfig.getText("TaskInMapReward");
		}
	}
	
	/// <summary>
	/// TaskInMapTitle
	/// </summary>
	public static string TaskInMapTitle
	{
		get
		{
			// Returns the text under "TaskInMapTitle".
			return TextConfig.getText("TaskInMapTitle");
		}
	}
	
	/// <summary>
	/// Task_tips_1
	/// </summary>
	public static string Task_tips_1
	{
		get
		{
			// "Task_tips_1" and "Task_tips_2" are separate literal keys.
			return TextConfig.getText("Task_tips_1");
		}
	}
	
	/// <summary>
	/// Task_tips_2
	/// </summary>
	public static string Task_tips_2
	{
		get
		{
			// Returns the text under "Task_tips_2".
			return TextConfig.getText("Task_tips_2");
		}
	}
	
	/// <summary>
	/// Teamtreasure_help_desc
	/// </summary>
	public static string Teamtreasure_help_desc
	{
		get
		{
			// "Teamtreasure_help_desc" begins five Teamtreasure keys.
			return TextConfig.getText("Teamtreasure_help_desc");
		}
	}
	
	/// <summary>
	/// Teamtreasure_help_title
	/// </summary>
	public static string Teamtreasure_help_title
	{
		get
		{
			// Returns the text under "Teamtreasure_help_title".
			return TextConfig.getText("Teamtreasure_help_title");
		}
	}
	
	/// <summary>
	/// Teamtreasure_tips_collect
	/// </summary>
	public static string Teamtreasure_tips_collect
	{
		get
		{
			// Returns the text under "Teamtreasure_tips_collect".
			return TextConfig.getText("Teamtreasure_tips_collect");
		}
	}
	
	/// <summary>
	/// Teamtreasure_tips_leave
	/// </summary>
	public static string Teamtreasure_tips_leave
	{
		get
		{
			// Returns the text under "Teamtreasure_tips_leave".
			return TextConfig.getText("Teamtreasure_tips_leave");
		}
	}
	
	/// <summary>
	/// Teamtreasure_tips_remove
	/// </summary>
	public static string Teamtreasure_tips_remove
	{
		get
		{
			// Returns the text under "Teamtreasure_tips_remove".
			return TextConfig.getText("Teamtreasure_tips_remove");
		}
	}
	
	/// <summary>
	/// TermsOfService
	/// </summary>
	public static string TermsOfService
	{
		get
		{
			// Returns the text under "TermsOfService"; only the label comes from here.
			return TextConfig.getText("TermsOfService");
		}
	}
	
	/// <summary>
	/// Text_awesome
	/// </summary>
	public static string Text_awesome
	{
		get
		{
			// "Text_awesome" begins the Text_ keys, a set of common labels each read on its own.
			return TextConfig.getText("Text_awesome");
		}
	}
	
	/// <summary>
	/// Text_back
	/// </summary>
	public static string Text_back
	{
		get
		{
			// Returns the text under "Text_back", separate from "Text_return" below.
			return TextConfig.getText("Text_back");
		}
	}
	
	/// <summary>
	/// Text_claim
	/// </summary>
	public static string Text_claim
	{
		get
		{
			// Returns the text under "Text_claim".
			return TextConfig.getText("Text_claim");
		}
	}
	
	/// <summary>
	/// Text_experience
	/// </summary>
	public static string Text_experience
	{
		get
		{
			// Returns the text under "Text_experience".
			return TextConfig.getText("Text_experience");
		}
	}
	
	/// <summary>
	/// Text_finished
	/// </summary>
	public static string Text_finished
	{
		get
		{
			// Returns the text under "Text_finished".
			return TextConfig.getText("Text_finished");
		}
	}
	
	/// <summary>
	/// Text_front
	/// </summary>
	public static string Text_front
	{
		get
		{
			// Returns the text under "Text_front".
			return TextConfig.getText("Text_front");
		}
	}
	
	/// <summary>
	/// Text_go
	/// </summary>
	public static string Text_go
	{
		get
		{
			// Returns the text under "Text_go", separate from the plain "Go" key.
			return TextConfig.getText("Text_go");
		}
	}
	
	/// <summary>
	/// Text_insufficient
	/// </summary>
	public static string Text_insufficient
	{
		get
		{
			// Returns the text under "Text_insufficient".
			return TextConfig.getText("Text_insufficient");
		}
	}
	
	/// <summary>
	/// Text_name
	/// </summary>
	public static string Text_name
	{
		get
		{
			// Returns the text under "Text_name".
			return TextConfig.getText("Text_name");
		}
	}
	
	/// <summary>
	/// Text_over
	/// </summary>
	public static string Text_over
	{
		get
		{
			// Returns the text under "Text_over".
			return TextConfig.getText("Text_over");
		}
	}
	
	/// <summary>
	/// Text_preview
	/// </summary>
	public static string Text_preview
	{
		get
		{
			// Returns the text under "Text_preview".
			return TextConfig.getText("Text_preview");
		}
	}
	
	/// <summary>
	/// Text_profile
	/// </summary>
	public static string Text_profile
	{
		get
		{
			// Returns the text under "Text_profile".
			return TextConfig.getText("Text_profile");
		}
	}
	
	/// <summary>
	/// Text_rare
	/// </summary>
	public static string Text_rare
	{
		get
		{
			// Returns the text under "Text_rare".
			return TextConfig.getText("Text_rare");
		}
	}
	
	/// <summary>
	/// Text_reset
	/// </summary>
	public static string Text_reset
	{
		get
		{
			// Returns the text under "Text_reset".
			return TextConfig.getText("Text_reset");
		}
	}
	
	/// <summary>
	/// Text_return
	/// </summary>
	public static string Text_return
	{
		get
		{
			// Returns the text under "Text_return".
			return TextConfig.getText("Text_return");
		}
	}
	
	/// <summary>
	/// Text_save
	/// </summary>
	public static string Text_save
	{
		get
		{
			// Returns the text under "Text_save".
			return TextConfig.getText("Text_save");
		}
	}
	
	/// <summary>
	/// Text_send
	/// </summary>
	public static string Text_send
	{
		get
		{
			// "Text_send" and "Text_send_suc" are separate keys; the getter does not send
			// anything.
			return TextConfig.getText("Text_send");
		}
	}
	
	/// <summary>
	/// Text_send_suc
	/// </summary>
	public static string Text_send_suc
	{
		get
		{
			// Returns the text under "Text_send_suc".
			return TextConfig.getText("Text_send_suc");
		}
	}
	
	/// <summary>
	/// Text_start
	/// </summary>
	public static string Text_start
	{
		get
		{
			// Returns the text under "Text_start".
			return TextConfig.getText("Text_start");
		}
	}
	
	/// <summary>
	/// Text_toGM
	/// </summary>
	public static string Text_toGM
	{
		get
		{
			// Returns the text under "Text_toGM".
			return TextConfig.getText("Text_toGM");
		}
	}
	
	/// <summary>
	/// Text_transformation
	/// </summary>
	public static string Text_transformation
	{
		get
		{
			// Returns the text under "Text_transformation".
			return TextConfig.getText("Text_transformation");
		}
	}
	
	/// <summary>
	/// Text_unlock
	/// </summary>
	public static string Text_unlock
	{
		get
		{
			// Returns the text under "Text_unlock".
			return TextConfig.getText("Text_unlock");
		}
	}
	
	/// <summary>
	/// Text_unlockSoon
	/// </summary>
	public static string Text_unlockSoon
	{
		get
		{
			// Returns the text under "Text_unlockSoon".
			return TextConfig.getText("Text_unlockSoon");
		}
	}
	
	/// <summary>
	/// ThreeClear_ad
	/// </summary>
	public static string ThreeClear_ad
	{
		get
		{
			// "ThreeClear_ad" begins the ThreeClear keys; none of these getters reads game state.
			return TextConfig.getText("ThreeClear_ad");
		}
	}
	
	/// <summary>
	/// ThreeClear_continue
	/// </summary>
	public static string ThreeClear_continue
	{
		get
		{
			// Returns the text under "ThreeClear_continue".
			return TextConfig.getText("ThreeClear_continue");
		}
	}
	
	/// <summary>
	/// ThreeClear_cue
	/// </summary>
	public static string ThreeClear_cue
	{
		get
		{
			// Returns the text under "ThreeClear_cue".
			return TextConfig.getText("ThreeClear_cue");
		}
	}
	
	/// <summary>
	/// ThreeClear_currentLevel
	/// </summary>
	public static string ThreeClear_currentLevel
	{
		get
		{
			// "ThreeClear_currentLevel" and "ThreeClear_currentLevel01" are separate keys.
			return TextConfig.getText("ThreeClear_currentLevel");
		}
	}
	
	/// <summary>
	/// ThreeClear_currentLevel01
	/// </summary>
	public static string ThreeClear_currentLevel01
	{
		get
		{
			// Returns the text under "ThreeClear_currentLevel01".
			return TextConfig.getText("ThreeClear_currentLevel01");
		}
	}
	
	/// <summary>
	/// ThreeClear_exit
	/// </summary>
	public static string ThreeClear_exit
	{
		get
		{
			// Returns the text under "ThreeClear_exit".
			return TextConfig.getText("ThreeClear_exit");
		}
	}
	
	/// <summary>
	/// ThreeClear_gift
	/// </summary>
	public static string ThreeClear_gift
	{
		get
		{
			// Returns the text under "ThreeClear_gift".
			return TextConfig.getText("ThreeClear_gift");
		}
	}
	
	/// <summary>
	/// ThreeClear_level
	/// </summary>
	public static string ThreeClear_level
	{
		get
		{
			// Returns the text under "ThreeClear_level".
			return TextConfig.getText("ThreeClear_level");
		}
	}
	
	/// <summary>
	/// ThreeClear_lifetips01
	/// </summary>
	public static string ThreeClear_lifetips01
	{
		get
		{
			// The ThreeClear_lifetips keys are numbered 01 and 02.
			return TextConfig.getText("ThreeClear_lifetips01");
		}
	}
	
	/// <summary>
	/// ThreeClear_lifetips02
	/// </summary>
	public static string ThreeClear_lifetips02
	{
		get
		{
			// Returns the text under "ThreeClear_lifetips02".
			return TextConfig.getText("ThreeClear_lifetips02");
		}
	}
	
	/// <summary>
	/// ThreeClear_lostprogress
	/// </summary>
	public static string ThreeClear_lostprogress
	{
		get
		{
			// Returns the text under "ThreeClear_lostprogress".
			return TextConfig.getText("ThreeClear_lostprogress");
		}
	}
	
	/// <summary>
	/// ThreeClear_point
	/// </summary>
	public static string ThreeClear_point
	{
		get
		{
			// Returns the text under "ThreeClear_point".
			return TextConfig.getText("ThreeClear_point");
		}
	}
	
	/// <summary>
	/// ThreeClear_positiontips
	/// </summary>
	public static string ThreeClear_positiontips
	{
		get
		{
			// Returns the text under "ThreeClear_positiontips".
			return TextConfig.getText("ThreeClear_positiontips");
		}
	}
	
	/// <summary>
	/// ThreeClear_remaining
	/// </summary>
	public static string ThreeClear_remaining
	{
		get
		{
			// Returns the text under "ThreeClear_remaining".
			return TextConfig.getText("ThreeClear_remaining");
		}
	}
	
	/// <summary>
	/// ThreeClear_restart
	/// </summary>
	public static string ThreeClear_restart
	{
		get
		{
			// Returns the text under "ThreeClear_restart".
			return TextConfig.getText("ThreeClear_restart");
		}
	}
	
	/// <summary>
	/// ThreeClear_resurrection
	/// </summary>
	public static string ThreeClear_resurrection
	{
		get
		{
			// Returns the text under "ThreeClear_resurrection".
			return TextConfig.getText("ThreeClear_resurrection");
		}
	}
	
	/// <summary>
	/// ThreeClear_resurrectionDes
	/// </summary>
	public static string ThreeClear_resurrectionDes
	{
		get
		{
			// Returns the text under "ThreeClear_resurrectionDes".
			return TextConfig.getText("ThreeClear_resurrectionDes");
		}
	}
	
	/// <summary>
	/// ThreeClear_save
	/// </summary>
	public static string ThreeClear_save
	{
		get
		{
			// Returns the text under "ThreeClear_save".
			return TextConfig.getText("ThreeClear_save");
		}
	}
	
	/// <summary>
	/// ThreeClear_shuffle
	/// </summary>
	public static string ThreeClear_shuffle
	{
		get
		{
			// Returns the text under "ThreeClear_shuffle".
			return TextConfig.getText("ThreeClear_shuffle");
		}
	}
	
	/// <summary>
	/// ThreeClear_soldout
	/// </summary>
	public static string ThreeClear_soldout
	{
		get
		{
			// Returns the text under "ThreeClear_soldout".
			return TextConfig.getText("ThreeClear_soldout");
		}
	}
	
	/// <summary>
	/// ThreeClear_start
	/// </summary>
	public static string ThreeClear_start
	{
		get
		{
			// Returns the text under "ThreeClear_start".
			return TextConfig.getText("ThreeClear_start");
		}
	}
	
	/// <summary>
	/// ThreeClear_tips01
	/// </summary>
	public static string ThreeClear_tips01
	{
		get
		{
			// The ThreeClear_tips keys with getters are 01 and 04.
			return TextConfig.getText("ThreeClear_tips01");
		}
	}
	
	/// <summary>
	/// ThreeClear_tips04
	/// </summary>
	public static string ThreeClear_tips04
	{
		get
		{
			// Returns the text under "ThreeClear_tips04".
			return TextConfig.getText("ThreeClear_tips04");
		}
	}
	
	/// <summary>
	/// ThreeClear_undo
	/// </summary>
	public static string ThreeClear_undo
	{
		get
		{
			// Returns the text under "ThreeClear_undo".
			return TextConfig.getText("ThreeClear_undo");
		}
	}
	
	/// <summary>
	/// ThreeClear_watchad
	/// </summary>
	public static string ThreeClear_watchad
	{
		get
		{
			// Returns the text under "ThreeClear_watchad".
			return TextConfig.getText("ThreeClear_watchad");
		}
	}
	
	/// <summary>
	/// ThreeDayDesc_1
	/// </summary>
	public static string ThreeDayDesc_1
	{
		get
		{
			// "ThreeDayDesc_1" and "ThreeDayDesc_2" are separate keys next to "ThreeDayTitle".
			return TextConfig.getText("ThreeDayDesc_1");
		}
	}
	
	/// <summary>
	/// ThreeDayDesc_2
	/// </summary>
	public static string ThreeDayDesc_2
	{
		get
		{
			// Returns the text under "ThreeDayDesc_2".
			return TextConfig.getText("ThreeDayDesc_2");
		}
	}
	
	/// <summary>
	/// ThreeDayTitle
	/// </summary>
	public static string ThreeDayTitle
	{
		get
		{
			// Returns the text under "ThreeDayTitle".
			return TextConfig.getText("ThreeDayTitle");
		}
	}
	
	/// <summary>
	/// Time_limited_building_item
	/// </summary>
	public static string Time_limited_building_item
	{
		get
		{
			// Returns the text under "Time_limited_building_item".
			return TextConfig.getText("Time_limited_building_item");
		}
	}
	
	/// <summary>
	/// To_get_card
	/// </summary>
	public static string To_get_card
	{
		get
		{
			// The To_get keys cover card, frame and portrait, each with its own entry.
			return TextConfig.getText("To_get_card");
		}
	}
	
	/// <summary>
	/// To_get_frame
	/// </summary>
	public static string To_get_frame
	{
		get
		{
			// Returns the text under "To_get_frame".
			return TextConfig.getText("To_get_frame");
		}
	}
	
	/// <summary>
	/// To_get_portrait
	/// </summary>
	public static string To_get_portrait
	{
		get
		{
			// Returns the text under "To_get_portrait".
			return TextConfig.getText("To_get_portrait");
		}
	}
	
	/// <summary>
	/// Tower_buybp
	/// </summary>
	public static string Tower_buybp
	{
		get
		{
			// Returns the text under "Tower_buybp".
			return TextConfig.getText("Tower_buybp");
		}
	}
	
	/// <summary>
	/// TreasureChest_chance
	/// </summary>
	public static string TreasureChest_chance
	{
		get
		{
			// "TreasureChest_chance" begins four TreasureChest keys.
			return TextConfig.getText("TreasureChest_chance");
		}
	}
	
	/// <summary>
	/// TreasureChest_exchange
	/// </summary>
	public static string TreasureChest_exchange
	{
		get
		{
			// Returns the text under "TreasureChest_exchange".
			return TextConfig.getText("TreasureChest_exchange");
		}
	}
	
	/// <summary>
	/// TreasureChest_expire
	/// </summary>
	public static string TreasureChest_expire
	{
		get
		{
			// Returns the text under "TreasureChest_expire".
			return TextConfig.getText("TreasureChest_expire");
		}
	}
	
	/// <summary>
	/// TreasureChest_key
	/// </summary>
	public static string TreasureChest_key
	{
		get
		{
			// Returns the text under "TreasureChest_key".
			return TextConfig.getText("TreasureChest_key");
		}
	}
	
	/// <summary>
	/// TreasureHunt_helpTitle
	/// </summary>
	public static string TreasureHunt_helpTitle
	{
		get
		{
			// Returns the text under "TreasureHunt_helpTitle".
			return TextConfig.getText("TreasureHunt_helpTitle");
		}
	}
	
	/// <summary>
	/// Treasure_adventure_desc_4
	/// </summary>
	public static string Treasure_adventure_desc_4
	{
		get
		{
			// Returns the text under "Treasure_adventure_desc_4".
			return TextConfig.getText("Treasure_adventure_desc_4");
		}
	}
	
	/// <summary>
	/// Treasure_buff_buy_desc
	/// </summary>
	public static string Treasure_buff_buy_desc
	{
		get
		{
			// Returns the text under "Treasure_buff_buy_desc".
			return TextConfig.getText("Treasure_buff_buy_desc");
		}
	}
	
	/// <summary>
	/// Treasure_reward
	/// </summary>
	public static string Treasure_reward
	{
		get
		{
			// Returns the text under "Treasure_reward".
			return TextConfig.getText("Treasure_reward");
		}
	}
	
	/// <summary>
	/// Treasure_start_confirm
	/// </summary>
	public static string Treasure_start_confirm
	{
		get
		{
			// Returns the text under "Treasure_start_confirm".
			return TextConfig.getText("Treasure_start_confirm");
		}
	}
	
	/// <summary>
	/// Treasure_title
	/// </summary>
	public static string Treasure_title
	{
		get
		{
			// Returns the text under "Treasure_title".
			return TextConfig.getText("Treasure_title");
		}
	}
	
	/// <summary>
	/// Treehouse_tips
	/// </summary>
	public static string Treehouse_tips
	{
		get
		{
			// Returns the text under "Treehouse_tips".
			return TextConfig.getText("Treehouse_tips");
		}
	}
	
	/// <summary>
	/// Trophy
	/// </summary>
	public static string Trophy
	{
		get
		{
			// Returns the text under "Trophy".
			return TextConfig.getText("Trophy");
		}
	}
	
	/// <summary>
	/// UnLockRoomTips
	/// </summary>
	public static string UnLockRoomTips
	{
		get
		{
			// Returns the text under "UnLockRoomTips".
			return TextConfig.getText("UnLockRoomTips");
		}
	}
	
	/// <summary>
	/// Unlock_roleskin_tips2
	/// </summary>
	public static string Unlock_roleskin_tips2
	{
		get
		{
			// The Unlock_roleskin_tips keys with getters are 2 and 4.
			return TextConfig.getText("Unlock_roleskin_tips2");
		}
	}
	
	/// <summary>
	/// Unlock_roleskin_tips4
	/// </summary>
	public static string Unlock_roleskin_tips4
	{
		get
		{
			// Returns the text under "Unlock_roleskin_tips4".
			return TextConfig.getText("Unlock_roleskin_tips4");
		}
	}
	
	/// <summary>
	/// Unlockdescription
	/// </summary>
	public static string Unlockdescription
	{
		get
		{
			// Returns the text under "Unlockdescription".
			return TextConfig.getText("Unlockdescription");
		}
	}
	
	/// <summary>
	/// Unlocktheitem
	/// </summary>
	public static string Unlocktheitem
	{
		get
		{
			// Returns the text under "Unlocktheitem".
			return TextConfig.getText("Unlocktheitem");
		}
	}
	
	/// <summary>
	/// UpdateAppExit
	/// </summary>
	public static string UpdateAppExit
	{
		get
		{
			// Returns the text under "UpdateAppExit"; no exit is triggered by this getter.
			return TextConfig.getText("UpdateAppExit");
		}
	}
	
	/// <summary>
	/// UrgeUpdate
	/// </summary>
	public static string UrgeUpdate
	{
		get
		{
			// "UrgeUpdate" and "UrgeUpdateSuccess" are separate keys.
			return TextConfig.getText("UrgeUpdate");
		}
	}
	
	/// <summary>
	/// UrgeUpdateSuccess
	/// </summary>
	public static string UrgeUpdateSuccess
	{
		get
		{
			// Returns the text under "UrgeUpdateSuccess".
			return TextConfig.getText("UrgeUpdateSuccess");
		}
	}
	
	/// <summary>
	/// Use_it
	/// </summary>
	public static string Use_it
	{
		get
		{
			// Returns the text under "Use_it".
			return TextConfig.getText("Use_it");
		}
	}
	
	/// <summary>
	/// VerifyAgain
	/// </summary>
	public static string VerifyAgain
	{
		get
		{
			// Returns the text under "VerifyAgain".
			return TextConfig.getText("VerifyAgain");
		}
	}
	
	/// <summary>
	/// Videogame_common_desc1
	/// </summary>
	public static string Videogame_common_desc1
	{
		get
		{
			// The Videogame_common_desc keys with getters are 1 to 4 and 7.
			return TextConfig.getText("Videogame_common_desc1");
		}
	}
	
	/// <summary>
	/// Videogame_common_desc2
	/// </summary>
	public static string Videogame_common_desc2
	{
		get
		{
			// Returns the text under "Videogame_common_desc2".
			return TextConfig.getText("Videogame_common_desc2");
		}
	}
	
	/// <summary>
	/// Videogame_common_desc3
	/// </summary>
	public static string Videogame_common_desc3
	{
		get
		{
			// Returns the text under "Videogame_common_desc3".
			return TextConfig.getText("Videogame_common_desc3");
		}
	}
	
	/// <summary>
	/// Videogame_common_desc4
	/// </summary>
	public static string Videogame_common_desc4
	{
		get
		{
			// Returns the text under "Videogame_common_desc4".
			return TextConfig.getText("Videogame_common_desc4");
		}
	}
	
	/// <summary>
	/// Videogame_common_desc7
	/// </summary>
	public static string Videogame_common_desc7
	{
		get
		{
			// Returns the text under "Videogame_common_desc7".
			return TextConfig.getText("Videogame_common_desc7");
		}
	}
	
	/// <summary>
	/// WardrobeBtnBulkbuy
	/// </summary>
	public static string WardrobeBtnBulkbuy
	{
		get
		{
			// "WardrobeBtnBulkbuy" begins the WardrobeBtn keys, each a separate button label.
			return TextConfig.getText("WardrobeBtnBulkbuy");
		}
	}
	
	/// <summary>
	/// WardrobeBtnCancel
	/// </summary>
	public static string WardrobeBtnCancel
	{
		get
		{
			// Returns the text under "WardrobeBtnCancel", separate from the plain "Cancel" key.
			return TextConfig.getText("WardrobeBtnCancel");
		}
	}
	
	/// <summary>
	/// WardrobeBtnConfirm
	/// </summary>
	public static string WardrobeBtnConfirm
	{
		get
		{
			// Returns the text under "WardrobeBtnConfirm".
			return TextConfig.getText("WardrobeBtnConfirm");
		}
	}
	
	/// <summary>
	/// WardrobeBtnSave
	/// </summary>
	public static string WardrobeBtnSave
	{
		get
		{
			// Returns the text under "WardrobeBtnSave".
			return TextConfig.getText("WardrobeBtnSave");
		}
	}
	
	/// <summary>
	/// WardrobeRemind
	/// </summary>
	public static string WardrobeRemind
	{
		get
		{
			// Returns the text under "WardrobeRemind".
			return TextConfig.getText("WardrobeRemind");
		}
	}
	
	/// <summary>
	/// WardrobeTipsAcquire
	/// </summary>
	public static string WardrobeTipsAcquire
	{
		get
		{
			// The WardrobeTips keys cover acquire, expends and title.
			return TextConfig.getText("WardrobeTipsAcquire");
		}
	}
	
	/// <summary>
	/// WardrobeTipsExpends
	/// </summary>
	public static string WardrobeTipsExpends
	{
		get
		{
			// Returns the text under "WardrobeTipsExpends".
			return TextConfig.getText("WardrobeTipsExpends");
		}
	}
	
	/// <summary>
	/// WardrobeTipsTitle
	/// </summary>
	public static string WardrobeTipsTitle
	{
		get
		{
			// Returns the text under "WardrobeTipsTitle".
			return TextConfig.getText("WardrobeTipsTitle");
		}
	}
	
	/// <summary>
	/// WardrobeWheel5_desc
	/// </summary>
	public static string WardrobeWheel5_desc
	{
		get
		{
			// The WardrobeWheel5 keys come as desc, tip and title; the 5 is part of each literal.
			return TextConfig.getText("WardrobeWheel5_desc");
		}
	}
	
	/// <summary>
	/// WardrobeWheel5_tip
	/// </summary>
	public static string WardrobeWheel5_tip
	{
		get
		{
			// Returns the text under "WardrobeWheel5_tip".
			return TextConfig.getText("WardrobeWheel5_tip");
		}
	}
	
	/// <summary>
	/// WardrobeWheel5_title
	/// </summary>
	public static string WardrobeWheel5_title
	{
		get
		{
			// Returns the text under "WardrobeWheel5_title".
			return TextConfig.getText("WardrobeWheel5_title");
		}
	}
	
	/// <summary>
	/// WardrobeWheelTimes
	/// </summary>
	public static string WardrobeWheelTimes
	{
		get
		{
			// Returns the text under "WardrobeWheelTimes"; any count is filled in by the caller.
			return TextConfig.getText("WardrobeWheelTimes");
		}
	}
	
	/// <summary>
	/// WardrobeWheel_bigReward
	/// </summary>
	public static string WardrobeWheel_bigReward
	{
		get
		{
			// Returns the text under "WardrobeWheel_bigReward".
			return TextConfig.getText("WardrobeWheel_bigReward");
		}
	}
	
	/// <summary>
	/// Wardrobe_buyNotEnough_tips
	/// </summary>
	public static string Wardrobe_buyNotEnough_tips
	{
		get
		{
			// "Wardrobe_buyNotEnough_tips" begins the Wardrobe_ keys; none of them checks
			// resources.
			return TextConfig.getText("Wardrobe_buyNotEnough_tips");
		}
	}
	
	/// <summary>
	/// Wardrobe_buyShow_getByActivity
	/// </summary>
	public static string Wardrobe_buyShow_getByActivity
	{
		get
		{
			// Returns the text under "Wardrobe_buyShow_getByActivity".
			return TextConfig.getText("Wardrobe_buyShow_getByActivity");
		}
	}
	
	/// <summary>
	/// Wardrobe_buyShow_getByBlindBox
	/// </summary>
	public static string Wardrobe_buyShow_getByBlindBox
	{
		get
		{
			// Returns the text under "Wardrobe_buyShow_getByBlindBox".
			return TextConfig.getText("Wardrobe_buyShow_getByBlindBox");
		}
	}
	
	/// <summary>
	/// Wardrobe_end_cost_grid
	/// </summary>
	public static string Wardrobe_end_cost_grid
	{
		get
		{
			// Returns the text under "Wardrobe_end_cost_grid".
			return TextConfig.getText("Wardrobe_end_cost_grid");
		}
	}
	
	/// <summary>
	/// Wardrobe_end_notBuyTips
	/// </summary>
	public static string Wardrobe_end_notBuyTips
	{
		get
		{
			// Returns the text under "Wardrobe_end_notBuyTips".
			return TextConfig.getText("Wardrobe_end_notBuyTips");
		}
	}
	
	/// <summary>
	/// Wardrobe_end_prosperity_grid
	/// </summary>
	public static string Wardrobe_end_prosperity_grid
	{
		get
		{
			// Returns the text under "Wardrobe_end_prosperity_grid".
			return TextConfig.getText("Wardrobe_end_prosperity_grid");
		}
	}
	
	/// <summary>
	/// Wardrobe_end_save_title
	/// </summary>
	public static string Wardrobe_end_save_title
	{
		get
		{
			// Returns the text under "Wardrobe_end_save_title".
			return TextConfig.getText("Wardrobe_end_save_title");
		}
	}
	
	/// <summary>
	/// Wardrobe_end_title
	/// </summary>
	public static string Wardrobe_end_title
	{
		get
		{
			// Returns the text under "Wardrobe_end_title".
			return TextConfig.getText("Wardrobe_end_title");
		}
	}
	
	/// <summary>
	/// Wardrobe_slotMultipleMustRare
	/// </summary>
	public static string Wardrobe_slotMultipleMustRare
	{
		get
		{
			// Returns the text under "Wardrobe_slotMultipleMustRare".
			return TextConfig.getText("Wardrobe_slotMultipleMustRare");
		}
	}
	
	/// <summary>
	/// Wardrobe_slotNotifySuperReward
	/// </summary>
	public static string Wardrobe_slotNotifySuperReward
	{
		get
		{
			// Returns the text under "Wardrobe_slotNotifySuperReward".
			return TextConfig.getText("Wardrobe_slotNotifySuperReward");
		}
	}
	
	/// <summary>
	/// Wardrobe_suit
	/// </summary>
	public static string Wardrobe_suit
	{
		get
		{
			// Returns the text under "Wardrobe_suit".
			return TextConfig.getText("Wardrobe_suit");
		}
	}
	
	/// <summary>
	/// Wardrobe_theme_countDown
	/// </summary>
	public static string Wardrobe_theme_countDown
	{
		get
		{
			// Returns the text under "Wardrobe_theme_countDown"; the countdown value is supplied
			// elsewhere.
			return TextConfig.getText("Wardrobe_theme_countDown");
		}
	}
	
	/// <summary>
	/// Wardrobe_theme_title
	/// </summary>
	public static string Wardrobe_theme_title
	{
		get
		{
			// Returns the text under "Wardrobe_theme_title".
			return TextConfig.getText("Wardrobe_theme_title");
		}
	}
	
	/// <summary>
	/// Wardrobe_unlock
	/// </summary>
	public static string Wardrobe_unlock
	{
		get
		{
			// Returns the text under "Wardrobe_unlock".
			return TextConfig.getText("Wardrobe_unlock");
		}
	}
	
	/// <summary>
	/// Watch_ad_ui_desc
	/// </summary>
	public static string Watch_ad_ui_desc
	{
		get
		{
			// "Watch_ad_ui_desc" and "Watch_ad_ui_title" are body and heading keys read
			// separately.
			return TextConfig.getText("Watch_ad_ui_desc");
		}
	}
	
	/// <summary>
	/// Watch_ad_ui_title
	/// </summary>
	public static string Watch_ad_ui_title
	{
		get
		{
			// Returns the text under "Watch_ad_ui_title".
			return TextConfig.getText("Watch_ad_ui_title");
		}
	}
	
	/// <summary>
	/// Watersort_recharge
	/// </summary>
	public static string Watersort_recharge
	{
		get
		{
			// Returns the text under "Watersort_recharge".
			return TextConfig.getText("Watersort_recharge");
		}
	}
	
	/// <summary>
	/// WelcomeBack_Addressee
	/// </summary>
	public static string WelcomeBack_Addressee
	{
		get
		{
			// "WelcomeBack_Addressee" begins the WelcomeBack keys; any names shown are inserted by
			// the caller, not here.
			return TextConfig.getText("WelcomeBack_Addressee");
		}
	}
	
	/// <summary>
	/// WelcomeBack_Addresser
	/// </summary>
	public static string WelcomeBack_Addresser
	{
		get
		{
			// Returns the text under "WelcomeBack_Addresser".
			return TextConfig.getText("WelcomeBack_Addresser");
		}
	}
	
	/// <summary>
	/// WelcomeBack_Message
	/// </summary>
	public static string WelcomeBack_Message
	{
		get
		{
			// Returns the text under "WelcomeBack_Message".
			return TextConfig.getText("WelcomeBack_Message");
		}
	}
	
	/// <summary>
	/// WelcomeBack_Receive
	/// </summary>
	public static string WelcomeBack_Receive
	{
		get
		{
			// Returns the text under "WelcomeBack_Receive".
			return TextConfig.getText("WelcomeBack_Receive");
		}
	}
	
	/// <summary>
	/// WelcomeBack_extra_left
	/// </summary>
	public static string WelcomeBack_extra_left
	{
		get
		{
			// "WelcomeBack_extra_left" and "WelcomeBack_extra_right" are two independent keys.
			return TextConfig.getText("WelcomeBack_extra_left");
		}
	}
	
	/// <summary>
	/// WelcomeBack_extra_right
	/// </summary>
	public static string WelcomeBack_extra_right
	{
		get
		{
			// Returns the text under "WelcomeBack_extra_right".
			return TextConfig.getText("WelcomeBack_extra_right");
		}
	}
	
	/// <summary>
	/// WelcomeBack_only_buy_one
	/// </summary>
	public static string WelcomeBack_only_buy_one
	{
		get
		{
			// Returns the text under "WelcomeBack_only_buy_one"; the getter enforces no purchase
			// limit.
			return TextConfig.getText("WelcomeBack_only_buy_one");
		}
	}
	
	/// <summary>
	/// Whatsnew_newest
	/// </summary>
	public static string Whatsnew_newest
	{
		get
		{
			// "Whatsnew_newest" begins three Whatsnew keys.
			return TextConfig.getText("Whatsnew_newest");
		}
	}
	
	/// <summary>
	/// Whatsnew_title
	/// </summary>
	public static string Whatsnew_title
	{
		get
		{
			// Returns the text under "Whatsnew_title".
			return TextConfig.getText("Whatsnew_title");
		}
	}
	
	/// <summary>
	/// Whatsnew_update
	/// </summary>
	public static string Whatsnew_update
	{
		get
		{
			// Returns the text under "Whatsnew_update".
			return TextConfig.getText("Whatsnew_update");
		}
	}
	
	/// <summary>
	/// WinningStreakName1
	/// </summary>
	public static string WinningStreakName1
	{
		get
		{
			// "WinningStreakName1" and "WinningStreakName2" are separate literal keys, unrelated
			// in code to "EmigratedCompetition_winningStreak".
			return TextConfig.getText("WinningStreakName1");
		}
	}
	
	/// <summary>
	/// WinningStreakName2
	/// </summary>
	public static string WinningStreakName2
	{
		get
		{
			// Returns the text under "WinningStreakName2".
			return TextConfig.getText("WinningStreakName2");
		}
	}
	
	/// <summary>
	/// You_Got
	/// </summary>
	public static string You_Got
	{
		get
		{
			// Last getter of the class; like all the others it passes its name as the key to
			// TextConfig.getText and returns that string unchanged on every read.
			return TextConfig.getText("You_Got");
		}
	}
}
