/*
 * Pools both the logic objects and the GameObjects of the jam-clear board so that levels reuse
 * them. Logic objects come from per-type ObjectPool instances. GameObjects are cached in lists
 * keyed by element type, or by jam type for jams, and are instantiated from the archetypes bound
 * through BindArchetypeGameObject when a list is empty. A small state machine gates taking objects
 * out: Init builds everything from None and switches to Working, Hibernate makes every LeavePool
 * call log an error and return null, and ClosePool drops the pools and returns to None. Returning
 * an object also puts its GameObject back in the cache, hidden and reset.
 */
using System.Collections.Generic;
using Game;
using ShineEngine;
using UnityEngine;

namespace Hotfix
{
    public class JamClearEntityPool
    {
        private PoolState poolState;

        /// <summary>
        /// Holds one pool per board element type. ClassLeavePool and ClassEnterPool throw for a
        /// type not added in Init.
        /// </summary>
        private Dictionary<JamClearActivityManager.ElementType, ObjectPool<JamClearElementBase>> pool;
        private ObjectPool<JamClearGrid> gridPool;
        private ObjectPool<JamClearEliminateElement> eliminateElementPool;
        private ObjectPool<JamClearStorageAreaElement> storageAreaElementPool;

        private Dictionary<JamClearActivityManager.ElementType, GameObject> ElementGameObjectArchetype;
        private List<GameObject> jamGameObjectArchetype;

        /// <summary>
        /// Inactive cached GameObjects for each non-jam type. A list is created only by the first
        /// GameObjectLeavePool for that type.
        /// </summary>
        private Dictionary<JamClearActivityManager.ElementType, List<GameObject>> gameObjPool;
        /// <summary>
        /// The same kind of cache for jams, keyed by jam type.
        /// </summary>
        private Dictionary<int, List<GameObject>> jamObjPool;

        private Transform Parent;

        public void Init()
        {
            // Pools are built only from None, so Init after Hibernate just switches back to
            // Working and keeps every cached object.
            if (poolState == PoolState.None)
            {
                this.pool = new Dictionary<JamClearActivityManager.ElementType, ObjectPool<JamClearElementBase>>();
                this.pool.Add(JamClearActivityManager.ElementType.BoltHead, new ObjectPool<JamClearElementBase>(() => { return new JamClearBoltHeadElement(); }));
                this.pool.Add(JamClearActivityManager.ElementType.Box, new ObjectPool<JamClearElementBase>(() => { return new JamClearBoxElement(); }));
                this.pool.Add(JamClearActivityManager.ElementType.Empty, new ObjectPool<JamClearElementBase>(() => { return new JamClearEmptyElement(); }));
                this.pool.Add(JamClearActivityManager.ElementType.Jam, new ObjectPool<JamClearElementBase>(() => { return new JamClearJamElement(); }));
                this.pool.Add(JamClearActivityManager.ElementType.Wall, new ObjectPool<JamClearElementBase>(() => { return new JamClearWallElement(); }));
                this.pool.Add(JamClearActivityManager.ElementType.Warehouse, new ObjectPool<JamClearElementBase>(() => { return new JamClearWarehouseElement(); }));
                this.pool.Add(JamClearActivityManager.ElementType.BoltMiddle, new ObjectPool<JamClearElementBase>(() => { return new JamClearBoltMiddleElement(); }));
                this.pool.Add(JamClearActivityManager.ElementType.BoltTail, new ObjectPool<JamClearElementBase>(() => { return new JamClearBoltTailElement(); }));
                this.pool.Add(JamClearActivityManager.ElementType.Lock, new ObjectPool<JamClearElementBase>(() => { return new JamClearLockElement(); }));
                this.pool.Add(JamClearActivityManager.ElementType.Key, new ObjectPool<JamClearElementBase>(() => { return new JamClearKeyElement(); }));
                this.pool.Add(JamClearActivityManager.ElementType.MysteryMerchant, new ObjectPool<JamClearElementBase>(() => { return new JamClearMysteryMerchantElement(); }));
                eliminateElementPool = new ObjectPool<JamClearEliminateElement>(() => { return new JamClearEliminateElement(); });
                storageAreaElementPool = new ObjectPool<JamClearStorageAreaElement>(() => { return new JamClearStorageAreaElement(); });

                this.poolState = PoolState.Hibernate;
                this.gridPool = new ObjectPool<JamClearGrid>(() => { return new JamClearGrid(); });

                this.gameObjPool = new Dictionary<JamClearActivityManager.ElementType, List<GameObject>>(8);
                this.jamObjPool = new Dictionary<int, List<GameObject>>(8);
            }

            if (poolState == PoolState.Working)
            {
                return;
            }

            // A first Init sets Hibernate while building and then falls through to here, so it
            // always ends in Working.
            this.poolState = PoolState.Working;
        }

        /// <summary>
        /// Afterwards the state is None, so the next Init builds new pools. BindArchetypeGameObject
        /// must run again before a GameObject can be created, because the archetype map is dropped
        /// here.
        /// </summary>
        public void ClosePool()
        {
            if (this.pool != null)
            {
                this.pool.Clear();
            }
            this.pool = null;

            if (this.gridPool != null)
            {
                this.gridPool.clear();
            }
            this.gridPool = null;

            if (eliminateElementPool != null)
            {
                eliminateElementPool.clear();
            }
            eliminateElementPool = null;

            if (this.ElementGameObjectArchetype != null)
            {
                this.ElementGameObjectArchetype.Clear();
            }
            this.ElementGameObjectArchetype = null;

            if (this.gameObjPool != null)
            {
                foreach (var kv in this.gameObjPool)
                {
                    kv.Value.Clear();
                }

                this.gameObjPool.Clear();
                this.gameObjPool = null;
            }

            if (this.jamObjPool != null)
            {
                this.jamObjPool.Clear();
            }

            this.poolState = PoolState.None;
        }

        public void Hibernate()
        {
            this.poolState = PoolState.Hibernate;
        }

        /// <summary>
        /// Stores the references only. The archetype map, the jam archetype list and the parent are
        /// used later by GameObjectLeavePool and GameObjectEnterPool.
        /// </summary>
        public void BindArchetypeGameObject(Dictionary<JamClearActivityManager.ElementType, GameObject> archetypeMap, List<GameObject> jamList, Transform parent)
        {
            this.ElementGameObjectArchetype = archetypeMap;
            this.Parent = parent;
            this.jamGameObjectArchetype = jamList;
        }

        public JamClearElementBase ClassLeavePool(JamClearActivityManager.ElementType targetType)
        {
            if (poolState != PoolState.Working)
            {
                Ctrl.localLogError("error : JamClearEntityPool.ClassLeavePool() pool is hibernate");
                return null;
            }
            // A type missing from the dictionary throws here.
            return this.pool[targetType].getOne();
        }

        public void ClassEnterPool(JamClearElementBase elementClassObj, JamClearActivityManager.ElementType elementType)
        {
            if (elementClassObj == null)
            {
                return;
            }

            // The GameObject is cached under the element's own type and child type, while the
            // logic object goes back to the pool for the elementType argument. Reset runs after
            // the object is back in its pool.
            GameObject gameObject = elementClassObj.UnBindGameObject();
            this.GameObjectEnterPool(gameObject, elementClassObj.type, elementClassObj.GetChildType());

            this.pool[elementType].back(elementClassObj);
            elementClassObj.Reset();
        }

        //jam 需要指定childType
        public GameObject GameObjectLeavePool(JamClearActivityManager.ElementType targetType, int childType = -1)
        {
            if (poolState != PoolState.Working)
            {
                Ctrl.localLogError("error : JamClearEntityPool.GameObjectLeavePool() pool is hibernate");
                return null;
            }

            GameObject gameObj = null;

            // Jams are cached per jam type and instantiated from jamGameObjectArchetype[childType
            // - 1], so jam types start at 1 and type 1 uses archetype 0. The default childType of
            // -1 gives index -2 and throws, so jam callers must pass their type.
            if (targetType == JamClearActivityManager.ElementType.Jam)
            {
                List<GameObject> cacheObjectList = null;
                if (!this.jamObjPool.TryGetValue(childType, out cacheObjectList))
                {
                    cacheObjectList = new List<GameObject>();
                    this.jamObjPool.Add(childType, cacheObjectList);
                }

                if (cacheObjectList.Count == 0)
                {
                    gameObj = GameObject.Instantiate(this.jamGameObjectArchetype[childType - 1], this.Parent);
                }
                else
                {
                    // Caches are used last in, first out, taking from the end of the list so that
                    // removal does not shift the rest.
                    gameObj = cacheObjectList[cacheObjectList.Count - 1];
                    cacheObjectList.RemoveAt(cacheObjectList.Count - 1);
                }
            }
            else
            {
                List<GameObject> cacheObjectList = null;
                if (!this.gameObjPool.TryGetValue(targetType, out cacheObjectList))
                {
                    cacheObjectList = new List<GameObject>();
                    this.gameObjPool.Add(targetType, cacheObjectList);
                }

                if (cacheObjectList.Count == 0)
                {
                    gameObj = GameObject.Instantiate(this.ElementGameObjectArchetype[targetType], this.Parent);
                }
                else
                {
                    gameObj = cacheObjectList[cacheObjectList.Count - 1];
                    cacheObjectList.RemoveAt(cacheObjectList.Count - 1);
                }
            }
            // Objects are cached inactive, so each one is switched on before it is handed out.
            gameObj.gameObject.SetActive(true);
            return gameObj;
        }

        public void GameObjectEnterPool(GameObject elementGameObject, JamClearActivityManager.ElementType elementType, int childType)
        {
            if (elementGameObject == null)
            {
                return;
            }

            // The cache list is looked up by indexer, so a type or jam type that has never left
            // the pool throws here.
            if (elementType == JamClearActivityManager.ElementType.Jam)
            {
                this.jamObjPool[childType].Add(elementGameObject);
            }
            else
            {
                this.gameObjPool[elementType].Add(elementGameObject);
            }

            // The object is hidden, put back under the pool parent and has its local transform
            // cleared, so the next user starts from a neutral pose.
            elementGameObject.gameObject.SetActive(false);
            elementGameObject.transform.SetParent(this.Parent, false);
            elementGameObject.transform.localScale = Vector3.one;
            elementGameObject.transform.localPosition = Vector3.zero;
            elementGameObject.transform.localEulerAngles = Vector3.zero;

            //jam
            if (elementType == JamClearActivityManager.ElementType.Jam)
            {
                // Jams also reset their first child's local transform. GetChild(0) throws for a
                // jam GameObject with no child.
                Transform trans = elementGameObject.transform.GetChild(0);
                trans.transform.localPosition = Vector3.zero;
                trans.transform.localEulerAngles = Vector3.zero;
                trans.transform.localScale = Vector3.one;
            }
        }

        public JamClearEliminateElement EliminateLeavePool()
        {
            if (poolState != PoolState.Working)
            {
                Ctrl.localLogError("error : JamClearEntityPool.EliminateLeavePool() pool is hibernate");
                return null;
            }
            return eliminateElementPool.getOne();
        }

        public void EliminateElementEnterPool(JamClearEliminateElement elementClassObj)
        {
            if (elementClassObj == null)
            {
                return;
            }

            // The GameObject reference is read before UnBindGameObject and then cached under the
            // element's jam type.
            GameObject gameObject = elementClassObj.gameObject;
            elementClassObj.UnBindGameObject();
            this.GameObjectEnterPool(gameObject, JamClearActivityManager.ElementType.Jam, elementClassObj.jamType);

            eliminateElementPool.back(elementClassObj);
            elementClassObj.Reset();
        }

        public JamClearStorageAreaElement StorageAreaElementLeavePool()
        {
            if (poolState != PoolState.Working)
            {
                Ctrl.localLogError("error : JamClearEntityPool.StorageAreaElementLeavePool() pool is hibernate");
                return null;
            }
            return storageAreaElementPool.getOne();
        }

        public void StorageAreaElementEnterPool(JamClearStorageAreaElement elementClassObj)
        {
            if (elementClassObj == null)
            {
                return;
            }

            GameObject gameObject = elementClassObj.gameObject;
            elementClassObj.UnBindGameObject();
            this.GameObjectEnterPool(gameObject, JamClearActivityManager.ElementType.Jam, elementClassObj.jamType);
            // Works as for eliminate elements, except that Reset runs before the element goes back
            // to its pool.
            elementClassObj.Reset();
            storageAreaElementPool.back(elementClassObj);
        }

        public void GridEnterPool(JamClearGrid gridClassObj)
        {
            // The grid's element, if any, goes back to its type pool first; then the grid is reset
            // and pooled. A null grid throws.
            JamClearElementBase elementClass = gridClassObj.element;

            if (elementClass != null)
            {
                this.ClassEnterPool(elementClass, elementClass.type);
            }

            gridClassObj.Reset();
            gridPool.back(gridClassObj);
        }

        public JamClearGrid GridLevelPool()
        {
            if (poolState != PoolState.Working)
            {
                Ctrl.localLogError("error : JamClearEntityPool.GridLevelPool() pool is hibernate");
                return null;
            }
            return gridPool.getOne();
        }

        /// <summary>
        /// None means nothing is built, Working lets objects leave, and Hibernate keeps the pools
        /// but makes every LeavePool call return null.
        /// </summary>
        private enum PoolState
        {
            None,
            Working,
            Hibernate,
        }
    }
}
