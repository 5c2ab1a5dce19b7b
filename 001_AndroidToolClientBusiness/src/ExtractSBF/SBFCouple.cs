using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;

namespace ExtractSBF
{
    partial class SBFCouple
    {
        private SBFHeader m_sbfh = new SBFHeader();
        private SerializableSortedList<string, SBFFileInPac> m_pacs = new SerializableSortedList<string, SBFFileInPac>();
        public SBFCouple()
        {
        }
        public SBFCouple(Stream sr)
        {
            Deserialize(sr);
        }
        public SBFCouple(SBFCouple p)
        {
            m_sbfh.SetSbfHeader(p.SbfHeader);
            foreach (KeyValuePair<string, SBFFileInPac> kv in p.SbfPacs)
            {
                m_pacs.Add(kv.Key, kv.Value);
            }
        }
        public override bool Equals(object obj)
        {
            if (obj is SBFCouple)
            {
                SBFCouple p = (SBFCouple)obj;
                return m_sbfh.Equals(p.SbfHeader) && m_pacs.Equals(p.SbfPacs);
            }
            else
            {
                return false;
            }
        }
        public override int GetHashCode()
        {
            return m_sbfh.GetHashCode() + m_pacs.GetHashCode();
        }

        private class SerializableSortedList<T0, T1> : IDictionary<T0, T1>
        {
            private System.Collections.Specialized.OrderedDictionary dict;
            public SerializableSortedList()
            {
                dict = new System.Collections.Specialized.OrderedDictionary();
            }

            public void Add(T0 key, T1 value)
            {
                dict.Add(key, value);
            }

            public bool ContainsKey(T0 key)
            {
                return dict.Contains(key);
            }

            public System.Collections.Generic.ICollection<T0> Keys
            {
                get {
                    System.Collections.Generic.ICollection<T0> ret = new System.Collections.Generic.List<T0>();
                    foreach (T0 key in dict.Keys)
                    {
                        ret.Add(key);
                    }
                    return ret;
                }
            }

            public bool Remove(T0 key)
            {
                if (dict.Contains(key))
                {
                    dict.Remove(key);
                    return true;
                }
                else
                {
                    return false;
                }
            }

            public bool TryGetValue(T0 key, out T1 value)
            {
                if (dict.Contains(key))
                {
                    value = (T1)dict[key];
                    return true;
                }
                else
                {
                    value = default(T1);
                    return false;
                }
            }

            public System.Collections.Generic.ICollection<T1> Values
            {
                get {
                    System.Collections.Generic.ICollection<T1> ret = new System.Collections.Generic.List<T1>();
                    foreach (T1 value in dict.Values)
                    {
                        ret.Add(value);
                    }
                    return ret;
                }
            }

            public T1 this[T0 key]
            {
                get {
                    return (T1)dict[key];
                }
                set {
                    dict[key] = value;
                }
            }

            public void Add(System.Collections.Generic.KeyValuePair<T0, T1> item)
            {
                Add(item.Key, item.Value);
            }

            public void Clear()
            {
                dict.Clear();
            }

            public bool Contains(System.Collections.Generic.KeyValuePair<T0, T1> item)
            {
                return dict.Contains(item.Key) && dict[item.Key].Equals(item.Value);
            }

            public void CopyTo(System.Collections.Generic.KeyValuePair<T0, T1>[] array, int arrayIndex)
            {
                foreach (System.Collections.Generic.KeyValuePair<T0, T1> element in this)
                {
                    array[arrayIndex++] = element;
                }
            }

            public int Count
            {
                get { return dict.Count; }
            }

            /// <summary>
            /// Always returns false
            /// </summary>
            /// <returns>false</returns>
            public bool IsReadOnly
            {
                get { return false; }
            }

            public bool Remove(System.Collections.Generic.KeyValuePair<T0, T1> item)
            {
                if (Contains(item))
                {
                    dict.Remove(item.Key);
                    return true;
                }
                else
                {
                    return false;
                }
            }

            public System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<T0, T1>> GetEnumerator()
            {
                foreach (System.Collections.DictionaryEntry e in dict)
                {
                    yield return new System.Collections.Generic.KeyValuePair<T0, T1>((T0)e.Key, (T1)e.Value);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
