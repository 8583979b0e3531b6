// Stand-in for UnityScript's growable Array: only the members that src/ uses.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public void push(object value)
        {
            items.Add(value);
        }

        public object this[int index] => items[index];
    }
}
