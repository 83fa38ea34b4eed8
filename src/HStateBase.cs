/*
 * Base for the state runners: Test keeps, in order, each item that casts to T with as, skipping
 * null entries and non-matches; subclasses override moveState to call that interface on the kept
 * items.
 */
using System;
using System.Collections.Generic;

public class HStateBase
{
    public List<T> Test<T>(List<HMoveItem> InItems) where T : class
    {
        List<T> item = new List<T>(InItems.Count);

        for (int i = 0; i < InItems.Count; i++)
        {
            var test = InItems[i] as T;
            if (test != null)
            {
                item.Add(test);
            }
        }
        return item;
    }





    public virtual void moveState() { }
}
