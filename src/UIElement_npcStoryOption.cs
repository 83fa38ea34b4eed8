/*
 * Binds a story option screen's fourteen exports: four nested dialog option nodes in slots 0 to 3,
 * then an option root, a raw image, left and right buttons each followed by its image, an NPC
 * object, explanation text and image, and a root. Each export is wrapped in its typed widget,
 * named, initialized and registered as a child, in index order.
 */
using ShineEngine;
using UnityEngine;
using UEObject = UnityEngine.Object;

public class UIElement_npcStoryOption:UIElement
{
    /// <summary>
    /// Option nodes 0 to 3 map to exports 0 to 3 in the same order.
    /// </summary>
    public UIElement_npcStoryDialogOptionNode npcStoryDialogOptionNode0;
    public UIElement_npcStoryDialogOptionNode npcStoryDialogOptionNode1;
    public UIElement_npcStoryDialogOptionNode npcStoryDialogOptionNode2;
    public UIElement_npcStoryDialogOptionNode npcStoryDialogOptionNode3;
    public UIObject optionRoot;
    public UIRawImage RawImage;
    public UIButton LeftBtn;
    public UIImage Left_Image;
    public UIButton RightBtn;
    public UIImage Right_Image;
    public UIObject NPC;
    public UIText explainContent;
    public UIImage explain;
    public UIObject root;
    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        // Each option node runs its own init on its export, so exports 0 to 3 each need a
        // UIElementComponent with at least six exports of their own; an exception there stops this
        // init and leaves the later fields of this element unset.
        npcStoryDialogOptionNode0=new UIElement_npcStoryDialogOptionNode();
        npcStoryDialogOptionNode0.name="npcStoryDialogOptionNode0";
        npcStoryDialogOptionNode0.init(exports[0].obj);
        registChild(npcStoryDialogOptionNode0);
        npcStoryDialogOptionNode1=new UIElement_npcStoryDialogOptionNode();
        npcStoryDialogOptionNode1.name="npcStoryDialogOptionNode1";
        npcStoryDialogOptionNode1.init(exports[1].obj);
        registChild(npcStoryDialogOptionNode1);
        npcStoryDialogOptionNode2=new UIElement_npcStoryDialogOptionNode();
        npcStoryDialogOptionNode2.name="npcStoryDialogOptionNode2";
        npcStoryDialogOptionNode2.init(exports[2].obj);
        registChild(npcStoryDialogOptionNode2);
        npcStoryDialogOptionNode3=new UIElement_npcStoryDialogOptionNode();
        npcStoryDialogOptionNode3.name="npcStoryDialogOptionNode3";
        npcStoryDialogOptionNode3.init(exports[3].obj);
        registChild(npcStoryDialogOptionNode3);
        // From optionRoot on, the export index runs four ahead of the plain widgets' position:
        // optionRoot is exports[4] and root is exports[13].
        optionRoot=new UIObject();
        optionRoot.name="optionRoot";
        optionRoot.init(exports[4].obj);
        registChild(optionRoot);
        RawImage=new UIRawImage();
        RawImage.name="RawImage";
        RawImage.init(exports[5].obj);
        registChild(RawImage);
        // Left and right controls are bound as button-then-image pairs, at 6 and 7 and at 8 and 9.
        LeftBtn=new UIButton();
        LeftBtn.name="LeftBtn";
        LeftBtn.init(exports[6].obj);
        registChild(LeftBtn);
        Left_Image=new UIImage();
        Left_Image.name="Left_Image";
        Left_Image.init(exports[7].obj);
        registChild(Left_Image);
        RightBtn=new UIButton();
        RightBtn.name="RightBtn";
        RightBtn.init(exports[8].obj);
        registChild(RightBtn);
        Right_Image=new UIImage();
        Right_Image.name="Right_Image";
        Right_Image.init(exports[9].obj);
        registChild(Right_Image);
        NPC=new UIObject();
        NPC.name="NPC";
        NPC.init(exports[10].obj);
        registChild(NPC);
        explainContent=new UIText();
        explainContent.name="explainContent";
        explainContent.init(exports[11].obj);
        registChild(explainContent);
        explain=new UIImage();
        explain.name="explain";
        explain.init(exports[12].obj);
        registChild(explain);
        root=new UIObject();
        root.name="root";
        root.init(exports[13].obj);
        registChild(root);
    }
}
