/*
 * Binds the prefab of the monopoly play screen to typed wrappers. init reads the export list of
 * the UIElementComponent on the root object and hands each entry, by its fixed position, to a
 * newly built wrapper: a button, text, image, image loader, raw image, nested element model or
 * plain object. Each wrapper gets its name before its own init runs, and is then registered as a
 * child of this model. The fields map to export indices 0 to 34 in declaration order.
 */
using ShineEngine;

/// <summary>
/// 大富翁(玩法UI)
/// </summary>
public class UIModel_monopolyNewUI:UIModel
{
    /// <summary>
    /// Every public field stays null until init assigns it, so nothing may read these handles
    /// before init has run on the model.
    /// </summary>
    public UIButton Button_close;
    public UIButton Button_help;
    public UIObject player;
    public UIImageLoader head;
    public UIObject Map;
    public UIText Text_time;
    public UIObject dice;
    public UIRawImage DiceTexture;
    /// <summary>
    /// cubeItem and game1 are typed as element models rather than base widgets, so exports 8 and 21
    /// are built through their own classes.
    /// </summary>
    public UIElement_monopolyNewCubeItem cubeItem;
    public UIObject diceSpineAnim;
    public UIObject playerNor;
    public UIRawImage diceRewImg;
    public UIImage touchMask;
    public UIObject exchange;
    public UIButton Button;
    public UIText Text_num;
    public UIObject monopolyCard;
    public UIText Text_num_1;
    public UIText Text_desc;
    public UIImage Image_mask;
    public UIImageLoader Image_random;
    public UIElement_monopolyNewGame1 game1;
    public UIImage Image_red;
    public UIButton dseBtn;
    public UIButton addBtn;
    public UIButton playBtn;
    public UIText dseCount;
    public UIImageLoader rat;
    public UIObject reward;
    public UIText Text_collect;
    public UIImage Image_icon;
    public UIObject player_score;
    public UIText Text_title;
    public UIButton reward_icon;
    public UIButton reward_icon_add;

    ///<summary>
    ///初始化
    ///</summary>
    public override void init(UnityEngine.GameObject obj)
    {
        // The base model is initialised on the root object before any child is built or
        // registered.
        base.init(obj);
        // Positions in this export list are the contract with the prefab. Inserting, removing or
        // reordering an export shifts every later index, which binds the wrong objects. A list
        // with fewer than 35 entries makes the indexing below fail.
        var exports = obj.transform.GetComponent<UIElementComponent>().exports;
        // Each line follows one pattern: construct, set name, init on the exported object, then
        // registChild. A child is therefore registered only after its own init has run.
        this.Button_close = new UIButton(){name="Button_close"};this.Button_close.init(exports[0].obj);this.registChild(this.Button_close);
        this.Button_help = new UIButton(){name="Button_help"};this.Button_help.init(exports[1].obj);this.registChild(this.Button_help);
        // Plain objects get their name by assignment after construction instead of through an
        // initializer. The effect is the same, because the name is still set before init.
        this.player = new UIObject();this.player.name="player";this.player.init(exports[2].obj);this.registChild(this.player);
        this.head = new UIImageLoader(){name="head"};this.head.init(exports[3].obj);this.registChild(this.head);
        this.Map = new UIObject();this.Map.name="Map";this.Map.init(exports[4].obj);this.registChild(this.Map);
        this.Text_time = new UIText(){name="Text_time"};this.Text_time.init(exports[5].obj);this.registChild(this.Text_time);
        this.dice = new UIObject();this.dice.name="dice";this.dice.init(exports[6].obj);this.registChild(this.dice);
        this.DiceTexture = new UIRawImage(){name="DiceTexture"};this.DiceTexture.init(exports[7].obj);this.registChild(this.DiceTexture);
        // Export 8 becomes the nested cube element model, wired the same way as the simple
        // widgets.
        this.cubeItem = new UIElement_monopolyNewCubeItem(){name="cubeItem"};this.cubeItem.init(exports[8].obj);this.registChild(this.cubeItem);
        this.diceSpineAnim = new UIObject();this.diceSpineAnim.name="diceSpineAnim";this.diceSpineAnim.init(exports[9].obj);this.registChild(this.diceSpineAnim);
        this.playerNor = new UIObject();this.playerNor.name="playerNor";this.playerNor.init(exports[10].obj);this.registChild(this.playerNor);
        this.diceRewImg = new UIRawImage(){name="diceRewImg"};this.diceRewImg.init(exports[11].obj);this.registChild(this.diceRewImg);
        this.touchMask = new UIImage(){name="touchMask"};this.touchMask.init(exports[12].obj);this.registChild(this.touchMask);
        this.exchange = new UIObject();this.exchange.name="exchange";this.exchange.init(exports[13].obj);this.registChild(this.exchange);
        this.Button = new UIButton(){name="Button"};this.Button.init(exports[14].obj);this.registChild(this.Button);
        this.Text_num = new UIText(){name="Text_num"};this.Text_num.init(exports[15].obj);this.registChild(this.Text_num);
        this.monopolyCard = new UIObject();this.monopolyCard.name="monopolyCard";this.monopolyCard.init(exports[16].obj);this.registChild(this.monopolyCard);
        // Text_num_1 is a separate text at export 17, apart from Text_num at export 15.
        this.Text_num_1 = new UIText(){name="Text_num_1"};this.Text_num_1.init(exports[17].obj);this.registChild(this.Text_num_1);
        this.Text_desc = new UIText(){name="Text_desc"};this.Text_desc.init(exports[18].obj);this.registChild(this.Text_desc);
        this.Image_mask = new UIImage(){name="Image_mask"};this.Image_mask.init(exports[19].obj);this.registChild(this.Image_mask);
        this.Image_random = new UIImageLoader(){name="Image_random"};this.Image_random.init(exports[20].obj);this.registChild(this.Image_random);
        // Export 21 becomes the nested game element model, registered like every other child.
        this.game1 = new UIElement_monopolyNewGame1(){name="game1"};this.game1.init(exports[21].obj);this.registChild(this.game1);
        this.Image_red = new UIImage(){name="Image_red"};this.Image_red.init(exports[22].obj);this.registChild(this.Image_red);
        this.dseBtn = new UIButton(){name="dseBtn"};this.dseBtn.init(exports[23].obj);this.registChild(this.dseBtn);
        this.addBtn = new UIButton(){name="addBtn"};this.addBtn.init(exports[24].obj);this.registChild(this.addBtn);
        this.playBtn = new UIButton(){name="playBtn"};this.playBtn.init(exports[25].obj);this.registChild(this.playBtn);
        this.dseCount = new UIText(){name="dseCount"};this.dseCount.init(exports[26].obj);this.registChild(this.dseCount);
        this.rat = new UIImageLoader(){name="rat"};this.rat.init(exports[27].obj);this.registChild(this.rat);
        this.reward = new UIObject();this.reward.name="reward";this.reward.init(exports[28].obj);this.registChild(this.reward);
        this.Text_collect = new UIText(){name="Text_collect"};this.Text_collect.init(exports[29].obj);this.registChild(this.Text_collect);
        this.Image_icon = new UIImage(){name="Image_icon"};this.Image_icon.init(exports[30].obj);this.registChild(this.Image_icon);
        this.player_score = new UIObject();this.player_score.name="player_score";this.player_score.init(exports[31].obj);this.registChild(this.player_score);
        this.Text_title = new UIText(){name="Text_title"};this.Text_title.init(exports[32].obj);this.registChild(this.Text_title);
        this.reward_icon = new UIButton(){name="reward_icon"};this.reward_icon.init(exports[33].obj);this.registChild(this.reward_icon);
        // Export 34 is the last index read, which is why the prefab must expose at least 35
        // entries.
        this.reward_icon_add = new UIButton(){name="reward_icon_add"};this.reward_icon_add.init(exports[34].obj);this.registChild(this.reward_icon_add);
    }
}
