using System;
using System.Collections.Generic;

namespace UiEffect
{
    /// <summary>
    /// A pool of objects: Get hands out a pooled object (a new one when none is left) and Release
    /// takes one back; the actions run on each object handed out and taken back.
    /// </summary>
    public class UiEffectObjectPool<T> where T : new()
    {
        private readonly Stack<T> _stack = new Stack<T>();
        private readonly Action<T> _actionOnGet;
        private readonly Action<T> _actionOnRelease;

        public UiEffectObjectPool(Action<T> actionOnGet, Action<T> actionOnRelease)
        {
            _actionOnGet = actionOnGet;
            _actionOnRelease = actionOnRelease;
        }

        /// <summary>How many objects wait in the pool.</summary>
        /// <summary>Hands out an object.</summary>
        public T Get()
        {
            T element = _stack.Count == 0 ? new T() : _stack.Pop();
            _actionOnGet?.Invoke(element);
            return element;
        }

        /// <summary>Takes an object back.</summary>
        public void Release(T element)
        {
            _actionOnRelease?.Invoke(element);
            _stack.Push(element);
        }
    }
}
