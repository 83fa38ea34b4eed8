/*
 * Binds the monopoly ranking screen to typed wrappers by reading twelve exports in fixed order
 * from the root's UIElementComponent. Most entries become plain widgets. ranking is a scroll view
 * whose rows are UIElement_monopolyRankItem, and self is a single standalone instance of that same
 * row type at export 7. Each wrapper is named, initialised on its export and then registered as a
 * child.
 */
using ShineEngine;

/// <summary>
/// 排行界面
/// </summary>
public class UIModel_monopolyRankUI:UIModel
{
    public UIButton Button_close;
    public UIButton Button_help;
    public UIObject node_time;
    /// <summary>
    /// The row type of this generic scroll view is fixed here, and its row factory is supplied in
    /// init.
    /// </summary>
    public UISScrollView<UIElement_monopolyRankItem> ranking;
    public UIText Image_title;
    public UIObject top;
    public UIObject bottom;
    public UIElement_monopolyRankItem self;
    public UIObject mail;
    public UIText mailText;
    public UIObject empty;
    public UIObject nor;

    ///<summary>
    ///初始化
    ///</summary>
    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        var exports = obj.transform.GetComponent<UIElementComponent>().exports;
        this.Button_close = new UIButton(){name="Button_close"};this.Button_close.init(exports[0].obj);this.registChild(this.Button_close);
        this.Button_help = new UIButton(){name="Button_help"};this.Button_help.init(exports[1].obj);this.registChild(this.Button_help);
        this.node_time = new UIObject();this.node_time.name="node_time";this.node_time.init(exports[2].obj);this.registChild(this.node_time);
        // The row factory is set before init and registration, so it is already in place when the
        // scroll view initialises. Each call returns a fresh UIElement_monopolyRankItem.
        this.ranking = new UISScrollView<UIElement_monopolyRankItem>();this.ranking.setCreateFunc(()=>{return new UIElement_monopolyRankItem();});this.ranking.name="ranking";this.ranking.init(exports[3].obj);this.registChild(this.ranking);
        this.Image_title = new UIText(){name="Image_title"};this.Image_title.init(exports[4].obj);this.registChild(this.Image_title);
        this.top = new UIObject();this.top.name="top";this.top.init(exports[5].obj);this.registChild(this.top);
        this.bottom = new UIObject();this.bottom.name="bottom";this.bottom.init(exports[6].obj);this.registChild(this.bottom);
        // self uses the same row class as the scroll view but sits outside it, bound directly to
        // export 7.
        this.self = new UIElement_monopolyRankItem(){name="self"};this.self.init(exports[7].obj);this.registChild(this.self);
        this.mail = new UIObject();this.mail.name="mail";this.mail.init(exports[8].obj);this.registChild(this.mail);
        this.mailText = new UIText(){name="mailText"};this.mailText.init(exports[9].obj);this.registChild(this.mailText);
        this.empty = new UIObject();this.empty.name="empty";this.empty.init(exports[10].obj);this.registChild(this.empty);
        this.nor = new UIObject();this.nor.name="nor";this.nor.init(exports[11].obj);this.registChild(this.nor);
    }
}
