/*
 * Base for the trigger conditions that sit beside BuildingBehaviorTriggerManager. Subclasses
 * answer whether the enter and exit animations may play, and they share a role list set up in the
 * inspector. While editing, OnValidate keeps RoleNums and the Roles array in step with _npcNames.
 * At run time, InitRolesEntity turns the ids in Roles into live CharaterEntity objects through the
 * CharaterControl singleton. It then calls the AfterRolesEntityInit hook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BuildingBehaviorTrigger
{
    /// <summary>
    /// A skeleton paired with the name of the animation the manager plays on it.
    /// </summary>
    [Serializable]
    public class SpineTriggerAnim
    {
        public Spine.Unity.SkeletonAnimation Animation;
        public string aniName;
    }

    [Serializable]
    public class RolesInfo
    {
        [SerializeField] public int id;
        [SerializeField] public int index;
        [SerializeField] public string name;
    }

    public abstract class BuildingBehaviorTrigger : MonoBehaviour
    {
        /// <summary>
        /// When set, the roles come from every npc rather than from a hand-picked count of entries.
        /// </summary>
        [Header("触发的人物条件")] public bool isAll;
        public int RoleNums;
        [SerializeField, HideInInspector] public RolesInfo[] Roles;

        protected BuildingBehaviorTriggerManager _behaviorTriggerManager;

        public abstract bool BIsPlayEnter(Transform tran);
        public abstract bool BIsPlayExit();

        void Start()
        {
            _behaviorTriggerManager = this.GetComponent<BuildingBehaviorTriggerManager>();
        }


        [SerializeField]
        public Dictionary<int, int> _dicNpcs = new Dictionary<int, int>();

        [SerializeField, HideInInspector]
        public List<string> _npcNames = new List<string>();

        [SerializeField, HideInInspector]
        public List<string> _npcIds = new List<string>();

        protected List<CharaterEntity> _rolesEntity = new List<CharaterEntity>();

        protected void InitRolesEntity()
        {
            // With isAll, Roles is rebuilt from the keys of npcDic, and only id is filled in.
            if (isAll)
            {
                var npcIdList = Singleton<CharaterControl>.Instance.npcDic.ToList();
                Roles = new RolesInfo[npcIdList.Count];
                for (int i = 0; i < npcIdList.Count; i++)
                {
                    Roles[i] = new RolesInfo();
                    Roles[i].id = npcIdList[i].Key;
                }
            }

            if (Singleton<CharaterControl>.Instance != null)
            {
                // The scan stops at the first null slot, so roles after an empty slot are skipped.
                // Ids with no entity are left out.
                for (int i = 0; i < Roles.Length; i++)
                {
                    if (Roles[i] == null)
                    {
                        break;
                    }

                    var npcEntity = Singleton<CharaterControl>.Instance.GetNpcEntityById(Roles[i].id, false);
                    if (npcEntity != null)
                    {
                        _rolesEntity.Add(npcEntity);
                    }
                }
            }

            AfterRolesEntityInit();
        }

        protected virtual void AfterRolesEntityInit()
        {
        }

        void InitAllRolesInfo()
        {
            // Slots are filled only when _dicNpcs has entries, and each id is read from _dicNpcs
            // under the key i. Otherwise every slot stays null, and InitRolesEntity then finds no
            // roles.
            Roles = new RolesInfo[_npcNames.Count];
            if (Roles != null)
            {
                if (_dicNpcs.Count > 0)
                {
                    for (int i = 0; i < _npcNames.Count; i++)
                    {
                        Roles[i] = new RolesInfo();
                        Roles[i].index = i;
                        Roles[i].name = _npcNames[i];
                        Roles[i].id = _dicNpcs[i];
                    }
                }
            }
        }

        void OnValidate()
        {
            if (isAll)
            {
                RoleNums = _npcNames.Count;
                InitAllRolesInfo();
                return;
            }

            // RoleNums is clamped to the range 0 to the number of names. For example, with 7
            // names, 10 becomes 7 and -2 becomes 0.
            RoleNums = RoleNums < 0 ? 0 : RoleNums;
            RoleNums = RoleNums > _npcNames.Count ? _npcNames.Count : RoleNums;
            if (Roles == null)
            {
                Roles = new RolesInfo[RoleNums];
            }

            // A resize keeps the leading entries. Five roles with RoleNums 3 keep the first three.
            // Two roles with RoleNums 4 copy both, and the last two slots are left null.
            if (RoleNums != Roles.Length)
            {
                if (Roles.Length > 0)
                {
                    RolesInfo[] tem = new RolesInfo[RoleNums];
                    var len = RoleNums < Roles.Length ? RoleNums : Roles.Length;
                    Array.Copy(Roles, tem, len);
                    Roles = tem;
                }
                else
                {
                    Roles = new RolesInfo[RoleNums];
                }
            }
        }
    }
}
