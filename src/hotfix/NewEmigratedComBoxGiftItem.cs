/*
 * Wraps one gift box: its button, its spine tool and a child named "effect", together with the
 * spine animation names it uses.
 */
using ShineEngine;
using src.game.view.tool;
using UnityEngine;
using UXExtension;

namespace hotfix;

public class NewEmigratedComBoxGiftItem
{
    public UIButton Btn;
    public GameSkeletonGraphicTool SpineTool;
    
    public GameObject Effect;

    public const string Ani_hide = "hide";
    public const string Ani_hide_idle = "hide_idle";
    public const string Ani_idle = "idle";
    public const string Ani_open = "open";
    public const string Ani_show = "show";
    public NewEmigratedComBoxGiftItem(UIButton btn, GameSkeletonGraphicTool spineTool)
    {
        Btn = btn;
        SpineTool = spineTool;
        // The box starts on the idle animation.
        SpineTool.ShowSpine(Ani_idle);
        // Transform.Find returns null when no child named "effect" exists, and reading gameObject
        // from that null then throws.
        Effect = btn.transform.Find("effect").gameObject;
    }

    public void SetEffectActive(bool active)
    {
        Effect.SetActive(active);
    }

    public void SetActive(bool active)
    {
        // Spine visibility and button clicks change together; the button object itself stays
        // active.
        SpineTool.SetActive(active);
        Btn.button.interactable = active;
    }
}
