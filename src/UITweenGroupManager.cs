/*
 * Keeps sets of DoTweenBase components keyed by an integer group id; DoTweenBase adds to them on
 * Awake and removes from them on destroy.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITweenGroupManager : Singleton<UITweenGroupManager>
{
    private readonly Dictionary<int, HashSet<DoTweenBase>> _panelTweenGroup = new Dictionary<int, HashSet<DoTweenBase>>(200);

    public void AddPanelGroupTween(int groupId, DoTweenBase tween)
    {
        HashSet<DoTweenBase> set = null;
        if (!_panelTweenGroup.TryGetValue(groupId, out set))
        {
            set = new HashSet<DoTweenBase>();
            _panelTweenGroup.Add(groupId, set);
        }
        // A HashSet ignores a second add of the same tween.
        set.Add(tween);
    }

    public void RemovePanelGroupTween(int groupId, DoTweenBase tween)
    {
        HashSet<DoTweenBase> set = null;
        if (_panelTweenGroup.TryGetValue(groupId, out set))
        {
            // Removing leaves the set in the dictionary even when it becomes empty.
            set.Remove(tween);
        }
    }

    public HashSet<DoTweenBase> FindTweensByGroupId(int groupId)
    {
        HashSet<DoTweenBase> set = null;
        if (_panelTweenGroup.TryGetValue(groupId, out set))
        {
            // Returns the stored set itself, so callers see later registrations and removals.
            return set;
        }
        return null;
    }
}
