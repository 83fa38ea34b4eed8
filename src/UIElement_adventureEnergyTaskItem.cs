/*
 * Binds eleven exported objects to typed wrappers by fixed index 0 to 10: an icon and title, a
 * progress fill image and its text, a reward group, a receive button with its text, a completed
 * image and an effect object. init names each wrapper, initializes it on its exported object and
 * registers it as a child, so all fields stay null until it runs.
 */
using ShineEngine;
using UnityEngine;

public class UIElement_adventureEnergyTaskItem:UIElement
{
    public UIImageLoader Image_icon;
    public UIText Text_title;
    public UIImage progress_fill;
    public UIText progress_txt;
    public UIObject rewardRoot;
    public UIImageLoader Image_reward;
    public UIText Text_rewardNum;
    public UIButton Button_receive;
    public UIText Text_receive;
    public UIImage Image_completed;
    public UIObject Effect_complete;
		
    public override void init(GameObject obj)
    {
        base.init(obj);
        // Index order is the contract with the prefab. Inserting an export shifts every later slot
        // and binds wrappers to the wrong objects, and fewer than eleven entries throws
        // IndexOutOfRangeException.
        ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports as ElementInfo[];
        Image_icon=new UIImageLoader();
        Image_icon.name="Image_icon";
        Image_icon.init(exports[0].obj);
        this.registChild(Image_icon);
        Text_title=new UIText();
        Text_title.name="Text_title";
        Text_title.init(exports[1].obj);
        this.registChild(Text_title);
        progress_fill=new UIImage();
        progress_fill.name="progress_fill";
        progress_fill.init(exports[2].obj);
        this.registChild(progress_fill);
        progress_txt=new UIText();
        progress_txt.name="progress_txt";
        progress_txt.init(exports[3].obj);
        this.registChild(progress_txt);
        // rewardRoot, Image_reward and Text_rewardNum take slots 4 to 6, and each is registered on
        // this element directly, not under rewardRoot.
        rewardRoot=new UIObject();
        rewardRoot.name="rewardRoot";
        rewardRoot.init(exports[4].obj);
        this.registChild(rewardRoot);
        Image_reward=new UIImageLoader();
        Image_reward.name="Image_reward";
        Image_reward.init(exports[5].obj);
        this.registChild(Image_reward);
        Text_rewardNum=new UIText();
        Text_rewardNum.name="Text_rewardNum";
        Text_rewardNum.init(exports[6].obj);
        this.registChild(Text_rewardNum);
        Button_receive=new UIButton();
        Button_receive.name="Button_receive";
        Button_receive.init(exports[7].obj);
        this.registChild(Button_receive);
        Text_receive=new UIText();
        Text_receive.name="Text_receive";
        Text_receive.init(exports[8].obj);
        this.registChild(Text_receive);
        Image_completed=new UIImage();
        Image_completed.name="Image_completed";
        Image_completed.init(exports[9].obj);
        this.registChild(Image_completed);
        // Effect_complete is the last slot, 10.
        Effect_complete=new UIObject();
        Effect_complete.name="Effect_complete";
        Effect_complete.init(exports[10].obj);
        this.registChild(Effect_complete);
    }
}
