/*
 * Gives Timeline fade clips one MonoBehaviour interface made of an Id, an init step and an alpha
 * setter. The NPC adapter finds the character with that Id and forwards alpha to its model state
 * component. SetAlpha is ignored until OnInit has found that component.
 */
using UnityEngine;

namespace Sequenece
{
    public abstract class GameSequenceAdapterBase : MonoBehaviour
    {
        public int Id;

        public abstract void OnInit();

        public abstract void SetAlpha(float alpha);
    }
    
    public class NpcSequenceAdapter : GameSequenceAdapterBase
    {
        private Com_ModelState modelState;
        
        public override void OnInit()
        {
            var charater =  CharaterSystem.Instance.GetEntityById(Id);
            if (charater !=  null)
            {
                modelState = charater.GetTopComponent<Com_ModelState>();
            }
        }

        public override void SetAlpha(float alpha)
        {
            if (modelState == null)
            {
                return;
            }
            modelState.SetAlpha(alpha);
        }
    }
    
}
