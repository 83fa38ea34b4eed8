/// <summary>
/// Attaches fifteen child wrappers to the objects exported by a GameObject's UIElementComponent,
/// matching each field to one array position, from tag at 0 to des at 14. The wrappers are images,
/// texts, a button, a raw image and plain UIObject containers. Each is built, named, initialised
/// with its entry's object and handed to registChild before the next one starts, and the fields
/// remain null until init runs.
/// </summary>
public class UIElement_speciallyShopLink:ShineEngine.UIElement
{
    public ShineEngine.UIImage tag;
    public ShineEngine.UIText Text_tag;
    public ShineEngine.UIButton Button;
    public ShineEngine.UIRawImage _effect;
    public ShineEngine.UIObject money;
    public ShineEngine.UIImage moneyIcon;
    public ShineEngine.UIText moneyText;
    public ShineEngine.UIObject ad;
    public ShineEngine.UIText admoneyText;
    public ShineEngine.UIObject reward;
    public ShineEngine.UIText after_gold;
    public ShineEngine.UIObject item1;
    public ShineEngine.UIObject item2;
    public ShineEngine.UIObject item3;
    public ShineEngine.UIText des;
public override void init(UnityEngine.GameObject obj)
{
	base.init(obj);
	// At least 15 exports are needed because index 14 is the last one read. A shorter array throws
	// after the earlier children have been registered.
	ShineEngine.ElementInfo[] infos=obj.transform.GetComponent< ShineEngine.UIElementComponent>().exports;
	tag=new ShineEngine.UIImage();
	tag.name="tag";
	tag.init(infos[0].obj);
	registChild(tag);
	Text_tag=new ShineEngine.UIText();
	Text_tag.name="Text_tag";
	Text_tag.init(infos[1].obj);
	registChild(Text_tag);
	Button=new ShineEngine.UIButton();
	Button.name="Button";
	Button.init(infos[2].obj);
	registChild(Button);
	_effect=new ShineEngine.UIRawImage();
	_effect.name="_effect";
	_effect.init(infos[3].obj);
	registChild(_effect);
	money=new ShineEngine.UIObject();
	money.name="money";
	money.init(infos[4].obj);
	registChild(money);
	moneyIcon=new ShineEngine.UIImage();
	moneyIcon.name="moneyIcon";
	moneyIcon.init(infos[5].obj);
	registChild(moneyIcon);
	moneyText=new ShineEngine.UIText();
	moneyText.name="moneyText";
	moneyText.init(infos[6].obj);
	registChild(moneyText);
	ad=new ShineEngine.UIObject();
	ad.name="ad";
	ad.init(infos[7].obj);
	registChild(ad);
	admoneyText=new ShineEngine.UIText();
	admoneyText.name="admoneyText";
	admoneyText.init(infos[8].obj);
	registChild(admoneyText);
	reward=new ShineEngine.UIObject();
	reward.name="reward";
	reward.init(infos[9].obj);
	registChild(reward);
	after_gold=new ShineEngine.UIText();
	after_gold.name="after_gold";
	after_gold.init(infos[10].obj);
	registChild(after_gold);
	// item1, item2 and item3 take consecutive entries 11, 12 and 13, with des following at 14.
	// Inserting an export among them moves des onto a different object.
	item1=new ShineEngine.UIObject();
	item1.name="item1";
	item1.init(infos[11].obj);
	registChild(item1);
	item2=new ShineEngine.UIObject();
	item2.name="item2";
	item2.init(infos[12].obj);
	registChild(item2);
	item3=new ShineEngine.UIObject();
	item3.name="item3";
	item3.init(infos[13].obj);
	registChild(item3);
	des=new ShineEngine.UIText();
	des.name="des";
	des.init(infos[14].obj);
	registChild(des);
}
}
