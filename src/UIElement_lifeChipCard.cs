/*
 * Binds the fifteen widgets of a life chip card. init runs the base setup and reads the exports
 * array from the root's UIElementComponent. It walks indices 0 to 14 in order, creating a wrapper
 * of each field's type, naming it after the field, initializing it on that export's GameObject and
 * registering it as a child. Children therefore register in export order.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_lifeChipCard:UIElement
{
    public UIObject card;
    public UIObject front;
    public UIImageLoader Image;
    public UIImage Image_new;
    public UIObject grid_level;
    public UIImage Image_name;
    public UIText Text_name;
    public UIObject transformation;
    public UIImageLoader Image_gold;
    public UIText Text_num;
    public UIObject back;
    public UIImage Image_back;
    public UIImage Image_white;
    public UIImage Image_mask;
    public UIButton Button_card;

    public override void init(GameObject obj)
    {
        base.init(obj);

        // The array must hold at least fifteen entries. With fourteen, for example, the
        // Button_card init throws after fourteen children are registered, leaving Button_card
        // created but neither initialized nor registered.
        ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;

        // Three plain UIObject groups are bound at indices 0, 1 and 10 (card, front, back). The
        // images and texts between them take their indices in field order.
        card=new UIObject();
        card.name="card";
        card.init(exports[0].obj);
        registChild(card);
        front=new UIObject();
        front.name="front";
        front.init(exports[1].obj);
        registChild(front);
        Image=new UIImageLoader();
        Image.name="Image";
        Image.init(exports[2].obj);
        registChild(Image);
        Image_new=new UIImage();
        Image_new.name="Image_new";
        Image_new.init(exports[3].obj);
        registChild(Image_new);
        grid_level=new UIObject();
        grid_level.name="grid_level";
        grid_level.init(exports[4].obj);
        registChild(grid_level);
        Image_name=new UIImage();
        Image_name.name="Image_name";
        Image_name.init(exports[5].obj);
        registChild(Image_name);
        Text_name=new UIText();
        Text_name.name="Text_name";
        Text_name.init(exports[6].obj);
        registChild(Text_name);
        transformation=new UIObject();
        transformation.name="transformation";
        transformation.init(exports[7].obj);
        registChild(transformation);
        Image_gold=new UIImageLoader();
        Image_gold.name="Image_gold";
        Image_gold.init(exports[8].obj);
        registChild(Image_gold);
        Text_num=new UIText();
        Text_num.name="Text_num";
        Text_num.init(exports[9].obj);
        registChild(Text_num);
        back=new UIObject();
        back.name="back";
        back.init(exports[10].obj);
        registChild(back);
        Image_back=new UIImage();
        Image_back.name="Image_back";
        Image_back.init(exports[11].obj);
        registChild(Image_back);
        Image_white=new UIImage();
        Image_white.name="Image_white";
        Image_white.init(exports[12].obj);
        registChild(Image_white);
        Image_mask=new UIImage();
        Image_mask.name="Image_mask";
        Image_mask.init(exports[13].obj);
        registChild(Image_mask);
        Button_card=new UIButton();
        Button_card.name="Button_card";
        Button_card.init(exports[14].obj);
        registChild(Button_card);
    }
}
