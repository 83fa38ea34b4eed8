/*
 * Binds the rule-notice popup of the monopoly mode to typed wrappers. init takes six exports in
 * fixed order from the root's UIElementComponent, and names, initialises and registers each one as
 * a child.
 */
using ShineEngine;

/// <summary>
/// (大富翁)详见规则-ui
/// </summary>
public class UIModel_monopolyNoticeUI:UIModel
{
    public UIText txt_title;
    public UIRawImageLoader img_icon;
    public UIButton Button_level;
    public UIText txt_dse;
    public UIElement_node_time node_time;
    public UIImage btn_close;

    ///<summary>
    ///初始化
    ///</summary>
    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        var exports = obj.transform.GetComponent<UIElementComponent>().exports;
        this.txt_title = new UIText(){name="txt_title"};this.txt_title.init(exports[0].obj);this.registChild(this.txt_title);
        this.img_icon = new UIRawImageLoader(){name="img_icon"};this.img_icon.init(exports[1].obj);this.registChild(this.img_icon);
        this.Button_level = new UIButton(){name="Button_level"};this.Button_level.init(exports[2].obj);this.registChild(this.Button_level);
        this.txt_dse = new UIText(){name="txt_dse"};this.txt_dse.init(exports[3].obj);this.registChild(this.txt_dse);
        // Export 4 is wrapped by a nested element model rather than a plain object.
        this.node_time = new UIElement_node_time(){name="node_time"};this.node_time.init(exports[4].obj);this.registChild(this.node_time);
        // btn_close is wrapped as a UIImage, not a UIButton, at export 5.
        this.btn_close = new UIImage(){name="btn_close"};this.btn_close.init(exports[5].obj);this.registChild(this.btn_close);
    }
}
