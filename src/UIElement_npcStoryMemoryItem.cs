/*
 * Binds one memory entry's eight exports, three container widgets followed by five texts; init
 * wraps each export in its typed widget, names it, initializes it and registers it as a child,
 * strictly by index.
 */
using ShineEngine;
using UnityEngine;
using UEObject = UnityEngine.Object;

public class UIElement_npcStoryMemoryItem:UIElement
{
    public UIObject otherItem;
    public UIObject ownItem;
    public UIImage voiceOverItem;
    public UIText otherName;
    public UIText otherContent;
    public UIText ownName;
    public UIText ownContent;
    public UIText voiceOverContent;
    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        // Indices 0 to 2 are the containers (otherItem, ownItem, voiceOverItem) and 3 to 7 the
        // texts, so moving an object in the prefab's export list shifts every binding after it.
        otherItem=new UIObject();
        otherItem.name="otherItem";
        otherItem.init(exports[0].obj);
        registChild(otherItem);
        ownItem=new UIObject();
        ownItem.name="ownItem";
        ownItem.init(exports[1].obj);
        registChild(ownItem);
        // voiceOverItem is bound as an image, unlike the two UIObject containers before it.
        voiceOverItem=new UIImage();
        voiceOverItem.name="voiceOverItem";
        voiceOverItem.init(exports[2].obj);
        registChild(voiceOverItem);
        otherName=new UIText();
        otherName.name="otherName";
        otherName.init(exports[3].obj);
        registChild(otherName);
        otherContent=new UIText();
        otherContent.name="otherContent";
        otherContent.init(exports[4].obj);
        registChild(otherContent);
        ownName=new UIText();
        ownName.name="ownName";
        ownName.init(exports[5].obj);
        registChild(ownName);
        ownContent=new UIText();
        ownContent.name="ownContent";
        ownContent.init(exports[6].obj);
        registChild(ownContent);
        voiceOverContent=new UIText();
        voiceOverContent.name="voiceOverContent";
        voiceOverContent.init(exports[7].obj);
        registChild(voiceOverContent);
    }
}
