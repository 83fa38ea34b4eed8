/*
 * Binds the exported scene objects of a prefab to typed wrapper fields so the rest of the
 * endGameUI code can reach them by name. init runs the base UIModel setup first, then reads the
 * exports array from the UIElementComponent on the given GameObject and walks it by fixed index
 * from 0 to 49. Each entry is wrapped in a UIText, UIButton, UIImage, UIObject, UIImageLoader,
 * UISkeletonGraphic or composite UIElement, given its field name, initialized with the exported
 * object and registered as a child. None of the fields has an initializer, so every one is null
 * until init has run.
 */
using ShineEngine;

/// <summary>
/// UI_endGameUI(UI)
/// </summary>
public class UIModel_endGameUI:UIModel
{	/// <summary>
	///按钮（ScaleButton）
	/// </summary>
	public UIText Text_Double;
	/// <summary>
	///按钮（ScaleButton）
	/// </summary>
	public UIButton Button_back;
	/// <summary>
	/// 继续
	/// </summary>
	public UIText Text_Button_back;
	/// <summary>
	///无倍领取
	/// </summary>
	public UIButton Button_receive;
	/// <summary>
	/// 继续
	/// </summary>
	public UIText Text_Button_receive;
	/// <summary>
	///蒙版
	/// </summary>
	public UIImage Image_mask;
	/// <summary>
	///content
	/// </summary>
	public UIObject root;
	/// <summary>
	///双倍领取
	/// </summary>
	public UIButton Button_firstWinDouble;
	/// <summary>
	///效果-烟花(iTween)
	/// </summary>
	public UIObject effect_yanhua;
	/// <summary>
	///mainRoot
	/// </summary>
	public UIObject mainRoot;
	/// <summary>
	///金币动画
	/// </summary>
	public UIObject animator_Image_gold;
	/// <summary>
	///giftOpenAnim
	/// </summary>
	public UIObject giftOpenAnim;
	/// <summary>
	///图片（ImageSprite）
	/// </summary>
	public UIImage Image_giftMask;
	/// <summary>
	///图片（ImageSprite）
	/// </summary>
	public UIImage Image_Double;
	/// <summary>
	///图片（ImageSprite）
	/// </summary>
	public UIButton Button_jump;
	/// <summary>
	///baseitem
	/// </summary>
	public UIObject baseItemRoot;
	/// <summary>
	///按钮（ScaleButton）
	/// </summary>
	public UIButton Button_Close;
	/// <summary>
	///wintxt
	/// </summary>
	public UIObject texiao_shibai;
	/// <summary>
	///rewardRoot
	/// </summary>
	public UIObject rewardRoot;
	/// <summary>
	///效果-烟花(iTween)
	/// </summary>
	public UIObject eff_jiesuan_2;
	/// <summary>
	///效果-烟花(iTween)
	/// </summary>
	public UIObject eff_jiesuan_3;
	/// <summary>
	///effect
	/// </summary>
	public UIObject eff_jiesuan_4;
	/// <summary>
	///传送门
	/// </summary>
	public UIObject addCardPortalRoot;
	/// <summary>
	///传送门按钮
	/// </summary>
	public UIButton Button_portalBack;
	/// <summary>
	/// 继续
	/// </summary>
	public UIText Text_addCardNum;
	/// <summary>
	/// 继续
	/// </summary>
	public UIText Text_curAddCardNum;
	/// <summary>
	///活动引导
	/// </summary>
	public UIObject activityTask;
	/// <summary>
	///activityTaskParent
	/// </summary>
	public UIObject activityTaskParent;
	/// <summary>
	///活动icon(ImageLoader)
	/// </summary>
	public UIImageLoader activityTaskIcon;
	/// <summary>
	///活动描述
	/// </summary>
	public UIText activityTaskSource;
	/// <summary>
	///活动投入
	/// </summary>
	public UIObject activityTaskBet;
	/// <summary>
	///活动投入
	/// </summary>
	public UIText activityTaskBetText;
	/// <summary>
	///活动按钮
	/// </summary>
	public UIButton activityTaskBtn;
	/// <summary>
	///启动特效
	/// </summary>
	public UIObject activityTaskEffect;
	/// <summary>
	///UIRoot
	/// </summary>
	public UIElement_escapeEndGame escapeEndGame;
	/// <summary>
	///活动信息
	/// </summary>
	public UIElement_activityInfoListView activityInfoListView;
	/// <summary>
	///activityBox
	/// </summary>
	public UIObject activityBox;
	/// <summary>
	///Anchor_spineBox(bone_root)
	/// </summary>
	public UIObject Anchor_spineBox;
	/// <summary>
	///spine_box(SkeletonGraphic)
	/// </summary>
	public UISkeletonGraphic Spine_box;
	/// <summary>
	///Anchor_spineBox(bone_root)
	/// </summary>
	public UIObject Anchor_spineMergeKey;
	/// <summary>
	///spine_box(SkeletonGraphic)
	/// </summary>
	public UISkeletonGraphic Spine_mergeKey;
	/// <summary>
	///元宵玩法，合钥匙特效
	/// </summary>
	public UIObject Effect_mergeKey;
	/// <summary>
	///按钮区
	/// </summary>
	public UIObject buttonArea;
	/// <summary>
	///瘦长红色框
	/// </summary>
	public UIImage Image_success;
	/// <summary>
	///胖宽红色框
	/// </summary>
	public UIImage Image_fail;
	/// <summary>
	///spine_npc
	/// </summary>
	public UIObject spine_npc;
	/// <summary>
	///上庄的npc动画(表情)spine
	/// </summary>
	public UISkeletonGraphic npc;
	/// <summary>
	///物体栏
	/// </summary>
	public UIObject items;
	/// <summary>
	///横着画物体
	/// </summary>
	public UIObject items1;
	/// <summary>
	///背景
	/// </summary>
	public UIImage reward_bg;
	/// <summary>
	/// Builds all fifty child wrappers from the exports of obj. Binding is purely positional: field
	/// N takes eList[N].obj, so the exports order on the prefab and the index order here must match
	/// exactly. For example, inserting a new export at index 1 would hand its object to Button_back
	/// and shift Text_Button_back and every later field one slot along, with no error raised.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		// The base setup runs first, before any child is created or registered, so the children
		// are registered on a model that is already set up.
		base.init(obj);

		// obj must carry a UIElementComponent, and its exports array must hold at least 50
		// entries. With fewer entries, the first missing index makes the array access throw, and
		// the fields from that point on stay null.
		ElementInfo[] eList=obj.transform.GetComponent<UIElementComponent>().exports;

		// Each child follows the same four steps: construct, set name, init with its exported
		// object, then registChild. The name string is the field name itself.
		this.Text_Double=new UIText();
		this.Text_Double.name="Text_Double";
		// Index 0 holds the Text_Double object. The wrapper type chosen here must fit the
		// component on that exported object, because nothing in this method checks that they
		// match.
		this.Text_Double.init(eList[0].obj);
		// Registration comes after init, so each child is added to this model only once it is
		// bound to its GameObject.
		this.registChild(this.Text_Double);


		// Index 1 holds the Button_back object, and the indices rise by one for each field in
		// declaration order. The field order and this sequence have to stay in step.
		this.Button_back=new UIButton();
		this.Button_back.name="Button_back";
		this.Button_back.init(eList[1].obj);
		this.registChild(this.Button_back);


		this.Text_Button_back=new UIText();
		this.Text_Button_back.name="Text_Button_back";
		this.Text_Button_back.init(eList[2].obj);
		this.registChild(this.Text_Button_back);


		this.Button_receive=new UIButton();
		this.Button_receive.name="Button_receive";
		this.Button_receive.init(eList[3].obj);
		this.registChild(this.Button_receive);


		this.Text_Button_receive=new UIText();
		this.Text_Button_receive.name="Text_Button_receive";
		this.Text_Button_receive.init(eList[4].obj);
		this.registChild(this.Text_Button_receive);


		this.Image_mask=new UIImage();
		this.Image_mask.name="Image_mask";
		this.Image_mask.init(eList[5].obj);
		this.registChild(this.Image_mask);


		this.root=new UIObject();
		this.root.name="root";
		this.root.init(eList[6].obj);
		this.registChild(this.root);


		this.Button_firstWinDouble=new UIButton();
		this.Button_firstWinDouble.name="Button_firstWinDouble";
		this.Button_firstWinDouble.init(eList[7].obj);
		this.registChild(this.Button_firstWinDouble);


		this.effect_yanhua=new UIObject();
		this.effect_yanhua.name="effect_yanhua";
		this.effect_yanhua.init(eList[8].obj);
		this.registChild(this.effect_yanhua);


		this.mainRoot=new UIObject();
		this.mainRoot.name="mainRoot";
		this.mainRoot.init(eList[9].obj);
		this.registChild(this.mainRoot);


		this.animator_Image_gold=new UIObject();
		this.animator_Image_gold.name="animator_Image_gold";
		this.animator_Image_gold.init(eList[10].obj);
		this.registChild(this.animator_Image_gold);


		this.giftOpenAnim=new UIObject();
		this.giftOpenAnim.name="giftOpenAnim";
		this.giftOpenAnim.init(eList[11].obj);
		this.registChild(this.giftOpenAnim);


		this.Image_giftMask=new UIImage();
		this.Image_giftMask.name="Image_giftMask";
		this.Image_giftMask.init(eList[12].obj);
		this.registChild(this.Image_giftMask);


		this.Image_Double=new UIImage();
		this.Image_Double.name="Image_Double";
		this.Image_Double.init(eList[13].obj);
		this.registChild(this.Image_Double);


		this.Button_jump=new UIButton();
		this.Button_jump.name="Button_jump";
		this.Button_jump.init(eList[14].obj);
		this.registChild(this.Button_jump);


		this.baseItemRoot=new UIObject();
		this.baseItemRoot.name="baseItemRoot";
		this.baseItemRoot.init(eList[15].obj);
		this.registChild(this.baseItemRoot);


		this.Button_Close=new UIButton();
		this.Button_Close.name="Button_Close";
		this.Button_Close.init(eList[16].obj);
		this.registChild(this.Button_Close);


		this.texiao_shibai=new UIObject();
		this.texiao_shibai.name="texiao_shibai";
		this.texiao_shibai.init(eList[17].obj);
		this.registChild(this.texiao_shibai);


		this.rewardRoot=new UIObject();
		this.rewardRoot.name="rewardRoot";
		this.rewardRoot.init(eList[18].obj);
		this.registChild(this.rewardRoot);


		this.eff_jiesuan_2=new UIObject();
		this.eff_jiesuan_2.name="eff_jiesuan_2";
		this.eff_jiesuan_2.init(eList[19].obj);
		this.registChild(this.eff_jiesuan_2);


		this.eff_jiesuan_3=new UIObject();
		this.eff_jiesuan_3.name="eff_jiesuan_3";
		this.eff_jiesuan_3.init(eList[20].obj);
		this.registChild(this.eff_jiesuan_3);


		this.eff_jiesuan_4=new UIObject();
		this.eff_jiesuan_4.name="eff_jiesuan_4";
		this.eff_jiesuan_4.init(eList[21].obj);
		this.registChild(this.eff_jiesuan_4);


		this.addCardPortalRoot=new UIObject();
		this.addCardPortalRoot.name="addCardPortalRoot";
		this.addCardPortalRoot.init(eList[22].obj);
		this.registChild(this.addCardPortalRoot);


		this.Button_portalBack=new UIButton();
		this.Button_portalBack.name="Button_portalBack";
		this.Button_portalBack.init(eList[23].obj);
		this.registChild(this.Button_portalBack);


		this.Text_addCardNum=new UIText();
		this.Text_addCardNum.name="Text_addCardNum";
		this.Text_addCardNum.init(eList[24].obj);
		this.registChild(this.Text_addCardNum);


		this.Text_curAddCardNum=new UIText();
		this.Text_curAddCardNum.name="Text_curAddCardNum";
		this.Text_curAddCardNum.init(eList[25].obj);
		this.registChild(this.Text_curAddCardNum);


		this.activityTask=new UIObject();
		this.activityTask.name="activityTask";
		this.activityTask.init(eList[26].obj);
		this.registChild(this.activityTask);


		this.activityTaskParent=new UIObject();
		this.activityTaskParent.name="activityTaskParent";
		this.activityTaskParent.init(eList[27].obj);
		this.registChild(this.activityTaskParent);


		// Index 28 holds the only UIImageLoader in this model. It is bound and registered in the
		// same way as the simpler wrappers.
		this.activityTaskIcon=new UIImageLoader();
		this.activityTaskIcon.name="activityTaskIcon";
		this.activityTaskIcon.init(eList[28].obj);
		this.registChild(this.activityTaskIcon);


		this.activityTaskSource=new UIText();
		this.activityTaskSource.name="activityTaskSource";
		this.activityTaskSource.init(eList[29].obj);
		this.registChild(this.activityTaskSource);


		this.activityTaskBet=new UIObject();
		this.activityTaskBet.name="activityTaskBet";
		this.activityTaskBet.init(eList[30].obj);
		this.registChild(this.activityTaskBet);


		this.activityTaskBetText=new UIText();
		this.activityTaskBetText.name="activityTaskBetText";
		this.activityTaskBetText.init(eList[31].obj);
		this.registChild(this.activityTaskBetText);


		this.activityTaskBtn=new UIButton();
		this.activityTaskBtn.name="activityTaskBtn";
		this.activityTaskBtn.init(eList[32].obj);
		this.registChild(this.activityTaskBtn);


		this.activityTaskEffect=new UIObject();
		this.activityTaskEffect.name="activityTaskEffect";
		this.activityTaskEffect.init(eList[33].obj);
		this.registChild(this.activityTaskEffect);


		// Index 34 holds a composite element. UIElement_escapeEndGame receives the same name, init
		// and registChild sequence as a plain wrapper, and whatever sub-children it has come from
		// its own init on that exported object.
		this.escapeEndGame=new UIElement_escapeEndGame();
		this.escapeEndGame.name="escapeEndGame";
		this.escapeEndGame.init(eList[34].obj);
		this.registChild(this.escapeEndGame);


		// Index 35 holds the second composite element, bound the same way as escapeEndGame.
		this.activityInfoListView=new UIElement_activityInfoListView();
		this.activityInfoListView.name="activityInfoListView";
		this.activityInfoListView.init(eList[35].obj);
		this.registChild(this.activityInfoListView);


		this.activityBox=new UIObject();
		this.activityBox.name="activityBox";
		this.activityBox.init(eList[36].obj);
		this.registChild(this.activityBox);


		this.Anchor_spineBox=new UIObject();
		this.Anchor_spineBox.name="Anchor_spineBox";
		this.Anchor_spineBox.init(eList[37].obj);
		this.registChild(this.Anchor_spineBox);


		// Index 38 holds Spine_box, wrapped as a UISkeletonGraphic. Its anchor, Anchor_spineBox,
		// sits just before it at index 37, and the mergeKey anchor and spine pair repeat that
		// layout at indices 39 and 40.
		this.Spine_box=new UISkeletonGraphic();
		this.Spine_box.name="Spine_box";
		this.Spine_box.init(eList[38].obj);
		this.registChild(this.Spine_box);


		this.Anchor_spineMergeKey=new UIObject();
		this.Anchor_spineMergeKey.name="Anchor_spineMergeKey";
		this.Anchor_spineMergeKey.init(eList[39].obj);
		this.registChild(this.Anchor_spineMergeKey);


		this.Spine_mergeKey=new UISkeletonGraphic();
		this.Spine_mergeKey.name="Spine_mergeKey";
		this.Spine_mergeKey.init(eList[40].obj);
		this.registChild(this.Spine_mergeKey);


		this.Effect_mergeKey=new UIObject();
		this.Effect_mergeKey.name="Effect_mergeKey";
		this.Effect_mergeKey.init(eList[41].obj);
		this.registChild(this.Effect_mergeKey);


		this.buttonArea=new UIObject();
		this.buttonArea.name="buttonArea";
		this.buttonArea.init(eList[42].obj);
		this.registChild(this.buttonArea);


		this.Image_success=new UIImage();
		this.Image_success.name="Image_success";
		this.Image_success.init(eList[43].obj);
		this.registChild(this.Image_success);


		this.Image_fail=new UIImage();
		this.Image_fail.name="Image_fail";
		this.Image_fail.init(eList[44].obj);
		this.registChild(this.Image_fail);


		this.spine_npc=new UIObject();
		this.spine_npc.name="spine_npc";
		this.spine_npc.init(eList[45].obj);
		this.registChild(this.spine_npc);


		// Index 46 holds the last UISkeletonGraphic in the list, the npc graphic. It follows its
		// container spine_npc at index 45.
		this.npc=new UISkeletonGraphic();
		this.npc.name="npc";
		this.npc.init(eList[46].obj);
		this.registChild(this.npc);


		this.items=new UIObject();
		this.items.name="items";
		this.items.init(eList[47].obj);
		this.registChild(this.items);


		this.items1=new UIObject();
		this.items1.name="items1";
		this.items1.init(eList[48].obj);
		this.registChild(this.items1);


		// Index 49 is the last one read, so any exports beyond it are ignored by this model.
		this.reward_bg=new UIImage();
		this.reward_bg.name="reward_bg";
		this.reward_bg.init(eList[49].obj);
		this.registChild(this.reward_bg);

	}
}
