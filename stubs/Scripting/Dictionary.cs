// Stand-in for the Microsoft Scripting Runtime's COM Dictionary, which Mono cannot load: only the
// members that COMAPI and a scripting client use.
using System.Collections;
using System.Collections.Generic;

namespace Scripting
{
    public class Dictionary : IEnumerable
    {
        private readonly Dictionary<object, object> items = new Dictionary<object, object>();

        public int Count
        {
            get { return items.Count; }
        }

        public object this[object Key]
        {
            get { return items[Key]; }
        }

        public void Add(object Key, object Item)
        {
            items.Add(Key, Item);
        }

        public IEnumerator GetEnumerator()
        {
            return items.Keys.GetEnumerator();
        }
    }
}
