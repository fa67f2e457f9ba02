/*
 * Exposes a native house vector as a read-only IList of CS_UnitHouse by handing the raw pointer to
 * NativeUnitHouseList. IndexOf, Contains and the indexer forward to that base, while Count reads
 * the native header itself. GetEnumerator returns the nested Iterator, which forwards to the base
 * iterator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using std;

namespace TalviNex.SC5M
{
    public class CS_UnitHouseList : NativeUnitHouseList
    {
        /// <summary>
        /// The pointer is passed on as given, and this class makes no copy of the native vector.
        /// </summary>
        public unsafe CS_UnitHouseList(NativeUnitHouseVector* inList) : base(inList)
        {
        }

        public override int IndexOf(CS_UnitHouse item)
        {
            return base.IndexOf(item);
        }

        public override bool Contains(CS_UnitHouse item)
        {
            return base.Contains(item);
        }

        public override CS_UnitHouse this[int index]
        {
            get
            {
                return base[index];
            }
        }

        public override unsafe int Count
        {
            get
            {
                // Count is derived from two ints in the native header: the one at offset 4 is read
                // as the start and the one at offset 8 as the end.
                NativeUnitHouseVector* ptr = this.mIntfList;
                int result;
                if (ptr == null)
                {
                    result = 0;
                }
                else
                {
                    uint begin = (uint)(*(int*)((IntPtr)ptr + 4));
                    if (begin == 0U)
                    {
                        result = 0;
                    }
                    else
                    {
                        // Subtraction binds tighter than the shift, so this is (end - start) >> 2,
                        // and a 12-byte span yields 3 items.
                        result = (*(int*)((IntPtr)ptr + 8) - (int)begin >> 2);
                    }
                }
                return result;
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Generic and non-generic enumeration both return a new CS_UnitHouseList.Iterator over
        /// this instance.
        /// </summary>
        public override IEnumerator<CS_UnitHouse> GetEnumerator()
        {
            return new CS_UnitHouseList.Iterator(this);
        }

        public override IEnumerator GetEnumeratorO()
        {
            return new CS_UnitHouseList.Iterator(this);
        }

        public class Iterator : NativeUnitHouseList.Iterator
        {
            public Iterator(IList<CS_UnitHouse> inList) : base(inList)
            {
            }

            public override CS_UnitHouse Current
            {
                get
                {
                    return base.Current;
                }
            }

            public override bool MoveNext()
            {
                return base.MoveNext();
            }

            public override void Reset()
            {
                base.Reset();
            }
        }
    }
}
