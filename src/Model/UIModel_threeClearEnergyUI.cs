/*
 * Binds twelve exported objects of a panel, taken from indices 0 to 11 of the root's
 * UIElementComponent exports, to typed wrapper fields. Each field goes through the same create,
 * name, init and registChild sequence. The exports array must list the objects in this field order
 * and have at least 12 entries.
 */
using Game;

namespace Model
{
	public class UIModel_threeClearEnergyUI : ShineEngine.UIModel
	{
		public ShineEngine.UIButton Button_close;
		public UIElement_commonResourceColumn commonResourceColumn;
		public UIElement_commonResourceColumnItem energyResourceColumnItem;
		public ShineEngine.UIObject mainView;
		public ShineEngine.UIButton Button_buy;
		public ShineEngine.UIText Text_buy;
		public ShineEngine.UIImageLoader Image_currencyIcon;
		public ShineEngine.UIText Text_content;
		public ShineEngine.UIText Text_time;
		public ShineEngine.UIText Text_title;
		public ShineEngine.UIImageLoader Image_item;
		public ShineEngine.UIText downText;

		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			ShineEngine.ElementInfo[] info = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
			Button_close = new ShineEngine.UIButton();
			Button_close.name = "Button_close";
			Button_close.init(info[0].obj);
			this.registChild(Button_close);
			commonResourceColumn = new UIElement_commonResourceColumn();
			commonResourceColumn.name = "commonResourceColumn";
			commonResourceColumn.init(info[1].obj);
			this.registChild(commonResourceColumn);
			// energyResourceColumnItem reuses the UIElement_commonResourceColumnItem type under
			// its own name. It is bound to index 2, separately from commonResourceColumn at index
			// 1.
			energyResourceColumnItem = new UIElement_commonResourceColumnItem();
			energyResourceColumnItem.name = "energyResourceColumnItem";
			energyResourceColumnItem.init(info[2].obj);
			this.registChild(energyResourceColumnItem);
			mainView = new ShineEngine.UIObject();
			mainView.name = "mainView";
			mainView.init(info[3].obj);
			this.registChild(mainView);
			Button_buy = new ShineEngine.UIButton();
			Button_buy.name = "Button_buy";
			Button_buy.init(info[4].obj);
			this.registChild(Button_buy);
			Text_buy = new ShineEngine.UIText();
			Text_buy.name = "Text_buy";
			Text_buy.init(info[5].obj);
			this.registChild(Text_buy);
			// Image_currencyIcon and Image_item are UIImageLoader wrappers, unlike the raw-image
			// loaders used by the puzzle models.
			Image_currencyIcon = new ShineEngine.UIImageLoader();
			Image_currencyIcon.name = "Image_currencyIcon";
			Image_currencyIcon.init(info[6].obj);
			this.registChild(Image_currencyIcon);
			Text_content = new ShineEngine.UIText();
			Text_content.name = "Text_content";
			Text_content.init(info[7].obj);
			this.registChild(Text_content);
			Text_time = new ShineEngine.UIText();
			Text_time.name = "Text_time";
			Text_time.init(info[8].obj);
			this.registChild(Text_time);
			Text_title = new ShineEngine.UIText();
			Text_title.name = "Text_title";
			Text_title.init(info[9].obj);
			this.registChild(Text_title);
			Image_item = new ShineEngine.UIImageLoader();
			Image_item.name = "Image_item";
			Image_item.init(info[10].obj);
			this.registChild(Image_item);
			// downText at info[11] is the last entry read. An exports array shorter than 12 throws
			// here, after the earlier eleven fields have already been bound and registered.
			downText = new ShineEngine.UIText();
			downText.name = "downText";
			downText.init(info[11].obj);
			this.registChild(downText);
		}
	}
}
