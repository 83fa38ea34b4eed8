/*
 * Binds the team treasure row prefab to eighteen typed wrappers. init runs base.init and reads the
 * exports array of the UIElementComponent on obj. Each entry from 0 to 17 then gets a wrapper of
 * the matching kind, which is named after its field, initialized on that entry's GameObject and
 * registered with registChild. UIElement_communityTeamTreasureRankingitem builds two of these for
 * each ranking row.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElement_communityTeamTreasureItem:ShineEngine.UIElement
{
	public ShineEngine.UIImage Image_lock;
	public ShineEngine.UIButton Button_reward;
	public ShineEngine.UIImage Image_number1;
	public ShineEngine.UIImage Image_number2;
	public ShineEngine.UIImage Image_number3;
	public ShineEngine.UIImage Image_number4;
	public ShineEngine.UIText Text_index;
	public ShineEngine.UIButton Button_head;
	public ShineEngine.UIImageLoader Image_border;
	public ShineEngine.UIImageLoader Image_head;
	public ShineEngine.UIText Text_name;
	public ShineEngine.UIObject root;
	public ShineEngine.UIImage Image_bg_other;
	public ShineEngine.UIText Text_val;
	public ShineEngine.UIObject Image_reward;
	public ShineEngine.UIImage Image_reward_1;
	public ShineEngine.UIImage Image_reward_2;
	public ShineEngine.UIImage Image_reward_3;
    public override void init(GameObject obj)
    {
        base.init(obj);
        // The binding is purely positional: entry 6 always becomes Text_index and entry 11 always
        // becomes root. Reordering the exports on the prefab therefore swaps which objects the
        // fields point at without any error. A list shorter than 18 entries throws
        // IndexOutOfRangeException at the first missing index, after the earlier children are
        // already registered.
        ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        Image_lock=new ShineEngine.UIImage();
        Image_lock.name= "Image_lock";
        Image_lock.init(infos[0].obj);
        registChild(Image_lock);
        Button_reward=new ShineEngine.UIButton();
        Button_reward.name= "Button_reward";
        Button_reward.init(infos[1].obj);
        registChild(Button_reward);
        // The four number images take consecutive entries 2 to 5. They are separate fields, not an
        // array, so each one is reached by its own name.
        Image_number1=new ShineEngine.UIImage();
        Image_number1.name= "Image_number1";
        Image_number1.init(infos[2].obj);
        registChild(Image_number1);
        Image_number2=new ShineEngine.UIImage();
        Image_number2.name= "Image_number2";
        Image_number2.init(infos[3].obj);
        registChild(Image_number2);
        Image_number3=new ShineEngine.UIImage();
        Image_number3.name= "Image_number3";
        Image_number3.init(infos[4].obj);
        registChild(Image_number3);
        Image_number4=new ShineEngine.UIImage();
        Image_number4.name= "Image_number4";
        Image_number4.init(infos[5].obj);
        registChild(Image_number4);
        Text_index=new ShineEngine.UIText();
        Text_index.name= "Text_index";
        Text_index.init(infos[6].obj);
        registChild(Text_index);
        Button_head=new ShineEngine.UIButton();
        Button_head.name= "Button_head";
        Button_head.init(infos[7].obj);
        registChild(Button_head);
        Image_border=new ShineEngine.UIImageLoader();
        Image_border.name= "Image_border";
        Image_border.init(infos[8].obj);
        registChild(Image_border);
        Image_head=new ShineEngine.UIImageLoader();
        Image_head.name= "Image_head";
        Image_head.init(infos[9].obj);
        registChild(Image_head);
        Text_name=new ShineEngine.UIText();
        Text_name.name= "Text_name";
        Text_name.init(infos[10].obj);
        registChild(Text_name);
        // root at entry 11 and Image_reward at entry 14 are wrapped as the base UIObject, so they
        // get no image or text wrapper.
        root=new ShineEngine.UIObject();
        root.name="root";
        root.init(infos[11].obj);
        registChild(root);
        Image_bg_other=new ShineEngine.UIImage();
        Image_bg_other.name= "Image_bg_other";
        Image_bg_other.init(infos[12].obj);
        registChild(Image_bg_other);
        Text_val=new ShineEngine.UIText();
        Text_val.name= "Text_val";
        Text_val.init(infos[13].obj);
        registChild(Text_val);
        Image_reward=new ShineEngine.UIObject();
        Image_reward.name="Image_reward";
        Image_reward.init(infos[14].obj);
        registChild(Image_reward);
        // Image_reward_1 to Image_reward_3 take the last three entries, 15 to 17, so the prefab
        // needs at least 18 exports for init to finish.
        Image_reward_1=new ShineEngine.UIImage();
        Image_reward_1.name= "Image_reward_1";
        Image_reward_1.init(infos[15].obj);
        registChild(Image_reward_1);
        Image_reward_2=new ShineEngine.UIImage();
        Image_reward_2.name= "Image_reward_2";
        Image_reward_2.init(infos[16].obj);
        registChild(Image_reward_2);
        Image_reward_3=new ShineEngine.UIImage();
        Image_reward_3.name= "Image_reward_3";
        Image_reward_3.init(infos[17].obj);
        registChild(Image_reward_3);
    }
}
