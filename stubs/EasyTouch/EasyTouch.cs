// Stand-in for EasyTouch (HedgehogTeam.EasyTouch: EasyTouch and Gesture): the gesture events the code subscribes to and the gesture data they carry. No gesture recogniser runs here, since the headless engine has no touches.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	/// <summary>What a gesture event reports: where the finger is, how far it moved and what it touched.</summary>
	public class Gesture
	{
		/// <summary>Screen position of the finger.</summary>
		public Vector2 position;
		/// <summary>Movement since the last event.</summary>
		public Vector2 deltaPosition;
		/// <summary>The scene object under the finger, if any.</summary>
		public GameObject pickedObject;
		/// <summary>The UI element under the finger, if any.</summary>
		public GameObject pickedUIElement;
	}

	/// <summary>
	/// EasyTouch's gesture events. In the library an EasyTouch object in the scene reads the touches each frame and
	/// raises them; this stand-in has the events only, so they are raised by nothing until a recogniser is added.
	/// </summary>
	public class EasyTouch : MonoBehaviour
	{
		public delegate void TouchUpHandler(Gesture gesture);
		public delegate void SimpleTapHandler(Gesture gesture);
		public delegate void DoubleTapHandler(Gesture gesture);
		public delegate void LongTapStartHandler(Gesture gesture);
		public delegate void LongTapEndHandler(Gesture gesture);
		public delegate void DragStartHandler(Gesture gesture);
		public delegate void DragHandler(Gesture gesture);
		public delegate void DragEndHandler(Gesture gesture);
		public delegate void SwipeStartHandler(Gesture gesture);
		public delegate void SwipeHandler(Gesture gesture);
		public delegate void SwipeEndHandler(Gesture gesture);
		public delegate void PinchHandler(Gesture gesture);
		public delegate void PinchInHandler(Gesture gesture);
		public delegate void PinchOutHandler(Gesture gesture);
		public delegate void PinchEndHandler(Gesture gesture);
		public delegate void UIElementTouchUpHandler(Gesture gesture);

		public static event TouchUpHandler On_TouchUp;
		public static event SimpleTapHandler On_SimpleTap;
		public static event DoubleTapHandler On_DoubleTap;
		public static event LongTapStartHandler On_LongTapStart;
		public static event LongTapEndHandler On_LongTapEnd;
		public static event DragStartHandler On_DragStart;
		public static event DragHandler On_Drag;
		public static event DragEndHandler On_DragEnd;
		public static event SwipeStartHandler On_SwipeStart;
		public static event SwipeHandler On_Swipe;
		public static event SwipeEndHandler On_SwipeEnd;
		public static event PinchHandler On_Pinch;
		public static event PinchInHandler On_PinchIn;
		public static event PinchOutHandler On_PinchOut;
		public static event PinchEndHandler On_PinchEnd;
		public static event UIElementTouchUpHandler On_UIElementTouchUp;
	}
}
