using System;
using ShineEngine;

namespace SubsectionRank
{
    /// <summary>
    /// A manager of the sectioned rank list: sets up its view, shows and refreshes the list, and
    /// tells the caller how each row is shown.
    /// </summary>
    public interface ISubsectionRankManager<T> where T : UIElement, new()
    {
        /// <summary>Sets the scroll view of the list, the row of the player and the text of the time left.</summary>
        void InitUi(UISScrollView<T> scrollView, T self, UIText text = null);

        /// <summary>Shows the list when the screen opens.</summary>
        void OnEnter(bool isShowSelf = true, bool isLevelRank = false, bool isFirstEffect = true, int moveTime = 0, int moveDelay = 0);

        /// <summary>Stops what the list runs when the screen closes.</summary>
        void OnExit();

        /// <summary>Sets what is done to show each row.</summary>
        void SetShowItemCallback(Action<int, SubsectionRankUtil.RankShowData> showItemCallback);

        /// <summary>Refreshes the page of the list shown.</summary>
        void OnFuncRefreshSubsectionPageShow(object args = null);

        /// <summary>Shows the list.</summary>
        void ShowList();
    }
}
