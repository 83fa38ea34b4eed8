/*
 * Routes touch gestures to scene objects registered as building or drag targets. Entities add
 * themselves to one of two dictionaries keyed by their GameObject. Each gesture handler takes the
 * collider EasyTouch picked, walks up at most two parents to find a registered owner, and calls
 * that owner with the object that was hit. Taps, double taps, long taps and touch-ups use the
 * building map; drags use only the drag map, and only in decorate edit mode. A flag set on drag
 * start makes the following touch-up skip its handler.
 */
using System.Collections.Generic;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using ShineEngine;
using UnityEngine;
using Gesture = HedgehogTeam.EasyTouch.Gesture;

public class BuildingEventSystem : Singleton<BuildingEventSystem>
{
    /// <summary>
    /// Used only by RayCast, where both the 2D and the 3D cast hit only colliders on the roomItem
    /// and Hero layers.
    /// </summary>
    private int layerMask = LayerMask.GetMask("roomItem","Hero");

    /// <summary>
    /// Both maps are keyed by the entity's own GameObject. An entity whose object is null is not
    /// added, and a second entity with an already registered object is ignored.
    /// </summary>
    private Dictionary<GameObject, IBuildingEvent> buildEntityArray = new Dictionary<GameObject, IBuildingEvent>(64);
    private Dictionary<GameObject, IDragEvent> dragEntityArray = new Dictionary<GameObject, IDragEvent>(64);

    private Camera mainCamera;

    /// <summary>
    /// Caches Camera.main lazily and refetches it once the cached camera is destroyed, since
    /// Unity's == treats a destroyed object as null.
    /// </summary>
    private Camera camera
    {
        get
        {
            if (mainCamera == null)
            {
                mainCamera = Camera.main;
            }

            return mainCamera;
        }
    }

    /// <summary>
    /// Screen position of the last gesture seen by a handler, including gestures that hit nothing.
    /// </summary>
    public Vector2 currentPosition
    {
        get { return m_currentScreenPosition; }
    }

    public void AddBuildEntity(IBuildingEvent buildAsset)
    {
        var go = buildAsset.GetCurrentObject();
        if (go != null && !buildEntityArray.ContainsKey(go))
        {
            buildEntityArray.Add(go, buildAsset);
        }
    }

    public void AddDragEntity(IDragEvent buildAsset)
    {
        var go = buildAsset.GetCurrentObject();
        if (go != null && !dragEntityArray.ContainsKey(go))
        {
            dragEntityArray.Add(go, buildAsset);
        }
    }

    /// <summary>
    /// Only the building map is cleaned here; drag entries stay until Clear.
    /// </summary>
    public void DeleteBuildEntity(IBuildingEvent buildingEvent)
    {
        var go = buildingEvent.GetCurrentObject();
        if (go == null)
            return;
        if (buildEntityArray.ContainsKey(go))
        {
            buildEntityArray.Remove(go);
        }
    }

    public void Clear()
    {
        buildEntityArray.Clear();
        dragEntityArray.Clear();
    }

    /// <summary>
    /// Raises TapBlank when the tap reached no registered entity, so a tap on empty ground or on an
    /// unregistered object counts as blank.
    /// </summary>
    public void SimpleTap(Gesture gesture)
    {
        if (tapBuilding(gesture))
            return;
        HGameC.player.dispatch(GameEvent.TapBlank, null);
    }
    
    private bool tapBuilding(Gesture gesture)
    {
        m_currentScreenPosition = gesture.position;
        GameObject pickObj = gesture.pickedObject;

        if (pickObj == null)
            return false;
        GameObject go;
        var buildItem = GetClickBuildItem(pickObj, out go);
        if (buildItem == null)
            return false;
        buildItem.Click(go);
        // isRrag is also cleared here, by a tap that hits an entity, and by the touch-up that ends
        // the drag.
        isRrag = false;
        return true;
    }

    public void DoubleTap(Gesture gesture)
    {
        m_currentScreenPosition = gesture.position;
        GameObject pickObj = gesture.pickedObject;

        if (pickObj == null)
            return;
        GameObject go;
        var buildItem = GetClickBuildItem(pickObj, out go);
        if (buildItem == null)
            return;
        buildItem.DoubleClick(go);
    }

    private GameObject m_longClickObj;
    private IBuildingEvent m_longBuildingEvent;

    /// <summary>
    /// The entity and the hit object are kept so that EndLongTap notifies the same entity wherever
    /// the finger ends. When the picked collider maps to no entity, the field becomes null and
    /// EndLongTap does nothing.
    /// </summary>
    public void StartLongTap(Gesture gesture)
    {
        m_longClickObj = null;
        m_currentScreenPosition = gesture.position;
        GameObject pickObj = gesture.pickedObject;
        if (pickObj == null)
            return;

        m_longBuildingEvent = GetClickBuildItem(pickObj, out m_longClickObj);
        if (m_longBuildingEvent == null)
            return;

        m_longBuildingEvent.StartLongClick(m_longClickObj);
    }

    public void EndLongTap(Vector2 screenPos)
    {
        if (m_longBuildingEvent == null)
            return;


        m_longBuildingEvent.EndLongClick(m_longClickObj);
        m_longClickObj = null;
        m_longBuildingEvent = null;
    }

    private IDragEvent m_dragEvent;
    private GameObject m_dragObj;

    private bool isRrag = false;

    /// <returns>是否因为touch 导致的start drag 事件</returns>
    public bool StartDrag(Gesture gesture)
    {
        // Set before the edit-mode checks, so any drag, even outside edit mode, suppresses the
        // touch-up that ends it.
        isRrag = true;
        // Clearing m_dragObj first means Drag and EndDrag ignore a drag that did not start on a
        // drag entity, even while m_dragEvent still holds the previous one.
        m_dragObj = null;

        m_currentScreenPosition = gesture.position;

        // Returns true only in edit mode, with an item being edited, when the picked collider or
        // one of its two nearest parents is a registered drag entity. BuildingInputSystem then
        // blocks swipes until the drag ends.
        if (!Singleton<DecorateControl>.Instance.IsEditMode)
            return false;

        if (Singleton<DecorateControl>.Instance.IsEditMode && Singleton<DecorateControl>.Instance.GetCurEditItemEntity() == null)
        {
            m_dragObj = null;
            return false;
        }
        
        GameObject pickObj = gesture.pickedObject;

        if (pickObj == null)
            return false;
        
        // m_dragObj receives the object handed to the entity: the collider itself when it or its
        // parent is registered, or its parent when the grandparent is.
        m_dragEvent = GetDragBuildItem(pickObj, out m_dragObj);

        if (m_dragEvent == null)
            return false;
        
        m_dragEvent.StartDrag(m_dragObj);
        
        return true;
    }

    public void Drag(Gesture gesture)
    {
        if (m_dragObj == null || m_dragEvent == null)
            return;

        m_dragEvent.Drag(gesture.deltaPosition);
    }

    /// <summary>
    /// No state is reset here; the next StartDrag clears m_dragObj.
    /// </summary>
    public void EndDrag(Gesture gesture)
    {
        if (m_dragObj == null || m_dragEvent == null)
            return;
        m_dragEvent.EndDrag(m_dragObj);
    }

    /// <summary>
    /// Returns true only when the touch-up reached an entity's handler. A touch-up that ends a drag
    /// clears the flag even when it hits nothing.
    /// </summary>
    public bool OnTouchUp(Gesture gesture)
    {
        m_currentScreenPosition = gesture.position;
        GameObject pickObj = gesture.pickedObject;
        // Only the touch-up that ends a drag is ignored; the next touch starts without the flag.
        var isDragUp = isRrag;
        isRrag = false;

        if (pickObj == null)
            return false;
        GameObject go;
        var buildItem = GetClickBuildItem(pickObj, out go);
        if (buildItem == null)
            return false;
        if (isDragUp)
            return false;
        buildItem.OnTouchUp(go);
        return true;
    }


    /// <summary>
    /// Casts the screen ray against 2D colliders first and, only on a miss, against 3D colliders.
    /// Both casts reach 100 units and use layerMask; the result is the hit object or null.
    /// </summary>
    GameObject RayCast(Vector2 screenPos)
    {
        GameObject result = null;

        Ray ray = camera.ScreenPointToRay(screenPos);


        RaycastHit2D hit2d = Physics2D.Raycast(ray.origin, ray.direction, 100, layerMask);

        if (hit2d.collider != null)
        {
            result = hit2d.collider.gameObject;
        }

        if (result == null)
        {
            if (Physics.Raycast(ray.origin, ray.direction, out var hit3d, 100, layerMask) && hit3d.collider != null)
            {
                result = hit3d.collider.gameObject;
            }
        }

        return result;
    }

    /// <summary>
    /// 会判断该collider 是否在上层或是下层
    /// </summary>
    /// <param name="clickObj">被处理的游戏物体 </param>
    private IBuildingEvent GetClickBuildItem(GameObject colliderObj, out GameObject clickObj)
    {
        // Checks the collider, then its parent, then its grandparent, stopping at the first
        // registered one. Example: collider C under P under R with only R registered returns R's
        // entity with clickObj = P; if P is registered instead, clickObj = C.
        clickObj = colliderObj;
        if (buildEntityArray.ContainsKey(colliderObj))
            return buildEntityArray[colliderObj];
        if (colliderObj.transform.parent != null)
        {
            GameObject upperGameObj = colliderObj.transform.parent.gameObject;
            clickObj = colliderObj;
            if (buildEntityArray.ContainsKey(upperGameObj))
                return buildEntityArray[upperGameObj];

            clickObj = upperGameObj;
            if (upperGameObj.transform.parent != null)
            {
                upperGameObj = upperGameObj.transform.parent.gameObject;
                if (buildEntityArray.ContainsKey(upperGameObj))
                    return buildEntityArray[upperGameObj];
            }
        }

        return null;
    }

    /// <summary>
    /// Same three-level lookup as GetClickBuildItem, but against the drag map.
    /// </summary>
    private IDragEvent GetDragBuildItem(GameObject colliderObj, out GameObject clickObj)
    {
        clickObj = colliderObj;
        if (dragEntityArray.ContainsKey(colliderObj))
            return dragEntityArray[colliderObj];
        if (colliderObj.transform.parent != null)
        {
            GameObject upperGameObj = colliderObj.transform.parent.gameObject;
            clickObj = colliderObj;
            if (dragEntityArray.ContainsKey(upperGameObj))
                return dragEntityArray[upperGameObj];

            clickObj = upperGameObj;
            if (upperGameObj.transform.parent != null)
            {
                upperGameObj = upperGameObj.transform.parent.gameObject;
                if (dragEntityArray.ContainsKey(upperGameObj))
                    return dragEntityArray[upperGameObj];
            }
        }

        return null;
    }

    /// <summary>
    /// Every tap, double-tap, long-tap, drag-start and touch-up handler writes this before any
    /// early return.
    /// </summary>
    private Vector2 m_currentScreenPosition = Vector2.zero;
}
