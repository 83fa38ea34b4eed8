/*
 * Filters EasyTouch gestures through three block flags before passing them on. Taps, double taps,
 * long taps, touch-ups and drags go to BuildingEventSystem, while pinches and swipes are raised
 * again through BuildingInputEvent's delegates. Init subscribes every handler and Clear removes
 * the same set, so the two must be called in pairs; a second Init without Clear would run each
 * handler twice per gesture. A drag accepted by BuildingEventSystem blocks swipes until that drag
 * ends.
 */
using ShineEngine;
using HedgehogTeam.EasyTouch;
using UnityEngine;

public class BuildingInputSystem : Singleton<BuildingInputSystem>
{
    public void Init()
    {
        EasyTouch.On_LongTapStart += OnStartLongTap;
        EasyTouch.On_LongTapEnd += OnEndLongTap;
        EasyTouch.On_SimpleTap += OnSimpleTap;

        EasyTouch.On_DoubleTap += OnDoubleTap;
        EasyTouch.On_TouchUp += OnTouchUp;

        EasyTouch.On_Pinch += On_Pinch;
        EasyTouch.On_PinchEnd += On_PinchEnd;
        EasyTouch.On_PinchIn += On_PinchIn;
        EasyTouch.On_PinchOut += On_PinchOut;

        EasyTouch.On_SwipeStart += On_SwipeStart;
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;

        EasyTouch.On_DragStart += On_DragStart;
        EasyTouch.On_Drag += On_Drag;
        EasyTouch.On_DragEnd += On_DragEnd;
    }

    public void Clear()
    {
        EasyTouch.On_LongTapStart -= OnStartLongTap;
        EasyTouch.On_LongTapEnd -= OnEndLongTap;
        EasyTouch.On_SimpleTap -= OnSimpleTap;

        EasyTouch.On_DoubleTap -= OnDoubleTap;
        EasyTouch.On_TouchUp -= OnTouchUp;


        EasyTouch.On_Pinch -= On_Pinch;
        EasyTouch.On_PinchEnd -= On_PinchEnd;
        EasyTouch.On_PinchIn -= On_PinchIn;
        EasyTouch.On_PinchOut -= On_PinchOut;

        EasyTouch.On_SwipeStart -= On_SwipeStart;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;

        EasyTouch.On_DragStart -= On_DragStart;
        EasyTouch.On_Drag -= On_Drag;
        EasyTouch.On_DragEnd -= On_DragEnd;
    }

    /// <summary>
    /// isForbid blocks every gesture. isForbidTap blocks long taps, simple and double taps and
    /// touch-ups, and isForbidSwipe blocks only the three swipe events. Pinch and drag events are
    /// blocked only by isForbid.
    /// </summary>
    private bool isForbid;
    private bool isForbidSwipe;
    private bool isForbidTap;

    public void ForbidInput(bool isForbid)
    {
        this.isForbid = isForbid;
    }
    
    public void ForbidSwipe(bool forbidSwipe)
    {
        this.isForbidSwipe = forbidSwipe;
    }
    
    public void ForbidTap(bool forbidTap)
    {
        this.isForbidTap = forbidTap;
    }
    
    /// <summary>
    /// Reports only the global flag, not the tap or swipe flags.
    /// </summary>
    public bool GetForbidState()
    {
        return isForbid;
    }

    private void OnStartLongTap(Gesture gesture)
    {
        if (isForbid)
            return;
        if(isForbidTap)
            return;
        currentTouchEnum = BuildingTouchEnum.LongTap;
        Singleton<BuildingEventSystem>.Instance.StartLongTap(gesture);
    }

    /// <summary>
    /// BuildingEventSystem acts on the end only when the matching start found an entity, so an end
    /// without such a start does nothing.
    /// </summary>
    private void OnEndLongTap(Gesture gesture)
    {
        if (isForbid)
            return;
        if(isForbidTap)
            return;
        currentTouchEnum = BuildingTouchEnum.None;
        Singleton<BuildingEventSystem>.Instance.EndLongTap(gesture.position);
    }

    private void OnSimpleTap(Gesture gesture)
    {
        if (isForbid)
            return;
        if(isForbidTap)
            return;
        currentTouchEnum = BuildingTouchEnum.Click;
        Singleton<BuildingEventSystem>.Instance.SimpleTap(gesture);
    }

    private void OnDoubleTap(Gesture gesture)
    {
        if (isForbid)
            return;
        if(isForbidTap)
            return;
        currentTouchEnum = BuildingTouchEnum.DoubleTap;
        Singleton<BuildingEventSystem>.Instance.DoubleTap(gesture);
    }

    private void OnTouchUp(Gesture gesture)
    {
        if (isForbid)
            return;
        if(isForbidTap)
            return;
        currentTouchEnum = BuildingTouchEnum.Up;
        Singleton<BuildingEventSystem>.Instance.OnTouchUp(gesture);
    }


    /// <summary>
    /// Pinches are forwarded without a hit test, and the null-conditional call skips them when
    /// nothing is subscribed.
    /// </summary>
    private void On_Pinch(Gesture gesture)
    {
        if (isForbid)
            return;
        BuildingInputEvent.On_Pinch?.Invoke(gesture);
    }

    private void On_PinchEnd(Gesture gesture)
    {
        if (isForbid)
            return;
        BuildingInputEvent.On_PinchEnd?.Invoke(gesture);
    }

    private void On_PinchIn(Gesture gesture)
    {
        if (isForbid)
            return;
        BuildingInputEvent.On_PinchIn?.Invoke(gesture);
    }

    private void On_PinchOut(Gesture gesture)
    {
        if (isForbid)
            return;
        BuildingInputEvent.On_PinchOut?.Invoke(gesture);
    }

    private void On_SwipeStart(Gesture gesture)
    {
        if (isForbid)
            return;
        if(isForbidSwipe)
            return;
        BuildingInputEvent.On_SwipeStart?.Invoke(gesture);
    }

    private void On_Swipe(Gesture gesture)
    {
        if (isForbid)
            return;
        if(isForbidSwipe)
            return;
        BuildingInputEvent.On_Swipe?.Invoke(gesture);
    }

    private void On_SwipeEnd(Gesture gesture)
    {
        if (isForbid)
            return;
        if(isForbidSwipe)
            return;
        BuildingInputEvent.On_SwipeEnd?.Invoke(gesture);
    }

    /// <summary>
    /// currentTouchEnum is set before the hit test, so it reads Drag even for drags that reach no
    /// entity or happen outside edit mode.
    /// </summary>
    private void On_DragStart(Gesture gesture)
    {
        if (isForbid)
            return;
        currentTouchEnum = BuildingTouchEnum.Drag;
        if (Singleton<BuildingEventSystem>.Instance.StartDrag(gesture))
        {
            ForbidSwipe(true);
        }
    }

    private void On_Drag(Gesture gesture)
    {
        if (isForbid)
            return;
        Singleton<BuildingEventSystem>.Instance.Drag(gesture);
    }

    /// <summary>
    /// Clears the swipe block on every drag end, including a block set by an outside
    /// ForbidSwipe(true) call and drags that never blocked swipes.
    /// </summary>
    private void On_DragEnd(Gesture gesture)
    {
        if (isForbid)
            return;
        ForbidSwipe(false);
        Singleton<BuildingEventSystem>.Instance.EndDrag(gesture);
    }

    /// <summary>
    /// Holds the kind of the last tap-family or drag gesture that passed the block flags. Only a
    /// long-tap end resets it to None.
    /// </summary>
    private BuildingTouchEnum currentTouchEnum = BuildingTouchEnum.None;
}
