/*
 * Provides a serializable array of fixed length whose indexer checks bounds, and implements the
 * AbstractValidatedArray members that work on paths. GetDifferences compares two arrays of equal
 * length and names each index where the elements differ, using BaseEntityInfo.GetFieldDifferences.
 * SetValue takes a path whose first part is an index: it either replaces that element or passes
 * the rest of the path to an element that is a BaseEntityInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// A fixed number of slots, all starting at the given value. The length never changes; an index
    /// outside it throws ArgumentOutOfRangeException.
    /// </summary>
    [DataContract, Serializable]
    public class ValidatedArray<T> : AbstractValidatedArray, IEnumerable<T>
    {
        /// <summary>
        /// The DataMember sits on the private field, so serialization carries both the contents and
        /// the length; no constructor runs when an instance is deserialized.
        /// </summary>
        [DataMember]
        private T[] _items;

        public ValidatedArray(int length, T defaultValue)
        {
            // Length 3 with default 0 gives {0, 0, 0}. For a reference type every slot starts with
            // the same instance, and a negative length makes Enumerable.Repeat throw.
            _items = Enumerable.Repeat(defaultValue, length).ToArray();
        }

        public override int Length
        {
            get { return _items.Length; }
        }

        public T this[int index]
        {
            get
            {
                Validate(index);
                return _items[index];
            }
            set
            {
                Validate(index);
                _items[index] = value;
            }
        }

        private void Validate(int index)
        {
            if (index < 0 || index >= _items.Length)
                throw new ArgumentOutOfRangeException("index", index, "0.." + (_items.Length - 1));
        }

        public override string[] GetDifferences(AbstractValidatedArray obj)
        {
            var other = obj as ValidatedArray<T>;
            // A type or length mismatch returns one empty name instead of per-index names.
            if (other == null || other.Length != Length)
                return new[] { string.Empty };

            var list = new List<string>();
            for (int i = 0; i < _items.Length; i++)
            {
                object mine = _items[i];
                object theirs = other._items[i];
                // A null element differs only from a non-null one; two nulls count as equal.
                if (mine == null)
                {
                    if (theirs != null)
                        list.Add("[" + i + "]");
                    continue;
                }
                // Compares by the element's runtime type and records just the index, not the
                // nested field names GetFieldDifferences yields.
                if (BaseEntityInfo.GetFieldDifferences(mine, theirs, "[" + i + "]", mine.GetType()).Any())
                    list.Add("[" + i + "]");
            }
            return list.ToArray();
        }

        public override bool SetValue(string[] fldnames, object val)
        {
            int ind;
            // A path such as {"2", "Name"} sets Name on element 2. A first part that is not an
            // integer within 0..Length-1 returns false.
            if (fldnames == null || fldnames.Length == 0 || !int.TryParse(fldnames[0], out ind) || ind < 0 || ind >= _items.Length)
                return false;
            if (fldnames.Length == 1)
            {
                // A value of another type makes the method return false instead of throwing.
                if (val != null && !(val is T))
                    return false;
                _items[ind] = (T)val;
                return true;
            }
            // Deeper paths need the element to be a BaseEntityInfo; any other element, or a null
            // one, gives false.
            var entity = _items[ind] as BaseEntityInfo;
            return entity != null && entity.SetValue(fldnames.Skip(1).ToArray(), val);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return ((IEnumerable<T>)_items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
