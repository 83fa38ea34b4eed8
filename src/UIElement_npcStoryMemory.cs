/*
 * Binds a memory panel's six exports to widgets: a mask button, images, plain objects and one
 * nested memory item element. Each slot is wrapped, named, initialized on its export object and
 * registered as a child in export order.
 */
using ShineEngine;
using UnityEngine;
using UEObject = UnityEngine.Object;

public class UIElement_npcStoryMemory:UIElement
{
    public UIButton btnMask;
    public UIImage memory;
    public UIElement_npcStoryMemoryItem memoryItem;
    public UIObject memoryItemContent;
    public UIImage scrollView;
    public UIObject memoryDefalutItem;
    public override void init(GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        btnMask=new UIButton();
        btnMask.name="btnMask";
        btnMask.init(exports[0].obj);
        registChild(btnMask);
        memory=new UIImage();
        memory.name="memory";
        memory.init(exports[1].obj);
        registChild(memory);
        // The nested element runs its own init on exports[2].obj, so that object needs its own
        // UIElementComponent with at least eight exports for UIElement_npcStoryMemoryItem to bind.
        memoryItem=new UIElement_npcStoryMemoryItem();
        memoryItem.name="memoryItem";
        memoryItem.init(exports[2].obj);
        registChild(memoryItem);
        memoryItemContent=new UIObject();
        memoryItemContent.name="memoryItemContent";
        memoryItemContent.init(exports[3].obj);
        registChild(memoryItemContent);
        scrollView=new UIImage();
        scrollView.name="scrollView";
        scrollView.init(exports[4].obj);
        registChild(scrollView);
        memoryDefalutItem=new UIObject();
        memoryDefalutItem.name="memoryDefalutItem";
        memoryDefalutItem.init(exports[5].obj);
        registChild(memoryDefalutItem);
    }
}
