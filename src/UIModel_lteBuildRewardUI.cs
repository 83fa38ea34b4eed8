/*
 * Binds the building reward screen's UI to 59 typed fields. init takes the exports array from the
 * root's UIElementComponent and walks it from index 0 to 58. Each entry is wrapped in a UIButton,
 * UIImage, UIImageLoader, UIText or UIObject, named after its field and passed to registChild. The
 * fields are declared in the same order as their indices, so the declarations below double as a
 * map of the export list. Inserting, removing or reordering an export shifts every later binding.
 */
using UnityEngine;
using ShineEngine;

public class UIModel_lteBuildRewardUI:UIModel
{
	/** 关闭 */
	public ShineEngine.UIButton Button_close;
	/** 背景 */
	public ShineEngine.UIImage Image_bg;
	/** 标题 */
	public ShineEngine.UIText Text_title;
	/// <summary>
	/// Bound to exports[3] and held as a plain UIObject, so callers see only UIObject members on
	/// it.
	/// </summary>
	public ShineEngine.UIObject sScrollView;
	/** 产出 */
	public ShineEngine.UIText Text_profitTips;
	/// <summary>
	/// Typed as UIObject, like Image_clover (7) and Image_harvest (9), so code using these three
	/// sees only UIObject members whatever their names suggest. This one is bound to exports[5].
	/// </summary>
	public ShineEngine.UIObject Image_gold;
	/** 增加的产出 */
	public ShineEngine.UIText Text_addGold;
	public ShineEngine.UIObject Image_clover;
	/** 增加的产出text */
	public ShineEngine.UIText Text_clover;
	public ShineEngine.UIObject Image_harvest;
	/// <summary>
	/// Container bound to exports[10]; its title text and value text follow at 11 and 12.
	/// </summary>
	public ShineEngine.UIObject harvestLimit;
	/** 收获上限 */
	public ShineEngine.UIText Text_harvestLimitTitle;
	/** 增加的收获上限 */
	public ShineEngine.UIText Text_harvestLimit;
	/// <summary>
	/// UIImageLoader at exports[13]. It is one of five loader fields, with Image_buyBpIcon (20),
	/// Image_residentIcon (25), Image_roomRewardLevelUpCurrency (37) and Image_roomRewardCurrency
	/// (56); the other images are UIImage.
	/// </summary>
	public ShineEngine.UIImageLoader Image_harvestBpIcon;
	/// <summary>
	/// Group object at exports[14]. The fields from Text_harvestBp to Image_buyBpIcon take indices
	/// 15 through 20 right after it.
	/// </summary>
	public ShineEngine.UIObject battlePass;
	/** 收获提高text */
	public ShineEngine.UIText Text_harvestBp;
	/** 购买房子 */
	public ShineEngine.UIButton Button_buyBp;
	/** 房子售价coin */
	public ShineEngine.UIImage Image_bpCoin;
	/** 房子售价真钱 */
	public ShineEngine.UIImage Image_bpRmb;
	/** 根据购买方式显示金币或真钱 */
	public ShineEngine.UIText Text_bpPrice;
	/// <summary>
	/// UIImageLoader at exports[20], the last slot of the group that starts at battlePass.
	/// </summary>
	public ShineEngine.UIImageLoader Image_buyBpIcon;
	/// <summary>
	/// Group object at exports[21]; the background and resident fields after it run through
	/// Text_residentName at 33.
	/// </summary>
	public ShineEngine.UIObject room;
	public ShineEngine.UIImage Image_roomNoResBg;
	public ShineEngine.UIImage Image_roomBg;
	/// <summary>
	/// A UIImage bound to exports[24], even though it lacks the Image_ prefix.
	/// </summary>
	public ShineEngine.UIImage roomResident;
	/// <summary>
	/// UIImageLoader at exports[25].
	/// </summary>
	public ShineEngine.UIImageLoader Image_residentIcon;
	/** 房子锁 */
	public ShineEngine.UIImage Image_residentLock;
	/** 解锁text */
	public ShineEngine.UIText Text_residentLock;
	/** 进度条 */
	public ShineEngine.UIImage Image_residentProgress;
	/** 进度条遮罩 */
	public ShineEngine.UIObject Mask_residentSlider;
	/** 进度 */
	public ShineEngine.UIImage Image_residentSlider;
	/** 进度条text */
	public ShineEngine.UIText Text_residentProgress;
	/// <summary>
	/// UIImage at exports[32], paired with the name text at 33.
	/// </summary>
	public ShineEngine.UIImage Image_residentName;
	/** 名称 */
	public ShineEngine.UIText Text_residentName;
	/// <summary>
	/// Group object at exports[34]. Its level text, reward image, currency loader and text,
	/// building text and Button_levelUpView occupy 35 through 40.
	/// </summary>
	public ShineEngine.UIObject levelUp;
	/** 房子等级 */
	public ShineEngine.UIText Text_roomLevel;
	/// <summary>
	/// UIImage at exports[36]; the currency loader and text that follow use 37 and 38.
	/// </summary>
	public ShineEngine.UIImage Image_roomRewardLevelUp;
	/** 升级或解锁奖励货币 */
	public ShineEngine.UIImageLoader Image_roomRewardLevelUpCurrency;
	/** 升级或解锁奖励获得货币text */
	public ShineEngine.UIText Text_roomRewardLevelUpCurrency;
	/** 正在建设 */
	public ShineEngine.UIText Text_building;
	/** 去装修 */
	public ShineEngine.UIButton Button_levelUpView;
	/// <summary>
	/// Group object at exports[41], followed by its tip text (42), lock image (43) and unlock text
	/// (44).
	/// </summary>
	public ShineEngine.UIObject locked;
	public ShineEngine.UIText Text_lockTips;
	public ShineEngine.UIImage Image_lock;
	/** 解锁指定房子文字 */
	public ShineEngine.UIText Text_lock;
	/// <summary>
	/// Group at exports[45]. The two condition rows each take three consecutive slots: lock_word1
	/// and its text and check image at 46 to 48, lock_word2 and its pair at 49 to 51.
	/// </summary>
	public ShineEngine.UIObject way;
	/// <summary>
	/// Row at exports[46]; its text and check image follow at 47 and 48.
	/// </summary>
	public ShineEngine.UIObject lock_word1;
	/** 第一种解锁条件文字 */
	public ShineEngine.UIText Text_lock_way1;
	/** 第一种解锁条件是否达成 */
	public ShineEngine.UIImage Image_lock_check1;
	/// <summary>
	/// Row at exports[49]; its text and check image follow at 50 and 51.
	/// </summary>
	public ShineEngine.UIObject lock_word2;
	/** 第二种解锁条件文字 */
	public ShineEngine.UIText Text_lock_way2;
	/** 第二种解锁条件是否达成 */
	public ShineEngine.UIImage Image_lock_check2;
	/// <summary>
	/// Group at exports[52]; its fields fill 53 through 58, the last index this init reads.
	/// </summary>
	public ShineEngine.UIObject full;
	/** 房子满级后等级 */
	public ShineEngine.UIText Text_fullLevel;
	/** 房子满级奖励 */
	public ShineEngine.UIText Text_fullLevelReward;
	/// <summary>
	/// UIImage at exports[55], ahead of the currency loader (56) and its text (57).
	/// </summary>
	public ShineEngine.UIImage Image_roomReward;
	/** 满级奖励货币 */
	public ShineEngine.UIImageLoader Image_roomRewardCurrency;
	/** 满级奖励获得货币text */
	public ShineEngine.UIText Text_roomRewardCurrency;
	/** 评级效果 */
	public ShineEngine.UIButton Button_fullLevelView;
	
	/// <summary>
	/// Runs base.init first, then reads exports[0] through exports[58], so at least 59 exports must
	/// exist. A shorter array throws IndexOutOfRangeException at the first missing index and leaves
	/// every later field null. Exports past index 58 are never read.
	/// </summary>
	public override void init(GameObject obj)
	{
		//base
		base.init(obj);
		// Looked up once on the root transform; if the component is missing, reading exports fails
		// before any field is bound.
		ShineEngine.ElementInfo[] exports=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		
		// Every block below follows the same four steps: create the wrapper, set name to the
		// field's own name, init it with the exported GameObject, then registChild so the base
		// model holds it as a child.
		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		
		Image_bg=new ShineEngine.UIImage();
		Image_bg.name="Image_bg";
		Image_bg.init(exports[1].obj);
		registChild(Image_bg);
		
		Text_title=new ShineEngine.UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[2].obj);
		registChild(Text_title);
		
		sScrollView=new ShineEngine.UIObject();
		sScrollView.name="sScrollView";
		sScrollView.init(exports[3].obj);
		registChild(sScrollView);
		
		Text_profitTips=new ShineEngine.UIText();
		Text_profitTips.name="Text_profitTips";
		Text_profitTips.init(exports[4].obj);
		registChild(Text_profitTips);
		
		Image_gold=new ShineEngine.UIObject();
		Image_gold.name="Image_gold";
		Image_gold.init(exports[5].obj);
		registChild(Image_gold);
		
		Text_addGold=new ShineEngine.UIText();
		Text_addGold.name="Text_addGold";
		Text_addGold.init(exports[6].obj);
		registChild(Text_addGold);
		
		Image_clover=new ShineEngine.UIObject();
		Image_clover.name="Image_clover";
		Image_clover.init(exports[7].obj);
		registChild(Image_clover);
		
		Text_clover=new ShineEngine.UIText();
		Text_clover.name="Text_clover";
		Text_clover.init(exports[8].obj);
		registChild(Text_clover);
		
		Image_harvest=new ShineEngine.UIObject();
		Image_harvest.name="Image_harvest";
		Image_harvest.init(exports[9].obj);
		registChild(Image_harvest);
		
		harvestLimit=new ShineEngine.UIObject();
		harvestLimit.name="harvestLimit";
		harvestLimit.init(exports[10].obj);
		registChild(harvestLimit);
		
		Text_harvestLimitTitle=new ShineEngine.UIText();
		Text_harvestLimitTitle.name="Text_harvestLimitTitle";
		Text_harvestLimitTitle.init(exports[11].obj);
		registChild(Text_harvestLimitTitle);
		
		Text_harvestLimit=new ShineEngine.UIText();
		Text_harvestLimit.name="Text_harvestLimit";
		Text_harvestLimit.init(exports[12].obj);
		registChild(Text_harvestLimit);
		
		// First UIImageLoader bound here; it is set up exactly like the UIImage fields, and only
		// the wrapper type differs.
		Image_harvestBpIcon=new ShineEngine.UIImageLoader();
		Image_harvestBpIcon.name="Image_harvestBpIcon";
		Image_harvestBpIcon.init(exports[13].obj);
		registChild(Image_harvestBpIcon);
		
		battlePass=new ShineEngine.UIObject();
		battlePass.name="battlePass";
		battlePass.init(exports[14].obj);
		registChild(battlePass);
		
		Text_harvestBp=new ShineEngine.UIText();
		Text_harvestBp.name="Text_harvestBp";
		Text_harvestBp.init(exports[15].obj);
		registChild(Text_harvestBp);
		
		Button_buyBp=new ShineEngine.UIButton();
		Button_buyBp.name="Button_buyBp";
		Button_buyBp.init(exports[16].obj);
		registChild(Button_buyBp);
		
		Image_bpCoin=new ShineEngine.UIImage();
		Image_bpCoin.name="Image_bpCoin";
		Image_bpCoin.init(exports[17].obj);
		registChild(Image_bpCoin);
		
		Image_bpRmb=new ShineEngine.UIImage();
		Image_bpRmb.name="Image_bpRmb";
		Image_bpRmb.init(exports[18].obj);
		registChild(Image_bpRmb);
		
		Text_bpPrice=new ShineEngine.UIText();
		Text_bpPrice.name="Text_bpPrice";
		Text_bpPrice.init(exports[19].obj);
		registChild(Text_bpPrice);
		
		Image_buyBpIcon=new ShineEngine.UIImageLoader();
		Image_buyBpIcon.name="Image_buyBpIcon";
		Image_buyBpIcon.init(exports[20].obj);
		registChild(Image_buyBpIcon);
		
		room=new ShineEngine.UIObject();
		room.name="room";
		room.init(exports[21].obj);
		registChild(room);
		
		Image_roomNoResBg=new ShineEngine.UIImage();
		Image_roomNoResBg.name="Image_roomNoResBg";
		Image_roomNoResBg.init(exports[22].obj);
		registChild(Image_roomNoResBg);
		
		Image_roomBg=new ShineEngine.UIImage();
		Image_roomBg.name="Image_roomBg";
		Image_roomBg.init(exports[23].obj);
		registChild(Image_roomBg);
		
		roomResident=new ShineEngine.UIImage();
		roomResident.name="roomResident";
		roomResident.init(exports[24].obj);
		registChild(roomResident);
		
		Image_residentIcon=new ShineEngine.UIImageLoader();
		Image_residentIcon.name="Image_residentIcon";
		Image_residentIcon.init(exports[25].obj);
		registChild(Image_residentIcon);
		
		Image_residentLock=new ShineEngine.UIImage();
		Image_residentLock.name="Image_residentLock";
		Image_residentLock.init(exports[26].obj);
		registChild(Image_residentLock);
		
		Text_residentLock=new ShineEngine.UIText();
		Text_residentLock.name="Text_residentLock";
		Text_residentLock.init(exports[27].obj);
		registChild(Text_residentLock);
		
		Image_residentProgress=new ShineEngine.UIImage();
		Image_residentProgress.name="Image_residentProgress";
		Image_residentProgress.init(exports[28].obj);
		registChild(Image_residentProgress);
		
		Mask_residentSlider=new ShineEngine.UIObject();
		Mask_residentSlider.name="Mask_residentSlider";
		Mask_residentSlider.init(exports[29].obj);
		registChild(Mask_residentSlider);
		
		Image_residentSlider=new ShineEngine.UIImage();
		Image_residentSlider.name="Image_residentSlider";
		Image_residentSlider.init(exports[30].obj);
		registChild(Image_residentSlider);
		
		Text_residentProgress=new ShineEngine.UIText();
		Text_residentProgress.name="Text_residentProgress";
		Text_residentProgress.init(exports[31].obj);
		registChild(Text_residentProgress);
		
		Image_residentName=new ShineEngine.UIImage();
		Image_residentName.name="Image_residentName";
		Image_residentName.init(exports[32].obj);
		registChild(Image_residentName);
		
		Text_residentName=new ShineEngine.UIText();
		Text_residentName.name="Text_residentName";
		Text_residentName.init(exports[33].obj);
		registChild(Text_residentName);
		
		levelUp=new ShineEngine.UIObject();
		levelUp.name="levelUp";
		levelUp.init(exports[34].obj);
		registChild(levelUp);
		
		Text_roomLevel=new ShineEngine.UIText();
		Text_roomLevel.name="Text_roomLevel";
		Text_roomLevel.init(exports[35].obj);
		registChild(Text_roomLevel);
		
		Image_roomRewardLevelUp=new ShineEngine.UIImage();
		Image_roomRewardLevelUp.name="Image_roomRewardLevelUp";
		Image_roomRewardLevelUp.init(exports[36].obj);
		registChild(Image_roomRewardLevelUp);
		
		Image_roomRewardLevelUpCurrency=new ShineEngine.UIImageLoader();
		Image_roomRewardLevelUpCurrency.name="Image_roomRewardLevelUpCurrency";
		Image_roomRewardLevelUpCurrency.init(exports[37].obj);
		registChild(Image_roomRewardLevelUpCurrency);
		
		Text_roomRewardLevelUpCurrency=new ShineEngine.UIText();
		Text_roomRewardLevelUpCurrency.name="Text_roomRewardLevelUpCurrency";
		Text_roomRewardLevelUpCurrency.init(exports[38].obj);
		registChild(Text_roomRewardLevelUpCurrency);
		
		Text_building=new ShineEngine.UIText();
		Text_building.name="Text_building";
		Text_building.init(exports[39].obj);
		registChild(Text_building);
		
		Button_levelUpView=new ShineEngine.UIButton();
		Button_levelUpView.name="Button_levelUpView";
		Button_levelUpView.init(exports[40].obj);
		registChild(Button_levelUpView);
		
		locked=new ShineEngine.UIObject();
		locked.name="locked";
		locked.init(exports[41].obj);
		registChild(locked);
		
		Text_lockTips=new ShineEngine.UIText();
		Text_lockTips.name="Text_lockTips";
		Text_lockTips.init(exports[42].obj);
		registChild(Text_lockTips);
		
		Image_lock=new ShineEngine.UIImage();
		Image_lock.name="Image_lock";
		Image_lock.init(exports[43].obj);
		registChild(Image_lock);
		
		Text_lock=new ShineEngine.UIText();
		Text_lock.name="Text_lock";
		Text_lock.init(exports[44].obj);
		registChild(Text_lock);
		
		way=new ShineEngine.UIObject();
		way.name="way";
		way.init(exports[45].obj);
		registChild(way);
		
		lock_word1=new ShineEngine.UIObject();
		lock_word1.name="lock_word1";
		lock_word1.init(exports[46].obj);
		registChild(lock_word1);
		
		Text_lock_way1=new ShineEngine.UIText();
		Text_lock_way1.name="Text_lock_way1";
		Text_lock_way1.init(exports[47].obj);
		registChild(Text_lock_way1);
		
		Image_lock_check1=new ShineEngine.UIImage();
		Image_lock_check1.name="Image_lock_check1";
		Image_lock_check1.init(exports[48].obj);
		registChild(Image_lock_check1);
		
		lock_word2=new ShineEngine.UIObject();
		lock_word2.name="lock_word2";
		lock_word2.init(exports[49].obj);
		registChild(lock_word2);
		
		Text_lock_way2=new ShineEngine.UIText();
		Text_lock_way2.name="Text_lock_way2";
		Text_lock_way2.init(exports[50].obj);
		registChild(Text_lock_way2);
		
		Image_lock_check2=new ShineEngine.UIImage();
		Image_lock_check2.name="Image_lock_check2";
		Image_lock_check2.init(exports[51].obj);
		registChild(Image_lock_check2);
		
		full=new ShineEngine.UIObject();
		full.name="full";
		full.init(exports[52].obj);
		registChild(full);
		
		Text_fullLevel=new ShineEngine.UIText();
		Text_fullLevel.name="Text_fullLevel";
		Text_fullLevel.init(exports[53].obj);
		registChild(Text_fullLevel);
		
		Text_fullLevelReward=new ShineEngine.UIText();
		Text_fullLevelReward.name="Text_fullLevelReward";
		Text_fullLevelReward.init(exports[54].obj);
		registChild(Text_fullLevelReward);
		
		Image_roomReward=new ShineEngine.UIImage();
		Image_roomReward.name="Image_roomReward";
		Image_roomReward.init(exports[55].obj);
		registChild(Image_roomReward);
		
		Image_roomRewardCurrency=new ShineEngine.UIImageLoader();
		Image_roomRewardCurrency.name="Image_roomRewardCurrency";
		Image_roomRewardCurrency.init(exports[56].obj);
		registChild(Image_roomRewardCurrency);
		
		Text_roomRewardCurrency=new ShineEngine.UIText();
		Text_roomRewardCurrency.name="Text_roomRewardCurrency";
		Text_roomRewardCurrency.init(exports[57].obj);
		registChild(Text_roomRewardCurrency);
		
		// Index 58 is the highest read here. Appending an export after it needs a new field and
		// block, while inserting one earlier shifts every binding that follows.
		Button_fullLevelView=new ShineEngine.UIButton();
		Button_fullLevelView.name="Button_fullLevelView";
		Button_fullLevelView.init(exports[58].obj);
		registChild(Button_fullLevelView);
	}
}
