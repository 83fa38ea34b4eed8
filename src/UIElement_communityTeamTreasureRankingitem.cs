/*
 * Builds a ranking row from two UIElement_communityTeamTreasureItem children: export 0 becomes
 * other and export 1 becomes self. Each child's init then binds its own eighteen exports from that
 * entry's GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElement_communityTeamTreasureRankingitem:ShineEngine.UIElement
{
	public UIElement_communityTeamTreasureItem other;
	public UIElement_communityTeamTreasureItem self;
    public override void init(GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        other=new UIElement_communityTeamTreasureItem();
        other.name= "other";
        other.init(infos[0].obj);
        registChild(other);
        self=new UIElement_communityTeamTreasureItem();
        self.name= "self";
        self.init(infos[1].obj);
        registChild(self);
    }
}
