// Stand-in for Fungus's Flowchart (Fungus is not here): its named variables only. The flowchart's
// blocks are scene content; the scene host's `set` command plays their part.
using System.Collections.Generic;
using UnityEngine;

namespace Fungus
{
    public class Flowchart : MonoBehaviour
    {
        Dictionary<string, object> variables = new Dictionary<string, object>();

        public int GetIntegerVariable(string key)
        {
            return variables.TryGetValue(key, out object value) && value is int i ? i : 0;
        }

        /// <summary>
        /// A whole number set into the variable reads back as a float too.
        /// </summary>
        public float GetFloatVariable(string key)
        {
            variables.TryGetValue(key, out object value);
            return value is float f ? f : value is int i ? i : 0f;
        }

        public bool GetBooleanVariable(string key)
        {
            return variables.TryGetValue(key, out object value) && value is bool b && b;
        }

        public string GetStringVariable(string key)
        {
            variables.TryGetValue(key, out object value);
            return value as string;
        }

        public void SetIntegerVariable(string key, int value)
        {
            variables[key] = value;
        }

        public void SetFloatVariable(string key, float value)
        {
            variables[key] = value;
        }

        public void SetBooleanVariable(string key, bool value)
        {
            variables[key] = value;
        }

        public void SetStringVariable(string key, string value)
        {
            variables[key] = value;
        }
    }
}
