/*
 * Binds seven widgets of a klondike score gift. After the base setup, init walks exports 0 through
 * 6 in order and wraps each GameObject in a text, button, image loader, skeleton graphic or plain
 * object wrapper. It then names each wrapper, initializes it and registers it as a child.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_klondikeScoreGift:UIElement
{
    public UIText Text_number;
    public UIButton Button;
    public UIImageLoader Image;
    public UISkeletonGraphic libao;
    public UIObject eff;
    public UIImageLoader Image_board;
    public UIObject Effect_tail;

    public override void init(GameObject obj)
    {
        base.init(obj);

        // The exports array needs at least seven entries. With fewer, the index read throws, and
        // the widgets bound before it stay registered.
        ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;

        Text_number=new UIText();
        Text_number.name="Text_number";
        Text_number.init(exports[0].obj);
        registChild(Text_number);
        Button=new UIButton();
        Button.name="Button";
        Button.init(exports[1].obj);
        registChild(Button);
        Image=new UIImageLoader();
        Image.name="Image";
        Image.init(exports[2].obj);
        registChild(Image);
        libao=new UISkeletonGraphic();
        libao.name="libao";
        libao.init(exports[3].obj);
        registChild(libao);
        eff=new UIObject();
        eff.name="eff";
        eff.init(exports[4].obj);
        registChild(eff);
        Image_board=new UIImageLoader();
        Image_board.name="Image_board";
        Image_board.init(exports[5].obj);
        registChild(Image_board);
        Effect_tail=new UIObject();
        Effect_tail.name="Effect_tail";
        Effect_tail.init(exports[6].obj);
        registChild(Effect_tail);
    }
}
