/*
 * Presents a native vector of building-unit pointers as a read-only IList of CS_UnitBuilding
 * wrappers. The vector handle is read as 32-bit words: word 1 holds the start of the element
 * buffer and word 2 its end, and Count and the indexer are both derived from them. An instance
 * built through the ref constructor owns a heap copy of the handle and frees it on Dispose or
 * finalization, while the pointer constructor only wraps and frees nothing. Enumeration goes
 * through Iterator, which re-reads Count and indexes through the list at every step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    /// <summary>
    /// Insert, RemoveAt, Add, Clear and the indexer setter leave the native vector untouched, and
    /// Remove returns false, which matches IsReadOnly.
    /// </summary>
    public class UnitBuildingCollection : IList<CS_UnitBuilding>, IDisposable
    {
        /// <summary>
        /// Index-based cursor over any IList of buildings; it holds no native state, so its Dispose
        /// has nothing to release.
        /// </summary>
        public class Iterator : IEnumerator<CS_UnitBuilding>
        {
            IList<CS_UnitBuilding> mList;
            /// <summary>
            /// Starts at -1 so the first MoveNext lands on element 0; Current is valid only after
            /// MoveNext has returned true.
            /// </summary>
            int mIdx;

            public Iterator(IList<CS_UnitBuilding> inList)
            {
                mList = inList;
                mIdx = -1;
            }

            object IEnumerator.Current
            {
                get { return mList[mIdx]; }
            }

            public virtual CS_UnitBuilding Current
            {
                get { return mList[mIdx]; }
            }

            public virtual bool MoveNext()
            {
                // Count is read on every step, so the end comes from the handle at that moment; on
                // an empty list the first call leaves mIdx at 0 and returns false.
                int count = mList.Count;
                mIdx++;
                if ((count != 0) && (mIdx < count))
                    return true;

                return false;
            }

            public virtual void Reset()
            {
                mIdx = -1;
            }

            protected virtual void Dispose(bool disposing)
            {
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        internal unsafe std.UnitBuildingVectorHandle* mIntfList;
        /// <summary>
        /// True only when this instance owns a heap copy of the handle; ReleaseList frees native
        /// memory only in that case.
        /// </summary>
        internal bool mCreated;

        // create list from view unit
        public unsafe UnitBuildingCollection(ref std.UnitBuildingVectorHandle inList)
        {
            mCreated = true;
            // The copy becomes the owner of the handle. ReleaseList frees the buffer at word 1 and
            // then the copy.
            mIntfList = NativeHeap.NewCopy(ref inList);
        }

        public unsafe UnitBuildingCollection()
        {
            mIntfList = null;
            mCreated = false;
        }

        // wrapper list creation
        public unsafe UnitBuildingCollection(std.UnitBuildingVectorHandle* inList)
        {
            // Borrows the caller's handle: mCreated stays false, so disposing only drops the
            // pointer and the caller keeps ownership.
            mIntfList = inList;
            mCreated = false;
        }

        /// <summary>
        /// The finalizer runs ReleaseList too, so an owned list that is never disposed still frees
        /// its native memory.
        /// </summary>
        ~UnitBuildingCollection()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Runs on both the Dispose and the finalizer path, because the only resource held is
            // native memory.
            ReleaseList();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe void ReleaseList()
        {
            // Borrowed handles are never freed; for both kinds mIntfList is cleared at the end, so
            // a second Dispose finds it null and frees nothing.
            if (mCreated)
            {
                std.UnitBuildingVectorHandle* list = mIntfList;
                if (list != null)
                {
                    uint* words = (uint*)list;
                    // A zero start word means no element buffer exists, so only the handle copy is
                    // deleted.
                    if (words[1] != 0)
                        NativeHeap.Delete((void*)words[1]);
                    words[1] = 0;
                    words[2] = 0;
                    words[3] = 0;
                    NativeHeap.Delete(list);
                }
            }

            mIntfList = null;
        }

        public virtual int IndexOf(CS_UnitBuilding item)
        {
            int idx = 0;
            // Linear scan through the enumerator with ==, each step building its element through
            // the indexer; the result is -1 for an empty list or a missing item.
            foreach (CS_UnitBuilding unit in this)
            {
                if (unit == item)
                    return idx;
                idx++;
            }
            return -1;
        }

        public virtual void Insert(int index, CS_UnitBuilding item)
        {
        }

        public virtual void RemoveAt(int index)
        {
        }

        public virtual unsafe CS_UnitBuilding this[int index]
        {
            get
            {
                // Word 1 is taken as the address of a pointer array; index is not checked, so it
                // must lie in [0, Count) and mIntfList must not be null.
                IUnitBuilding** elements = (IUnitBuilding**)((uint*)mIntfList)[1];
                return Unit.Get<CS_UnitBuilding, CS_Unit>(elements[index]);
            }
            set
            {
            }
        }

        public virtual void Add(CS_UnitBuilding item)
        {
        }

        public virtual void Clear()
        {
        }

        public virtual bool Contains(CS_UnitBuilding item)
        {
            return IndexOf(item) >= 0;
        }

        public virtual void CopyTo(CS_UnitBuilding[] entities, int arrayIndex)
        {
        }

        public virtual unsafe int Count
        {
            get
            {
                if (mIntfList == null)
                    return 0;

                uint* words = (uint*)mIntfList;
                uint start = words[1];

                if (start == 0)
                    return 0;

                // Elements are 4-byte pointers, so the byte span is shifted right by 2: a start of
                // 0x1000 and an end of 0x1010 give 16 bytes, so Count is 4.
                return (int)(words[2] - start) >> 2;
            }
        }

        public virtual bool IsReadOnly
        {
            get { return true; }
        }

        public virtual bool Remove(CS_UnitBuilding item)
        {
            return false;
        }

        public virtual IEnumerator<CS_UnitBuilding> GetEnumerator()
        {
            return new Iterator(this);
        }

        public virtual IEnumerator GetEnumeratorO()
        {
            return new Iterator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumeratorO();
        }
    }

    /// <summary>
    /// Always goes through the ref base constructor, so each instance owns its copy of the handle
    /// and frees the element buffer when disposed or finalized; its overrides only forward to or
    /// repeat the base logic.
    /// </summary>
    public class CS_UnitBuildingList : UnitBuildingCollection
    {
        public class Iterator : UnitBuildingCollection.Iterator
        {
            public Iterator(IList<CS_UnitBuilding> inList)
                : base(inList)
            {
            }
            public override CS_UnitBuilding Current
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

        public unsafe CS_UnitBuildingList(std.UnitBuildingVectorHandle* inList)
            : base(ref *inList)
        {
        }

        public override int IndexOf(CS_UnitBuilding item)
        {
            return base.IndexOf(item);
        }

        public override bool Contains(CS_UnitBuilding item)
        {
            return base.Contains(item);
        }

        public override CS_UnitBuilding this[int index]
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

                // Same computation as the base Count: the byte span from word 1 to word 2, divided
                // by 4.
                return (int)(words[2] - start) >> 2;
            }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override IEnumerator<CS_UnitBuilding> GetEnumerator()
        {
            return new Iterator(this);
        }

        public override IEnumerator GetEnumeratorO()
        {
            return new Iterator(this);
        }
    }
}
