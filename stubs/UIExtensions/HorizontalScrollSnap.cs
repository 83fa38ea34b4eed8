// Stand-in for Unity UI Extensions (UnityEngine.UI.Extensions.HorizontalScrollSnap): a horizontal pager over the children of its ScrollRect's content.
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
	/// <summary>
	/// Pages laid side by side, one page wide each, in the content of the ScrollRect on the same object (or under this
	/// object when there is none). Changing the page raises <see cref="OnSelectionPageChangedEvent"/>.
	/// </summary>
	public class HorizontalScrollSnap : MonoBehaviour
	{
		/// <summary>Raised with the new page index when the page changes.</summary>
		public class SelectionPageChangedEvent : UnityEvent<int>
		{
		}

		[SerializeField] private SelectionPageChangedEvent m_OnSelectionPageChangedEvent = new SelectionPageChangedEvent();
		private int currentPage;

		public SelectionPageChangedEvent OnSelectionPageChangedEvent
		{
			get { return m_OnSelectionPageChangedEvent; }
			set { m_OnSelectionPageChangedEvent = value; }
		}

		private Transform ScreensContainer
		{
			get
			{
				ScrollRect scrollRect = GetComponent<ScrollRect>();
				if (scrollRect != null && scrollRect.content != null)
				{
					return scrollRect.content;
				}
				return transform;
			}
		}

		/// <summary>The page shown; setting it to another page in range shows that page and raises the event.</summary>
		public int CurrentPage
		{
			get { return currentPage; }
			set
			{
				int screens = ScreensContainer.childCount;
				if (value == currentPage || value < 0 || value >= screens)
				{
					return;
				}
				currentPage = value;
				SetScrollContainerPosition();
				OnSelectionPageChangedEvent.Invoke(currentPage);
			}
		}

		/// <summary>Adds a page at the end.</summary>
		public void AddChild(GameObject GO)
		{
			AddChild(GO, false);
		}

		public void AddChild(GameObject GO, bool WorldPositionStays)
		{
			GO.transform.SetParent(ScreensContainer, WorldPositionStays);
			DistributePages();
			SetScrollContainerPosition();
		}

		/// <summary>Takes the page at index out (unparented) and hands it back; the current page stays in range.</summary>
		public void RemoveChild(int index, out GameObject ChildRemoved)
		{
			ChildRemoved = null;
			Transform container = ScreensContainer;
			if (index < 0 || index >= container.childCount)
			{
				return;
			}
			Transform child = container.GetChild(index);
			child.SetParent(null);
			ChildRemoved = child.gameObject;
			DistributePages();
			int screens = container.childCount;
			if (currentPage > screens - 1)
			{
				CurrentPage = screens - 1;
			}
			SetScrollContainerPosition();
		}

		private float PageWidth
		{
			get
			{
				RectTransform rt = transform as RectTransform;
				return rt == null ? 0 : rt.rect.width;
			}
		}

		/// <summary>Puts page i at i page widths from the left of the content.</summary>
		private void DistributePages()
		{
			Transform container = ScreensContainer;
			float width = PageWidth;
			for (int i = 0; i < container.childCount; i++)
			{
				RectTransform page = container.GetChild(i) as RectTransform;
				if (page != null)
				{
					page.anchoredPosition = new Vector2(i * width, 0);
				}
			}
		}

		/// <summary>Moves the content so the current page is in view.</summary>
		private void SetScrollContainerPosition()
		{
			RectTransform container = ScreensContainer as RectTransform;
			if (container != null && container != transform)
			{
				container.anchoredPosition = new Vector2(-currentPage * PageWidth, container.anchoredPosition.y);
			}
		}
	}
}
