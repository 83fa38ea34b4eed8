/*
 * Binds 23 exported objects of a panel's prefab to typed fields: layer and area containers, one
 * game-item element, three prop-button elements, and a set of buttons, texts and images. init
 * reads the root's UIElementComponent exports and walks indices 0 to 22 in field order, creating,
 * naming, initialising and registering each wrapper in turn. Because the bindings run one after
 * another, a failure at any index leaves the earlier fields bound and the later ones null.
 */
using Game;

namespace Model
{
	/// <summary>
	/// All fields are public and stay null until init runs.
	/// </summary>
	public class UIModel_threeClearMainUI : ShineEngine.UIModel
	{
		public ShineEngine.UIObject top;
		public ShineEngine.UIObject layer1;
		public ShineEngine.UIObject layer2;
		public UIElement_threeClearGameItem threeClearGameItem;
		public ShineEngine.UIObject effect_eliminate;
		public ShineEngine.UIObject layerPool;
		public ShineEngine.UIObject selectArea;
		public ShineEngine.UIObject layerMould;
		public UIElement_threeClearPropBtn threeClearPropBtn_undo;
		public UIElement_threeClearPropBtn threeClearPropBtn_hint;
		public UIElement_threeClearPropBtn threeClearPropBtn_shuffle;
		public ShineEngine.UIObject mainView;
		public ShineEngine.UIButton Button_Set;
		public ShineEngine.UIButton Button_CollectTips;
		public ShineEngine.UIObject collectTips;
		public ShineEngine.UIText Text_clover;
		public ShineEngine.UIText Text_collect;
		public ShineEngine.UIObject item1;
		public ShineEngine.UIObject rightBg;
		public ShineEngine.UIImage border;
		public ShineEngine.UIImage sanjiao;
		public ShineEngine.UIImage Image_collectTipsBg;
		public ShineEngine.UIObject itemCollectList;

		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			ShineEngine.ElementInfo[] info = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
			top = new ShineEngine.UIObject();
			top.name = "top";
			top.init(info[0].obj);
			this.registChild(top);
			// layer1, layer2, layerPool and layerMould are plain UIObject containers bound at
			// indices 1, 2, 5 and 7. Other fields fall between them, so their order comes from the
			// export list and not from any grouping by purpose.
			layer1 = new ShineEngine.UIObject();
			layer1.name = "layer1";
			layer1.init(info[1].obj);
			this.registChild(layer1);
			layer2 = new ShineEngine.UIObject();
			layer2.name = "layer2";
			layer2.init(info[2].obj);
			this.registChild(layer2);
			threeClearGameItem = new UIElement_threeClearGameItem();
			threeClearGameItem.name = "threeClearGameItem";
			threeClearGameItem.init(info[3].obj);
			this.registChild(threeClearGameItem);
			effect_eliminate = new ShineEngine.UIObject();
			effect_eliminate.name = "effect_eliminate";
			effect_eliminate.init(info[4].obj);
			this.registChild(effect_eliminate);
			layerPool = new ShineEngine.UIObject();
			layerPool.name = "layerPool";
			layerPool.init(info[5].obj);
			this.registChild(layerPool);
			selectArea = new ShineEngine.UIObject();
			selectArea.name = "selectArea";
			selectArea.init(info[6].obj);
			this.registChild(selectArea);
			layerMould = new ShineEngine.UIObject();
			layerMould.name = "layerMould";
			layerMould.init(info[7].obj);
			this.registChild(layerMould);
			// The three prop buttons share the UIElement_threeClearPropBtn type, and only their
			// index (8 undo, 9 hint, 10 shuffle) and name separate them. Swapping two of those
			// entries in the prefab's export list would swap their bindings with no type mismatch
			// to reveal it.
			threeClearPropBtn_undo = new UIElement_threeClearPropBtn();
			threeClearPropBtn_undo.name = "threeClearPropBtn_undo";
			threeClearPropBtn_undo.init(info[8].obj);
			this.registChild(threeClearPropBtn_undo);
			threeClearPropBtn_hint = new UIElement_threeClearPropBtn();
			threeClearPropBtn_hint.name = "threeClearPropBtn_hint";
			threeClearPropBtn_hint.init(info[9].obj);
			this.registChild(threeClearPropBtn_hint);
			threeClearPropBtn_shuffle = new UIElement_threeClearPropBtn();
			threeClearPropBtn_shuffle.name = "threeClearPropBtn_shuffle";
			threeClearPropBtn_shuffle.init(info[10].obj);
			this.registChild(threeClearPropBtn_shuffle);
			mainView = new ShineEngine.UIObject();
			mainView.name = "mainView";
			mainView.init(info[11].obj);
			this.registChild(mainView);
			Button_Set = new ShineEngine.UIButton();
			Button_Set.name = "Button_Set";
			Button_Set.init(info[12].obj);
			this.registChild(Button_Set);
			Button_CollectTips = new ShineEngine.UIButton();
			Button_CollectTips.name = "Button_CollectTips";
			Button_CollectTips.init(info[13].obj);
			this.registChild(Button_CollectTips);
			collectTips = new ShineEngine.UIObject();
			collectTips.name = "collectTips";
			collectTips.init(info[14].obj);
			this.registChild(collectTips);
			Text_clover = new ShineEngine.UIText();
			Text_clover.name = "Text_clover";
			Text_clover.init(info[15].obj);
			this.registChild(Text_clover);
			Text_collect = new ShineEngine.UIText();
			Text_collect.name = "Text_collect";
			Text_collect.init(info[16].obj);
			this.registChild(Text_collect);
			item1 = new ShineEngine.UIObject();
			item1.name = "item1";
			item1.init(info[17].obj);
			this.registChild(item1);
			rightBg = new ShineEngine.UIObject();
			rightBg.name = "rightBg";
			rightBg.init(info[18].obj);
			this.registChild(rightBg);
			border = new ShineEngine.UIImage();
			border.name = "border";
			border.init(info[19].obj);
			this.registChild(border);
			// sanjiao keeps its name as written and, like border and Image_collectTipsBg, is a
			// plain UIImage.
			sanjiao = new ShineEngine.UIImage();
			sanjiao.name = "sanjiao";
			sanjiao.init(info[20].obj);
			this.registChild(sanjiao);
			Image_collectTipsBg = new ShineEngine.UIImage();
			Image_collectTipsBg.name = "Image_collectTipsBg";
			Image_collectTipsBg.init(info[21].obj);
			this.registChild(Image_collectTipsBg);
			// itemCollectList at info[22] is the last entry read, so exports needs at least 23
			// entries for init to finish.
			itemCollectList = new ShineEngine.UIObject();
			itemCollectList.name = "itemCollectList";
			itemCollectList.init(info[22].obj);
			this.registChild(itemCollectList);
		}
	}
}
