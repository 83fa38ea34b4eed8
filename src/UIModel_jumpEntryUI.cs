/*
 * Binds export 0 of a UI GameObject as a scroll view of UIElement_jumpEntryItem and export 1 as a
 * button.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
///  auto make
/// </summary>
public class UIModel_jumpEntryUI : UIModel
{
    public UISScrollView<UIElement_jumpEntryItem> rank_sScrollView;
    public UIButton Button;

    public override void init(GameObject obj)
    {
        
        base.init(obj);
        var list = obj.transform.GetComponent<UIElementComponent>().exports;
        
        rank_sScrollView=new UISScrollView<UIElement_jumpEntryItem>();
        // The item factory is set before init, so it is already in place when init runs. Each call
        // returns a new UIElement_jumpEntryItem.
        rank_sScrollView.setCreateFunc(() =>
        {
            return new UIElement_jumpEntryItem();
        });
        rank_sScrollView.name="rank_sScrollView";
        rank_sScrollView.init(list[0].obj);
        registChild(rank_sScrollView);
        
        Button=new UIButton();
        Button.name="Button";
        Button.init(list[1].obj);
        registChild(Button);
        
    }
}
