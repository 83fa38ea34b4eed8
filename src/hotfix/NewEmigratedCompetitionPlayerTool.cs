/*
 * Manages one avatar view per competition member and coordinates their placement and animations on
 * a shared way tool. InitPlayer reuses or creates views, assigns track ids 1..N by list position,
 * then binds each member to the view whose track id matches the member's trackId, passing the
 * member's list index as rank. SetBeforePosition sorts the views and replays seat claims from a
 * reset way tool. ForwardAni then frees the seats that moving avatars leave and starts staggered
 * hop animations. When every animation has finished, it reports the ranks of top-three members who
 * newly reached the max score, and PlayerCompleteRank records the owner's rank if the owner did.
 * ShowAniPrepare and PlayShowAni scale the avatars in.
 */
using ShineEngine;
using System;
using System.Collections.Generic;

namespace hotfix
{
    public class NewEmigratedCompetitionPlayerTool
    {
        public HPlayer hme = HGameC.player;

        private UIElement_newEmigratedCompetitionPlayer _playerPrefab;
        private int _functionId;
        private List<NewEmigratedCompetitionPlayerView> _playerViews;
        private List<int> _beforeCompleteRank = new List<int>();
        private NewEmigratedCompetitionWay _wayTool;
        private float _openDuration = .3f;
        /// <summary>
        /// _needAniCount counts animations started by ForwardAni, and _curAniCount counts the ones
        /// that finished. The stored handler fires when the two meet.
        /// </summary>
        private int _needAniCount;
        private int _curAniCount;
        private Action<List<int>> _playerForwardAniHandler;

        /// <summary>
        /// The prefab is hidden because every view works on its own clone.
        /// </summary>
        public NewEmigratedCompetitionPlayerTool(UIElement_newEmigratedCompetitionPlayer playerPrefab, NewEmigratedCompetitionWay wayTool)
        {
            _playerPrefab = playerPrefab;
            _playerPrefab.setActive(false);
            _wayTool = wayTool;
        }

        public void OnExit()
        {
        }

        /// <summary>
        /// Calls Dispose on each view and empties the list, so a later InitPlayer starts with no
        /// views.
        /// </summary>
        public void Dispose()
        {
            if (_playerViews != null)
            {
                for (int i = 0; i < _playerViews.Count; i++)
                {
                    _playerViews[i].Dispose();
                }
                _playerViews.Clear();
            }
        }

        public void InitPlayer(int functionId, bool isInit)
        {
            _functionId = functionId;
            RefreshTrack(isInit);
        }

        /// <summary>
        /// Example: with 3 pooled views and 5 members, all 3 are hidden and reassigned tracks 1-3,
        /// and two new views get tracks 4 and 5. Views beyond the member count stay hidden. The
        /// second loop matches by the member's trackId, so a member's rank (list index) and its
        /// track can differ.
        /// </summary>
        private void RefreshTrack(bool isInit)
        {
            var data = hme.emigratedCompetition.GetEmigratedCompetitionData(_functionId);
            if (_playerViews == null)
            {
                _playerViews = new List<NewEmigratedCompetitionPlayerView>();
            }

            for (int i = 0; i < _playerViews.Count; i++)
            {
                _playerViews[i].SetActive(false);
            }
            int enableMaxIndex = _playerViews.Count;
            for (int i = 0; i < data.memberList.Count; i++)
            {
                if (enableMaxIndex >= i + 1)
                {
                    _playerViews[i].SetTrackId(_functionId, i + 1);
                }
                else
                {
                    NewEmigratedCompetitionPlayerView uiItem = new NewEmigratedCompetitionPlayerView(_playerPrefab, _wayTool);
                    uiItem.SetTrackId(_functionId, i + 1);
                    _playerViews.Add(uiItem);
                }
            }

            for (int i = 0; i < data.memberList.Count; i++)
            {
                var memberData = data.memberList.get(i);
                var view = GetPlayerViewByTrackId(memberData.trackId);
                view.SetActive(true);
                view.SetData(memberData, i, isInit);
            }
        }

        /// <summary>
        /// Linear search that returns null when no view has the track id.
        /// </summary>
        private NewEmigratedCompetitionPlayerView GetPlayerViewByTrackId(int trackId)
        {
            NewEmigratedCompetitionPlayerView targetView = null;
            for (int i = 0; i < _playerViews.Count; i++)
            {
                if (_playerViews[i].TrackId == trackId)
                {
                    targetView = _playerViews[i];
                    break;
                }
            }

            return targetView;
        }

        /// <summary>
        /// Ranks of views whose cached pre-open score had already reached the max. The same list
        /// instance is cleared and refilled on every call, so a caller holding it sees the next
        /// call's contents.
        /// </summary>
        public List<int> CheckBeforeHasCompleteMember()
        {
            _beforeCompleteRank.Clear();
            for (int i = 0; i < _playerViews.Count; i++)
            {
                if (_playerViews[i].CheckBeforeIdComplete())
                {
                    _beforeCompleteRank.Add(_playerViews[i]._rank);
                }
            }
            return _beforeCompleteRank;
        }

        /// <summary>
        /// Stays 0 when the owner did not newly reach the max score in the latest ForwardAni.
        /// </summary>
        public int PlayerCompleteRank;
        private List<int> _hasCompleteRank = new List<int>();
        public List<int> HasCompleteRank => _hasCompleteRank;
        
        /// <summary>
        /// Dropping the handler first means that even if a callback still arrives, nothing is
        /// reported. Then every view's running sequence is killed.
        /// </summary>
        public void ClearTweener()
        {
            _playerForwardAniHandler = null;
            if (_playerViews != null)
            {
                for (int i = 0; i < _playerViews.Count; i++)
                {
                    _playerViews[i].ClearOpenTweener();
                }
            }
        }

        /// <summary>
        /// A member "newly completes" when its current score meets the max but its cached pre-open
        /// score did not. Only ranks 1-3 are collected, and the owner (type 1) sets
        /// PlayerCompleteRank. If no view moves, the callback runs immediately with the collected
        /// ranks.
        /// </summary>
        public void ForwardAni(Action<List<int>> callback)
        {
            bool isHasForward = false;
            PlayerCompleteRank = 0;
            _hasCompleteRank.Clear();
            _needAniCount = 0;
            _curAniCount = 0;
            _playerForwardAniHandler = callback;
            for (int i = 0; i < _playerViews.Count; i++)
            {
                if (_playerViews[i].CheckIsComplete() && !_playerViews[i].CheckBeforeIdComplete())
                {
                    if (_playerViews[i]._rank <= 3)
                    {
                        _hasCompleteRank.Add(_playerViews[i]._rank);
                    }

                    if (_playerViews[i]._memberData.type == 1)
                    {
                        PlayerCompleteRank = _playerViews[i]._rank;
                    }
                }

                // Seats at the old way index are freed for every mover before any animation
                // starts, so each mover's start-time seat claim is not blocked by an avatar that
                // is leaving that point.
                if (_playerViews[i].IsNeedForwardAni())
                {
                    isHasForward = true;
                    if (_wayTool._pointHasEmploy.ContainsKey(_playerViews[i].BeforeWayIndex))
                    {
                        _wayTool._pointHasEmploy.Remove(_playerViews[i].BeforeWayIndex);
                    }
                }
            }

            if (isHasForward)
            {
                // Staggers the start times. The first mover starts at 0, and each later mover
                // starts a random 0.1-0.4 after the previous one, e.g. 0, 0.25, 0.6.
                float tweenDelay = 0;
                float delayAdd = 0;
                for (int i = 0; i < _playerViews.Count; i++)
                {
                    if (_playerViews[i].IsNeedForwardAni())
                    {
                        _needAniCount += 1;
                        _playerViews[i].PlayForwardAni(tweenDelay, OnPlayerForwardAniCallback);
                        delayAdd = MathUtils.randomRangeF(.1f, 0.4f);
                        tweenDelay += delayAdd;
                    }
                }
            }
            else
            {
                callback?.Invoke(_hasCompleteRank);
            }
        }

        /// <summary>
        /// Runs once per finished forward animation. It keeps the owner drawn on top with its root
        /// recentered, and reports the collected ranks after the last animation finishes.
        /// </summary>
        private void OnPlayerForwardAniCallback()
        {
            for (int i = 0; i < _playerViews.Count; i++)
            {
                _playerViews[i].RefreshOwnerLastSibling();
            }
            _curAniCount++;
            if (_curAniCount >= _needAniCount)
            {
                _playerForwardAniHandler?.Invoke(_hasCompleteRank);
            }
        }
        
        /// <summary>
        /// The sort puts type 1 (the owner) before type 2 (robots) and orders each type by rank.
        /// The way tool is reset before the claims, so the owner claims its center point first,
        /// then the robots in rank order.
        /// </summary>
        public void SetBeforePosition()
        {
            _playerViews.Sort(OnPlayerViewSort);
            _wayTool.ResetPosition();
            for (int i = 0; i < _playerViews.Count; i++)
            {
                _playerViews[i].SetBeforePosition();
            }
        }

        public void ShowAniPrepare()
        {
            for (int i = 0; i < _playerViews.Count; i++)
            {
                _playerViews[i].ShowAniPrepare();
            }
        }

        public void PlayShowAni()
        {
            for (int i = 0; i < _playerViews.Count; i++)
            {
                _playerViews[i].PlayShowAni(null);
            }
        }

        /// <summary>
        /// Comparison for List.Sort: it compares member type first and falls back to rank only when
        /// the types are equal.
        /// </summary>
        private int OnPlayerViewSort(NewEmigratedCompetitionPlayerView x, NewEmigratedCompetitionPlayerView y)
        {
            if (x._memberData.type == y._memberData.type)
            {
                return x._rank.CompareTo(y._rank);
            }

            return x._memberData.type.CompareTo(y._memberData.type);
        }
    }
}
