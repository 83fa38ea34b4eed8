using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tripeaks.Utils
{
    /// <summary>
    /// Wraps a list so that JsonUtility, which cannot write a bare list, can write and read it.
    /// </summary>
    [Serializable]
    public class Serialization<T>
    {
        [SerializeField]
        private List<T> target;

        public Serialization()
        {
            target = new List<T>();
        }

        public Serialization(List<T> target)
        {
            this.target = target;
        }

        /// <summary>The wrapped list.</summary>
        public List<T> ToList()
        {
            return target;
        }
    }
}
