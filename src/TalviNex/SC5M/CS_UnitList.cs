/*
 * Specializes UnitCollection so that each list is built from a native unit vector pointer through
 * the owning ref constructor, which makes every CS_UnitList free the element buffer when disposed
 * or finalized. Its iterator and member overrides only forward to the base, and Count repeats the
 * base computation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    public class CS_UnitList : UnitCollection
    {
        public class Iterator : UnitCollection.Iterator
        {
            public Iterator(IList<CS_Unit> inList)
                : base(inList)
            {
            }
            public override CS_Unit Current
            {
                get { return base.Current; }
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

        // create list from view unit
        public unsafe CS_UnitList(std.UnitVectorHandle* inList)
            : base(ref *inList)
        {
        }

        public override int IndexOf(CS_Unit item)
        {
            return base.IndexOf(item);
        }

        public override bool Contains(CS_Unit item)
        {
            return base.Contains(item);
        }

        public override CS_Unit this[int index]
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
                if (mIntfList == null)
                {
                    return 0;
                }
                uint* words = (uint*)mIntfList;
                uint start = words[1];

                if (start == 0)
                {
                    return 0;
                }

                // The byte span between the buffer's start and end words is divided by 4: an
                // 8-byte span gives 2 units.
                return (int)(words[2] - start) >> 2;
            }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override IEnumerator<CS_Unit> GetEnumerator()
        {
            return new Iterator(this);
        }

        public override IEnumerator GetEnumeratorO()
        {
            return new Iterator(this);
        }
    }
}
