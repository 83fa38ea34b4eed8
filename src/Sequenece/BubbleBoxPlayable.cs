/*
 * Previews a speech bubble's child "word" scaling in and out over a Timeline clip, and only in
 * edit mode, since in play mode neither method does anything. Show grows it from zero over the
 * whole clip and Hide shrinks it. Keep leaves it at the full scale set when the clip starts.
 * Default grows it over the first animTime seconds and shrinks it over the last.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Sequenece
{
    public class BubbleBoxPlayable : PlayableBehaviour
    {
        public float animTime = 0.4f;

        public GameObject target;

        public string content;

        public BubbleBoxType boxType;
        
        private GameObject dialogObj;

        private GameObject wordObject;

        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {
            // In edit mode, every clip looks up the dialog; Keep and Hide clips start it from full
            // scale.
            if (!Application.isPlaying)
            {
                // The bubble is looked up by name each time a clip starts, and PrepareFrame does
                // nothing until it is set.
                dialogObj = GameObject.Find("buildSpeakUI");
                wordObject = dialogObj.transform.Find("word").gameObject;
                if(boxType == BubbleBoxType.Keep || boxType == BubbleBoxType.Hide)
                {
                    wordObject.transform.localScale = Vector3.one;
                }
            }
        }

        public override void PrepareFrame(Playable playable, FrameData info)
        {
            double time = playable.GetTime();
            double duration = playable.GetDuration();
            float delta = (float)(time / duration);
            if (!Application.isPlaying)
            {
                if(dialogObj == null)
                {
                    return;
                }
                if(boxType == BubbleBoxType.Show)
                {
                    wordObject.transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, delta);
                     
                }else if (boxType == BubbleBoxType.Hide)
                {
                    wordObject.transform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, delta);
                }
                else if (boxType == BubbleBoxType.Default)
                {
                    if (time <= animTime)
                    {
                        wordObject.transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, (float)time/animTime);
                    }
                    else if (time > (duration - animTime))
                    {
                        // For example, with a 2 s clip and animTime 0.4, at 1.8 s the factor is
                        // 0.2, which gives half scale. Between 0.4 s and 1.6 s nothing is written,
                        // so the scale stays where the ramp left it.
                        float factor = (float) time - ((float) duration - animTime);
                        wordObject.transform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, factor/animTime);
                    }
                }
            }
        }
    }
}
