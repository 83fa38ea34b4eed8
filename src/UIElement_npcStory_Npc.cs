/*
 * Binds an NPC display's two exports to widgets: a skeleton graphic loader at index 0 and an image
 * loader at index 1, each named, initialized and registered as a child in that order.
 */
using ShineEngine;
using UnityEngine;
using UEObject = UnityEngine.Object;

public class UIElement_npcStory_Npc:UIElement
{
    public UISkeletonGraphicLoader npcl1;
    public UIImageLoader npcl_image1;
    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        npcl1=new UISkeletonGraphicLoader();
        npcl1.name="npcl1";
        npcl1.init(exports[0].obj);
        registChild(npcl1);
        npcl_image1=new UIImageLoader();
        npcl_image1.name="npcl_image1";
        npcl_image1.init(exports[1].obj);
        registChild(npcl_image1);
    }
}
