/*
 * Holds the data for one entry in a flower book list, and wraps one flower button together with
 * its Spine animation tool and its child effect object. The constructor starts the animation in
 * the empty idle state, and SetActive shows or hides the animation while turning button
 * interaction on or off with it.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix {
    public class DreamFloristBookData {
        public GDreamFloristFlowerConfig FlowerConfig;
        public string ScoreIcon;
        public int ScoreNum;
    }

    public class DreamFloristFlowerItem {
        public UIButton Btn;
        public src.game.view.tool.GameSkeletonGraphicTool SpineTool;
        public GameObject Effect;

        public const string idle_empty = "idle_empty";
        public const string show_seedling = "show_seedling";
        public const string idle_seedling = "idle_seedling";
        public const string show_bud = "show_bud";
        public const string idle_bud = "idle_bud";
        public const string show_flower = "show_flower";
        public const string idle_flower = "idle_flower";

        public DreamFloristFlowerItem(UIButton btn,src.game.view.tool.GameSkeletonGraphicTool spineTool) {
            Btn = btn;
            SpineTool = spineTool;
            SpineTool.ShowSpine(idle_empty);
            // The button must have a direct child named "effect"; SetEffectActive toggles that
            // object.
            Effect = Btn.transform.Find("effect").gameObject;
        }

        public void SetEffectActive(bool active) {
            Effect.SetActive(active);
        }

        public void SetActive(bool active) {
            SpineTool.SetActive(active);
            Btn.button.interactable = active;
        }
    }
}
