/*
 * A Klondike tip whose root object acts as a button that opens the Klondike UI. Init hides the
 * "bg/ad" icon, and RefreshPos sets the offset from the anchor.
 */
using ShineEngine;
using UnityEngine;

public class KlondikeTipsData : SceneTipsData
{
    public BuildItemEntity BuildEntity;
    public GameObject AdIcon;

    protected override void Init()
    {
        base.Init();
        var btnObj = new UIButton();
        btnObj.init(transform.gameObject);
        btnObj.click = OnClickItem;
        AdIcon = transform.Find("bg").Find("ad").gameObject;
        AdIcon.SetActive(false);
    }

    public void RefreshPos(Vector3 offset)
    {
        worldOffsetPosition = offset;
    }

    private static void OnClickItem()
    {
        HGameUI.klondike.Open();
    }
}
