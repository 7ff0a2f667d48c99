// Stand-in for the bus SDK: the ordered list the Pro objects hand out (board elements, schedule elements).
using System.Collections;
using System.Collections.Generic;

namespace Asm.As.Oib.SiplacePro.Proxy.Architecture.Collections
{
    public class ListProxy<T> : IEnumerable<T>
    {
        private readonly List<T> items = new List<T>();

        public int Count
        {
            get { return items.Count; }
        }

        public T this[int index]
        {
            get { return items[index]; }
        }

        /// <summary>
        /// The elements in index order.
        /// </summary>
        public IList<T> Values
        {
            get { return items.AsReadOnly(); }
        }

        public int IndexOf(T item)
        {
            return items.IndexOf(item);
        }

        public void Add(T item)
        {
            items.Add(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
