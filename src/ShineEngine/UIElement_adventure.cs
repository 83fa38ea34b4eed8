/*
 * Binds a prefab's exported objects to typed UI wrapper fields. init first runs the base
 * initialization, then reads the exports array from the UIElementComponent on the root object. For
 * each of the 73 fields it creates a wrapper of the field's type, sets its name to the field name,
 * initializes it with the export at a fixed index and passes it to registChild. Indices run from 0
 * to 72 in declaration order, so the field list and the prefab's export list must stay in the same
 * order.
 */
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// All fields stay null until init runs; after that, each one holds a wrapper that has already
	/// been initialized from its export.
	/// </summary>
	public class UIElement_adventure:UIElement
	{
		//组件声明
		public UIText adv_txtEnergy;
		/// <summary>
		/// Fields are declared in the same order as the export indices they read. This one reads
		/// index 1, right after adv_txtEnergy at index 0.
		/// </summary>
		public UIButton adv_btnEnergy;
		public UIImageLoader adv_imgEnergy;
		public UIButton adv_btnBack;
		public UIText adv_txtTime;
		/// <summary>
		/// Generic scroll view over UIElement_adventureTaskItem; it is the only field that gets a
		/// creation callback before its init.
		/// </summary>
		public UISScrollView<UIElement_adventureTaskItem> adv_scrollTask;
		public UIImage adv_bgTaskList;
		public UIObject adv_buildingItem;
		public UIButton adv_buildItemBg;
		public UIButton adv_btnBuildingItem;
		public UIImageLoader adv_imgBuildingType;
		public UIImageLoader adv_imgBuildingEnergy;
		public UIText adv_txtBuildingEnergy;
		public UIObject adv_task;
		public UIButton adv_bgTaskBoard;
		/// <summary>
		/// Typed UIImage, so init wraps this export as an image; the wrapper type always follows
		/// the field type, not the name.
		/// </summary>
		public UIImage adv_btnTask;
		public UIText adv_txtTask;
		public UIImageLoader adv_imgTask;
		public UIText adv_txtTaskNum;
		public UIObject adv_aim;
		public UIButton adv_bgAim;
		public UIImage adv_imgPath;
		public UIButton adv_grandPrize;
		public UIText adv_txtGrandTitle;
		public UIImageLoader adv_imgGrand;
		public UIImageLoader adv_imgGrandPrize;
		public UIText adv_txtGrandPhase;
		public UIObject adv_GrandShowWindow;
		public UIButton adv_btnGrandShowClose;
		public UIRawImageLoader adv_imgGrandShow;
		/// <summary>
		/// The only localized text wrapper in this element; the other text fields use UIText.
		/// </summary>
		public UII18NText adv_txtGrandShow;
		public UIObject adv_score;
		public UIButton adv_btnScore;
		public UIButton adv_imgScoreBg;
		public UIImageLoader adv_imgScoreIcon;
		public UIText adv_txtScore;
		public UIObject adv_scoreChild;
		public UIImage adv_phase;
		public UIObject adv_sliderPhase;
		public UIText adv_txtPhaseSlider;
		public UIImageLoader adv_imgPhaseIcon;
		public UIText adv_txtPhase;
		public UIButton adv_btnPhaseBox;
		public UIImage adv_imgPhaseBoxOpen;
		/// <summary>
		/// One of three UIElement_itemCommon2 fields, bound to indices 44, 54 and 58.
		/// </summary>
		public UIElement_itemCommon2 adv_itemPhaseBox;
		public UIObject adv_phaseItemTips;
		public UIButton adv_phaseItemTipsBg;
		public UIText adv_txtphaseItemTips;
		public UIObject adv_sliderScore;
		public UIImage adv_ScoreBoxGiftMask;
		public UIObject adv_ScoreBoxGift;
		public UIObject adv_effBox;
		public UISkeletonGraphic adv_spineBox;
		public UIObject adv_BoxReward;
		public UIElement_itemCommon2 adv_itemCommon2;
		/// <summary>
		/// center has no adv_ prefix, but its name string still matches the field name, as every
		/// name string set in init does.
		/// </summary>
		public UIObject center;
		public UIObject adv_effPhase;
		public UISkeletonGraphic adv_spinePhase;
		public UIElement_itemCommon2 adv_itemPhase;
		public UIObject adv_PhaseReward;
		/// <summary>
		/// energyPackage and Text_energyPackage sit next to each other, at indices 60 and 61.
		/// </summary>
		public UIButton energyPackage;
		public UIText Text_energyPackage;
		public UIText adv_txtCoin;
		public UIText adv_txtGrandCoin;
		/// <summary>
		/// The two effect objects and the mask are plain UIObject wrappers at indices 64 to 66.
		/// </summary>
		public UIObject Effect_clear;
		public UIObject Effect_tail;
		public UIObject Mask_side;
		/// <summary>
		/// A nested element type, like the item fields, bound to index 67.
		/// </summary>
		public UIElement_debrisExchangeShopBtn debrisExchangeShopBtn;
		/// <summary>
		/// The last five fields, indices 68 to 72, are set up in this order at the end of init.
		/// </summary>
		public UIObject Node_energyTask;
		public UIButton Button_energyTask;
		public UIImage Image_energyTaskRed;
		public UIButton Button_searchBox;
		public UIImage Image_energyRed;
		/// <summary>
		/// obj must carry a UIElementComponent whose exports array holds at least 73 entries. With
		/// fewer, the first missing index throws IndexOutOfRangeException, and every later field
		/// stays null.
		/// </summary>
		public override void init(GameObject obj)
		{
			// Runs first, so the base state is set before registChild is called for any child.
			base.init(obj);
			
			// GetComponent returns null when the component is absent, so reading exports would
			// then throw a NullReferenceException.
			ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

			// Each block repeats the same four steps in the same order: construct, name, init with
			// the export object, then registChild.
			adv_txtEnergy=new UIText();
			adv_txtEnergy.name="adv_txtEnergy";
			// infos[0] is the first export, and each later block uses the next index. Adding or
			// removing an export in the prefab therefore shifts every later binding.
			adv_txtEnergy.init(infos[0].obj);
			this.registChild(adv_txtEnergy);

			adv_btnEnergy=new UIButton();
			adv_btnEnergy.name="adv_btnEnergy";
			adv_btnEnergy.init(infos[1].obj);
			this.registChild(adv_btnEnergy);

			adv_imgEnergy=new UIImageLoader();
			adv_imgEnergy.name="adv_imgEnergy";
			adv_imgEnergy.init(infos[2].obj);
			this.registChild(adv_imgEnergy);

			adv_btnBack=new UIButton();
			adv_btnBack.name="adv_btnBack";
			adv_btnBack.init(infos[3].obj);
			this.registChild(adv_btnBack);

			adv_txtTime=new UIText();
			adv_txtTime.name="adv_txtTime";
			adv_txtTime.init(infos[4].obj);
			this.registChild(adv_txtTime);

			adv_scrollTask=new UISScrollView<UIElement_adventureTaskItem>();
			// The factory is set before init, so the scroll view already has it when it is
			// initialized. Each call returns a new UIElement_adventureTaskItem.
			adv_scrollTask.setCreateFunc(()=>
			{
				return new UIElement_adventureTaskItem();
			});
			adv_scrollTask.name="adv_scrollTask";
			adv_scrollTask.init(infos[5].obj);
			this.registChild(adv_scrollTask);

			adv_bgTaskList=new UIImage();
			adv_bgTaskList.name="adv_bgTaskList";
			adv_bgTaskList.init(infos[6].obj);
			this.registChild(adv_bgTaskList);

			adv_buildingItem=new UIObject();
			adv_buildingItem.name="adv_buildingItem";
			// Example: adv_buildingItem is the eighth field, so it reads infos[7].
			adv_buildingItem.init(infos[7].obj);
			this.registChild(adv_buildingItem);

			adv_buildItemBg=new UIButton();
			adv_buildItemBg.name="adv_buildItemBg";
			adv_buildItemBg.init(infos[8].obj);
			this.registChild(adv_buildItemBg);

			adv_btnBuildingItem=new UIButton();
			adv_btnBuildingItem.name="adv_btnBuildingItem";
			adv_btnBuildingItem.init(infos[9].obj);
			this.registChild(adv_btnBuildingItem);

			adv_imgBuildingType=new UIImageLoader();
			adv_imgBuildingType.name="adv_imgBuildingType";
			adv_imgBuildingType.init(infos[10].obj);
			this.registChild(adv_imgBuildingType);

			adv_imgBuildingEnergy=new UIImageLoader();
			adv_imgBuildingEnergy.name="adv_imgBuildingEnergy";
			adv_imgBuildingEnergy.init(infos[11].obj);
			this.registChild(adv_imgBuildingEnergy);

			adv_txtBuildingEnergy=new UIText();
			adv_txtBuildingEnergy.name="adv_txtBuildingEnergy";
			adv_txtBuildingEnergy.init(infos[12].obj);
			this.registChild(adv_txtBuildingEnergy);

			adv_task=new UIObject();
			adv_task.name="adv_task";
			adv_task.init(infos[13].obj);
			this.registChild(adv_task);

			adv_bgTaskBoard=new UIButton();
			adv_bgTaskBoard.name="adv_bgTaskBoard";
			adv_bgTaskBoard.init(infos[14].obj);
			this.registChild(adv_bgTaskBoard);

			adv_btnTask=new UIImage();
			adv_btnTask.name="adv_btnTask";
			adv_btnTask.init(infos[15].obj);
			this.registChild(adv_btnTask);

			adv_txtTask=new UIText();
			adv_txtTask.name="adv_txtTask";
			adv_txtTask.init(infos[16].obj);
			this.registChild(adv_txtTask);

			adv_imgTask=new UIImageLoader();
			adv_imgTask.name="adv_imgTask";
			adv_imgTask.init(infos[17].obj);
			this.registChild(adv_imgTask);

			adv_txtTaskNum=new UIText();
			adv_txtTaskNum.name="adv_txtTaskNum";
			adv_txtTaskNum.init(infos[18].obj);
			this.registChild(adv_txtTaskNum);

			adv_aim=new UIObject();
			adv_aim.name="adv_aim";
			adv_aim.init(infos[19].obj);
			this.registChild(adv_aim);

			adv_bgAim=new UIButton();
			adv_bgAim.name="adv_bgAim";
			adv_bgAim.init(infos[20].obj);
			this.registChild(adv_bgAim);

			adv_imgPath=new UIImage();
			adv_imgPath.name="adv_imgPath";
			adv_imgPath.init(infos[21].obj);
			this.registChild(adv_imgPath);

			// adv_grandPrize is a button at index 22; the grand-prize fields continue through
			// index 30.
			adv_grandPrize=new UIButton();
			adv_grandPrize.name="adv_grandPrize";
			adv_grandPrize.init(infos[22].obj);
			this.registChild(adv_grandPrize);

			adv_txtGrandTitle=new UIText();
			adv_txtGrandTitle.name="adv_txtGrandTitle";
			adv_txtGrandTitle.init(infos[23].obj);
			this.registChild(adv_txtGrandTitle);

			adv_imgGrand=new UIImageLoader();
			adv_imgGrand.name="adv_imgGrand";
			adv_imgGrand.init(infos[24].obj);
			this.registChild(adv_imgGrand);

			adv_imgGrandPrize=new UIImageLoader();
			adv_imgGrandPrize.name="adv_imgGrandPrize";
			adv_imgGrandPrize.init(infos[25].obj);
			this.registChild(adv_imgGrandPrize);

			adv_txtGrandPhase=new UIText();
			adv_txtGrandPhase.name="adv_txtGrandPhase";
			adv_txtGrandPhase.init(infos[26].obj);
			this.registChild(adv_txtGrandPhase);

			adv_GrandShowWindow=new UIObject();
			adv_GrandShowWindow.name="adv_GrandShowWindow";
			adv_GrandShowWindow.init(infos[27].obj);
			this.registChild(adv_GrandShowWindow);

			adv_btnGrandShowClose=new UIButton();
			adv_btnGrandShowClose.name="adv_btnGrandShowClose";
			adv_btnGrandShowClose.init(infos[28].obj);
			this.registChild(adv_btnGrandShowClose);

			// The only raw image loader in this element, bound to index 29.
			adv_imgGrandShow=new UIRawImageLoader();
			adv_imgGrandShow.name="adv_imgGrandShow";
			adv_imgGrandShow.init(infos[29].obj);
			this.registChild(adv_imgGrandShow);

			adv_txtGrandShow=new UII18NText();
			adv_txtGrandShow.name="adv_txtGrandShow";
			adv_txtGrandShow.init(infos[30].obj);
			this.registChild(adv_txtGrandShow);

			adv_score=new UIObject();
			adv_score.name="adv_score";
			adv_score.init(infos[31].obj);
			this.registChild(adv_score);

			adv_btnScore=new UIButton();
			adv_btnScore.name="adv_btnScore";
			adv_btnScore.init(infos[32].obj);
			this.registChild(adv_btnScore);

			// Typed UIButton, so this export gets a button wrapper; the img prefix in the name
			// does not change that.
			adv_imgScoreBg=new UIButton();
			adv_imgScoreBg.name="adv_imgScoreBg";
			adv_imgScoreBg.init(infos[33].obj);
			this.registChild(adv_imgScoreBg);

			adv_imgScoreIcon=new UIImageLoader();
			adv_imgScoreIcon.name="adv_imgScoreIcon";
			adv_imgScoreIcon.init(infos[34].obj);
			this.registChild(adv_imgScoreIcon);

			adv_txtScore=new UIText();
			adv_txtScore.name="adv_txtScore";
			adv_txtScore.init(infos[35].obj);
			this.registChild(adv_txtScore);

			adv_scoreChild=new UIObject();
			adv_scoreChild.name="adv_scoreChild";
			adv_scoreChild.init(infos[36].obj);
			this.registChild(adv_scoreChild);

			adv_phase=new UIImage();
			adv_phase.name="adv_phase";
			adv_phase.init(infos[37].obj);
			this.registChild(adv_phase);

			adv_sliderPhase=new UIObject();
			adv_sliderPhase.name="adv_sliderPhase";
			adv_sliderPhase.init(infos[38].obj);
			this.registChild(adv_sliderPhase);

			adv_txtPhaseSlider=new UIText();
			adv_txtPhaseSlider.name="adv_txtPhaseSlider";
			adv_txtPhaseSlider.init(infos[39].obj);
			this.registChild(adv_txtPhaseSlider);

			adv_imgPhaseIcon=new UIImageLoader();
			adv_imgPhaseIcon.name="adv_imgPhaseIcon";
			adv_imgPhaseIcon.init(infos[40].obj);
			this.registChild(adv_imgPhaseIcon);

			adv_txtPhase=new UIText();
			adv_txtPhase.name="adv_txtPhase";
			adv_txtPhase.init(infos[41].obj);
			this.registChild(adv_txtPhase);

			adv_btnPhaseBox=new UIButton();
			adv_btnPhaseBox.name="adv_btnPhaseBox";
			adv_btnPhaseBox.init(infos[42].obj);
			this.registChild(adv_btnPhaseBox);

			adv_imgPhaseBoxOpen=new UIImage();
			adv_imgPhaseBoxOpen.name="adv_imgPhaseBoxOpen";
			adv_imgPhaseBoxOpen.init(infos[43].obj);
			this.registChild(adv_imgPhaseBoxOpen);

			// A nested element, built with new and initialized from index 44 in the same way as
			// the leaf wrappers, then passed to registChild.
			adv_itemPhaseBox=new UIElement_itemCommon2();
			adv_itemPhaseBox.name="adv_itemPhaseBox";
			adv_itemPhaseBox.init(infos[44].obj);
			this.registChild(adv_itemPhaseBox);

			adv_phaseItemTips=new UIObject();
			adv_phaseItemTips.name="adv_phaseItemTips";
			adv_phaseItemTips.init(infos[45].obj);
			this.registChild(adv_phaseItemTips);

			adv_phaseItemTipsBg=new UIButton();
			adv_phaseItemTipsBg.name="adv_phaseItemTipsBg";
			adv_phaseItemTipsBg.init(infos[46].obj);
			this.registChild(adv_phaseItemTipsBg);

			adv_txtphaseItemTips=new UIText();
			adv_txtphaseItemTips.name="adv_txtphaseItemTips";
			adv_txtphaseItemTips.init(infos[47].obj);
			this.registChild(adv_txtphaseItemTips);

			// adv_sliderScore reads index 48, right after the phase tip text at 47. The
			// declaration order matches these indices exactly.
			adv_sliderScore=new UIObject();
			adv_sliderScore.name="adv_sliderScore";
			adv_sliderScore.init(infos[48].obj);
			this.registChild(adv_sliderScore);

			adv_ScoreBoxGiftMask=new UIImage();
			adv_ScoreBoxGiftMask.name="adv_ScoreBoxGiftMask";
			adv_ScoreBoxGiftMask.init(infos[49].obj);
			this.registChild(adv_ScoreBoxGiftMask);

			adv_ScoreBoxGift=new UIObject();
			adv_ScoreBoxGift.name="adv_ScoreBoxGift";
			adv_ScoreBoxGift.init(infos[50].obj);
			this.registChild(adv_ScoreBoxGift);

			adv_effBox=new UIObject();
			adv_effBox.name="adv_effBox";
			adv_effBox.init(infos[51].obj);
			this.registChild(adv_effBox);

			// One of two skeleton graphic wrappers, at indices 52 and 57.
			adv_spineBox=new UISkeletonGraphic();
			adv_spineBox.name="adv_spineBox";
			adv_spineBox.init(infos[52].obj);
			this.registChild(adv_spineBox);

			adv_BoxReward=new UIObject();
			adv_BoxReward.name="adv_BoxReward";
			adv_BoxReward.init(infos[53].obj);
			this.registChild(adv_BoxReward);

			adv_itemCommon2=new UIElement_itemCommon2();
			adv_itemCommon2.name="adv_itemCommon2";
			adv_itemCommon2.init(infos[54].obj);
			this.registChild(adv_itemCommon2);

			center=new UIObject();
			center.name="center";
			center.init(infos[55].obj);
			this.registChild(center);

			adv_effPhase=new UIObject();
			adv_effPhase.name="adv_effPhase";
			adv_effPhase.init(infos[56].obj);
			this.registChild(adv_effPhase);

			adv_spinePhase=new UISkeletonGraphic();
			adv_spinePhase.name="adv_spinePhase";
			adv_spinePhase.init(infos[57].obj);
			this.registChild(adv_spinePhase);

			adv_itemPhase=new UIElement_itemCommon2();
			adv_itemPhase.name="adv_itemPhase";
			adv_itemPhase.init(infos[58].obj);
			this.registChild(adv_itemPhase);

			adv_PhaseReward=new UIObject();
			adv_PhaseReward.name="adv_PhaseReward";
			adv_PhaseReward.init(infos[59].obj);
			this.registChild(adv_PhaseReward);

			// Several of the fields from here on drop the adv_ prefix. Binding depends only on
			// index position, here 60 through 72.
			energyPackage=new UIButton();
			energyPackage.name="energyPackage";
			energyPackage.init(infos[60].obj);
			this.registChild(energyPackage);

			Text_energyPackage=new UIText();
			Text_energyPackage.name="Text_energyPackage";
			Text_energyPackage.init(infos[61].obj);
			this.registChild(Text_energyPackage);

			adv_txtCoin=new UIText();
			adv_txtCoin.name="adv_txtCoin";
			adv_txtCoin.init(infos[62].obj);
			this.registChild(adv_txtCoin);

			adv_txtGrandCoin=new UIText();
			adv_txtGrandCoin.name="adv_txtGrandCoin";
			adv_txtGrandCoin.init(infos[63].obj);
			this.registChild(adv_txtGrandCoin);

			Effect_clear=new UIObject();
			Effect_clear.name="Effect_clear";
			Effect_clear.init(infos[64].obj);
			this.registChild(Effect_clear);

			Effect_tail=new UIObject();
			Effect_tail.name="Effect_tail";
			Effect_tail.init(infos[65].obj);
			this.registChild(Effect_tail);

			Mask_side=new UIObject();
			Mask_side.name="Mask_side";
			Mask_side.init(infos[66].obj);
			this.registChild(Mask_side);

			// Index 67: this nested shop button element is initialized from its export like the
			// other nested elements.
			debrisExchangeShopBtn=new UIElement_debrisExchangeShopBtn();
			debrisExchangeShopBtn.name="debrisExchangeShopBtn";
			debrisExchangeShopBtn.init(infos[67].obj);
			this.registChild(debrisExchangeShopBtn);

			Node_energyTask=new UIObject();
			Node_energyTask.name="Node_energyTask";
			Node_energyTask.init(infos[68].obj);
			this.registChild(Node_energyTask);

			Button_energyTask=new UIButton();
			Button_energyTask.name="Button_energyTask";
			Button_energyTask.init(infos[69].obj);
			this.registChild(Button_energyTask);

			Image_energyTaskRed=new UIImage();
			Image_energyTaskRed.name="Image_energyTaskRed";
			Image_energyTaskRed.init(infos[70].obj);
			this.registChild(Image_energyTaskRed);

			Button_searchBox=new UIButton();
			Button_searchBox.name="Button_searchBox";
			Button_searchBox.init(infos[71].obj);
			this.registChild(Button_searchBox);

			Image_energyRed=new UIImage();
			Image_energyRed.name="Image_energyRed";
			Image_energyRed.init(infos[72].obj);
			// Image_energyRed takes the last index, 72, so init reads exactly 73 exports; any
			// further exports are left unbound.
			this.registChild(Image_energyRed);

		}
	}
}
