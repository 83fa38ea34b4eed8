/*
 * Binds a treasure reward box prefab. After base.init, exports 0 to 6 are wrapped in order as an
 * effect object, two image loaders, an image, a text, a reward object and the box button. Each
 * wrapper is registered with registChild. Matching is by position alone, so the prefab needs at
 * least seven exports in this order.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElement_communityTeamTreasureRewardItem:ShineEngine.UIElement
{
	public ShineEngine.UIObject effect;
	public ShineEngine.UIImageLoader Image_box_open;
	public ShineEngine.UIImageLoader Image_box;
	public ShineEngine.UIImage Image_open;
	public ShineEngine.UIText Text_val;
	public ShineEngine.UIObject Image_reward;
	public ShineEngine.UIButton Button_box;
    public override void init(GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        effect=new ShineEngine.UIObject();
        effect.name="effect";
        effect.init(infos[0].obj);
        registChild(effect);
        // Image_box_open and Image_box take adjacent entries 1 and 2 and are both loaders, so
        // swapping those exports would swap the fields silently.
        Image_box_open=new ShineEngine.UIImageLoader();
        Image_box_open.name= "Image_box_open";
        Image_box_open.init(infos[1].obj);
        registChild(Image_box_open);
        Image_box=new ShineEngine.UIImageLoader();
        Image_box.name= "Image_box";
        Image_box.init(infos[2].obj);
        registChild(Image_box);
        Image_open=new ShineEngine.UIImage();
        Image_open.name= "Image_open";
        Image_open.init(infos[3].obj);
        registChild(Image_open);
        Text_val=new ShineEngine.UIText();
        Text_val.name= "Text_val";
        Text_val.init(infos[4].obj);
        registChild(Text_val);
        Image_reward=new ShineEngine.UIObject();
        Image_reward.name="Image_reward";
        Image_reward.init(infos[5].obj);
        registChild(Image_reward);
        Button_box=new ShineEngine.UIButton();
        Button_box.name= "Button_box";
        Button_box.init(infos[6].obj);
        registChild(Button_box);
    }
}
