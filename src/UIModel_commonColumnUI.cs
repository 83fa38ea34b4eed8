/// <summary>
/// Binds 31 named objects of a Unity UI hierarchy to typed ShineEngine wrappers, grouped by name
/// into gold, star, prosperity, item and currency sets plus a root and a coin object. init reads
/// the exports array of the UIElementComponent on the given GameObject and takes slots 0 to 30 in
/// declaration order. For each slot it creates the wrapper, names it, calls init on the exported
/// object and passes it to registChild. The only state is these public fields, which stay null
/// until init runs. Code reading the fields must run after init.
/// </summary>
public class UIModel_commonColumnUI:ShineEngine.UIModel
{
	///<summary>资源</summary>
	public ShineEngine.UIObject Node_gold;
	/// <summary>
	/// Filled from exports[1], directly after Node_gold at slot 0.
	/// </summary>
	public ShineEngine.UIImage Node_gold_bg;
	///<summary>金币图标</summary>
	public ShineEngine.UIImageLoader Node_gold_Image_gold;
	/// <summary>
	/// Filled from exports[3] as a plain UIImage, not a loader.
	/// </summary>
	public ShineEngine.UIImage Node_gold_Image_add;
	/// <summary>
	/// Filled from exports[4]; its text and red image follow at slots 5 and 6.
	/// </summary>
	public ShineEngine.UIButton Node_gold_Button_gold;
	///<summary>金币文本</summary>
	public ShineEngine.UIText Node_gold_Button_gold_Text_num;
	///<summary>红点</summary>
	public ShineEngine.UIImage Node_gold_Button_gold_Image_red;
	///<summary>+1</summary>
	public ShineEngine.UIText addNum;
	///<summary>星星</summary>
	public ShineEngine.UIObject Node_star;
	/// <summary>
	/// Filled from exports[9], right after Node_star at slot 8.
	/// </summary>
	public ShineEngine.UIImage Node_star_bg;
	///<summary>按钮</summary>
	public ShineEngine.UIButton Node_star_Image;
	///<summary>星星图标</summary>
	public ShineEngine.UIImageLoader Node_star_Image_star;
	///<summary>星星文本</summary>
	public ShineEngine.UIText Node_star_Text_num;
	///<summary>繁荣</summary>
	public ShineEngine.UIObject Node_prosperity;
	///<summary>按钮</summary>
	public ShineEngine.UIButton Button_prosperity;
	/// <summary>
	/// Filled from exports[15] as a UIImageLoader, unlike the plain UIImage bar at slot 18.
	/// </summary>
	public ShineEngine.UIImageLoader Image_prosperity;
	///<summary>等级</summary>
	public ShineEngine.UIText Text_prosperity_level;
	///<summary>数值</summary>
	public ShineEngine.UIText Text_prosperity_num;
	///<summary>进度条</summary>
	public ShineEngine.UIImage Image_prosperity_bar;
	///<summary>红点</summary>
	public ShineEngine.UIImage red_prosperity;
	/// <summary>
	/// Although declared with the prosperity fields, this takes slot 20. That puts it after
	/// red_prosperity at 19 and before root at 21.
	/// </summary>
	public ShineEngine.UIImage Node_prosperity_bg;
	///<summary>根位置</summary>
	public ShineEngine.UIObject root;
	///<summary>金币特效</summary>
	public ShineEngine.UIObject Spine_coin;
	///<summary>物品</summary>
	public ShineEngine.UIObject Node_item;
	///<summary>按钮</summary>
	public ShineEngine.UIButton Button_item;
	///<summary>物品数量</summary>
	public ShineEngine.UIText item_num;
	///<summary>物品图标</summary>
	public ShineEngine.UIImageLoader item_icon;
	///<summary>货币</summary>
	public ShineEngine.UIObject Node_currency;
	///<summary>按钮</summary>
	public ShineEngine.UIButton Button_currency;
	///<summary>货币数量</summary>
	public ShineEngine.UIText currency_num;
	///<summary>货币图标</summary>
	public ShineEngine.UIImageLoader currency_icon;
    /// <summary>
    /// obj needs a UIElementComponent whose exports array holds at least 31 entries, since slot 30
    /// is the highest read. A shorter array throws IndexOutOfRangeException partway through,
    /// leaving the earlier fields bound and the rest null.
    /// </summary>
    public override void init(UnityEngine.GameObject obj)
    {
        // The base model is set up on obj first, ahead of every registChild call below.
        base.init(obj);
        // The array is read once. Each field's slot is fixed by its position in the sequence
        // below, so any change to the order of exports on the component shifts all later bindings.
        ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        //创建
        Node_gold=new ShineEngine.UIObject();
        Node_gold.name="Node_gold";
        Node_gold.init(exports[0].obj);
        registChild(Node_gold);
        //创建
        Node_gold_bg=new ShineEngine.UIImage();
        Node_gold_bg.name="Node_gold_bg";
        Node_gold_bg.init(exports[1].obj);
        registChild(Node_gold_bg);
        //创建
        Node_gold_Image_gold=new ShineEngine.UIImageLoader();
        Node_gold_Image_gold.name="Node_gold_Image_gold";
        Node_gold_Image_gold.init(exports[2].obj);
        registChild(Node_gold_Image_gold);
        //创建
        Node_gold_Image_add=new ShineEngine.UIImage();
        Node_gold_Image_add.name="Node_gold_Image_add";
        Node_gold_Image_add.init(exports[3].obj);
        registChild(Node_gold_Image_add);
        //创建
        Node_gold_Button_gold=new ShineEngine.UIButton();
        Node_gold_Button_gold.name="Node_gold_Button_gold";
        Node_gold_Button_gold.init(exports[4].obj);
        registChild(Node_gold_Button_gold);
        //创建
        Node_gold_Button_gold_Text_num=new ShineEngine.UIText();
        Node_gold_Button_gold_Text_num.name="Node_gold_Button_gold_Text_num";
        Node_gold_Button_gold_Text_num.init(exports[5].obj);
        registChild(Node_gold_Button_gold_Text_num);
        //创建
        Node_gold_Button_gold_Image_red=new ShineEngine.UIImage();
        Node_gold_Button_gold_Image_red.name="Node_gold_Button_gold_Image_red";
        Node_gold_Button_gold_Image_red.init(exports[6].obj);
        registChild(Node_gold_Button_gold_Image_red);
        //创建
        addNum=new ShineEngine.UIText();
        // addNum takes slot 7, between the gold group (slots 0 to 6) and Node_star at slot 8.
        addNum.name="addNum";
        addNum.init(exports[7].obj);
        registChild(addNum);
        //创建
        Node_star=new ShineEngine.UIObject();
        Node_star.name="Node_star";
        Node_star.init(exports[8].obj);
        registChild(Node_star);
        //创建
        Node_star_bg=new ShineEngine.UIImage();
        Node_star_bg.name="Node_star_bg";
        Node_star_bg.init(exports[9].obj);
        registChild(Node_star_bg);
        //创建
        Node_star_Image=new ShineEngine.UIButton();
        Node_star_Image.name="Node_star_Image";
        Node_star_Image.init(exports[10].obj);
        registChild(Node_star_Image);
        //创建
        Node_star_Image_star=new ShineEngine.UIImageLoader();
        Node_star_Image_star.name="Node_star_Image_star";
        Node_star_Image_star.init(exports[11].obj);
        registChild(Node_star_Image_star);
        //创建
        Node_star_Text_num=new ShineEngine.UIText();
        Node_star_Text_num.name="Node_star_Text_num";
        Node_star_Text_num.init(exports[12].obj);
        registChild(Node_star_Text_num);
        //创建
        Node_prosperity=new ShineEngine.UIObject();
        Node_prosperity.name="Node_prosperity";
        Node_prosperity.init(exports[13].obj);
        registChild(Node_prosperity);
        //创建
        Button_prosperity=new ShineEngine.UIButton();
        Button_prosperity.name="Button_prosperity";
        Button_prosperity.init(exports[14].obj);
        registChild(Button_prosperity);
        //创建
        Image_prosperity=new ShineEngine.UIImageLoader();
        Image_prosperity.name="Image_prosperity";
        Image_prosperity.init(exports[15].obj);
        registChild(Image_prosperity);
        //创建
        Text_prosperity_level=new ShineEngine.UIText();
        Text_prosperity_level.name="Text_prosperity_level";
        Text_prosperity_level.init(exports[16].obj);
        registChild(Text_prosperity_level);
        //创建
        Text_prosperity_num=new ShineEngine.UIText();
        Text_prosperity_num.name="Text_prosperity_num";
        Text_prosperity_num.init(exports[17].obj);
        registChild(Text_prosperity_num);
        //创建
        Image_prosperity_bar=new ShineEngine.UIImage();
        Image_prosperity_bar.name="Image_prosperity_bar";
        Image_prosperity_bar.init(exports[18].obj);
        registChild(Image_prosperity_bar);
        //创建
        red_prosperity=new ShineEngine.UIImage();
        red_prosperity.name="red_prosperity";
        red_prosperity.init(exports[19].obj);
        registChild(red_prosperity);
        //创建
        Node_prosperity_bg=new ShineEngine.UIImage();
        Node_prosperity_bg.name="Node_prosperity_bg";
        Node_prosperity_bg.init(exports[20].obj);
        registChild(Node_prosperity_bg);
        //创建
        root=new ShineEngine.UIObject();
        root.name="root";
        root.init(exports[21].obj);
        registChild(root);
        //创建
        Spine_coin=new ShineEngine.UIObject();
        Spine_coin.name="Spine_coin";
        Spine_coin.init(exports[22].obj);
        registChild(Spine_coin);
        //创建
        Node_item=new ShineEngine.UIObject();
        Node_item.name="Node_item";
        Node_item.init(exports[23].obj);
        registChild(Node_item);
        //创建
        Button_item=new ShineEngine.UIButton();
        Button_item.name="Button_item";
        Button_item.init(exports[24].obj);
        registChild(Button_item);
        //创建
        item_num=new ShineEngine.UIText();
        item_num.name="item_num";
        item_num.init(exports[25].obj);
        registChild(item_num);
        //创建
        item_icon=new ShineEngine.UIImageLoader();
        item_icon.name="item_icon";
        item_icon.init(exports[26].obj);
        registChild(item_icon);
        //创建
        Node_currency=new ShineEngine.UIObject();
        Node_currency.name="Node_currency";
        Node_currency.init(exports[27].obj);
        registChild(Node_currency);
        //创建
        Button_currency=new ShineEngine.UIButton();
        Button_currency.name="Button_currency";
        Button_currency.init(exports[28].obj);
        registChild(Button_currency);
        //创建
        currency_num=new ShineEngine.UIText();
        currency_num.name="currency_num";
        currency_num.init(exports[29].obj);
        registChild(currency_num);
        //创建
        currency_icon=new ShineEngine.UIImageLoader();
        currency_icon.name="currency_icon";
        currency_icon.init(exports[30].obj);
        // currency_icon at slot 30 is the last binding; it sets the 31-entry minimum.
        registChild(currency_icon);
    }
}
