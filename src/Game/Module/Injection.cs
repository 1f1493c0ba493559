using System;
using UnityEngine;

namespace Game.Module
{
    /// <summary>
    /// A value that LuaBehaviour sets in its script's environment under name.
    /// </summary>
    [Serializable]
    public class Injection
    {
        public string name;
        public GameObject value;
    }
}
