/*
 * Presents a native vector of mobile-unit pointers as a read-only IList of CS_UnitMobile wrappers.
 * The handle is read as 32-bit words, with word 1 the element buffer's start and word 2 its end,
 * and Count and the indexer work from these. The ref constructor makes the collection own a heap
 * copy that ReleaseList frees on Dispose or in the finalizer, while the pointer constructor
 * borrows the handle and frees nothing. Iterator walks the list by index, asking it for Count and
 * elements at each step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    /// <summary>
    /// Reads go to the native handle; Insert, RemoveAt, Add, Clear and the indexer setter change
    /// nothing and Remove returns false, in line with IsReadOnly.
    /// </summary>
    public class UnitMobileCollection : IList<CS_UnitMobile>, IDisposable
    {
        /// <summary>
        /// Cursor that only holds the list and an index, so its Dispose releases nothing.
        /// </summary>
        public class Iterator : IEnumerator<CS_UnitMobile>
        {
            IList<CS_UnitMobile> mList;
            /// <summary>
            /// -1 means before the first element; Current must not be read until MoveNext has
            /// returned true.
            /// </summary>
            int mIdx;

            public Iterator(IList<CS_UnitMobile> inList)
            {
                mList = inList;
                mIdx = -1;
            }

            object IEnumerator.Current
            {
                get { return mList[mIdx]; }
            }

            public virtual CS_UnitMobile Current
            {
                get { return mList[mIdx]; }
            }

            public virtual bool MoveNext()
            {
                // Count is fetched each call rather than cached; with zero elements the first call
                // moves mIdx to 0 and returns false.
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

        internal unsafe std.UnitMobileVectorHandle* mIntfList;
        /// <summary>
        /// Set only by the ref constructor; it decides whether ReleaseList deletes native memory or
        /// merely forgets the pointer.
        /// </summary>
        internal bool mCreated;

        // create list from view unit
        public unsafe UnitMobileCollection(ref std.UnitMobileVectorHandle inList)
        {
            mCreated = true;
            // The handle is copied onto the native heap, and the copy is freed later by
            // ReleaseList.
            mIntfList = NativeHeap.NewCopy(ref inList);
        }

        public unsafe UnitMobileCollection()
        {
            mIntfList = null;
            mCreated = false;
        }

        // wrapper list creation
        public unsafe UnitMobileCollection(std.UnitMobileVectorHandle* inList)
        {
            // Wrapping mode: the caller keeps ownership of inList, and this collection never
            // deletes it.
            mIntfList = inList;
            mCreated = false;
        }

        /// <summary>
        /// The finalizer also runs ReleaseList, so an owned list that is never disposed still frees
        /// its native memory.
        /// </summary>
        ~UnitMobileCollection()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Called from both Dispose and the finalizer, because only native memory has to be
            // released.
            ReleaseList();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe void ReleaseList()
        {
            // Only an owned copy is deleted; mIntfList is cleared in both cases, so repeated
            // Dispose calls do nothing more.
            if (mCreated)
            {
                std.UnitMobileVectorHandle* list = mIntfList;
                if (list != null)
                {
                    uint* words = (uint*)list;
                    // A zero buffer start means nothing was allocated for elements, so only the
                    // handle copy is deleted.
                    if (words[1] != 0)
                        NativeHeap.Delete((void*)words[1]);
                    // Words 1 to 3 of the handle are zeroed before the handle memory itself is
                    // deleted.
                    words[1] = 0;
                    words[2] = 0;
                    words[3] = 0;
                    NativeHeap.Delete(list);
                }
            }

            mIntfList = null;
        }

        public virtual int IndexOf(CS_UnitMobile item)
        {
            int idx = 0;
            // Walks the list through the enumerator comparing with ==; returns the first matching
            // position, or -1 when the list is empty or holds no match.
            foreach (CS_UnitMobile unit in this)
            {
                if (unit == item)
                    return idx;
                idx++;
            }
            return -1;
        }

        public virtual void Insert(int index, CS_UnitMobile item)
        {
        }

        public virtual void RemoveAt(int index)
        {
        }

        public virtual unsafe CS_UnitMobile this[int index]
        {
            get
            {
                // Word 1 is read as a pointer array with no bounds or null check, so callers must
                // keep index within [0, Count) on a live list.
                IUnitMobile** elements = (IUnitMobile**)((uint*)mIntfList)[1];
                return Unit.Get<CS_UnitMobile, CS_Unit>(elements[index]);
            }
            set
            {
            }
        }

        public virtual void Add(CS_UnitMobile item)
        {
        }

        public virtual void Clear()
        {
        }

        public virtual bool Contains(CS_UnitMobile item)
        {
            return IndexOf(item) >= 0;
        }

        public virtual void CopyTo(CS_UnitMobile[] entities, int arrayIndex)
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

                // Each element is a 4-byte pointer: start 0x2000 and end 0x200C span 12 bytes,
                // which shifted right by 2 gives 3.
                return (int)(words[2] - start) >> 2;
            }
        }

        public virtual bool IsReadOnly
        {
            get { return true; }
        }

        public virtual bool Remove(CS_UnitMobile item)
        {
            return false;
        }

        public virtual IEnumerator<CS_UnitMobile> GetEnumerator()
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
    /// Its only constructor dereferences inList and takes the owning ref path, so each instance
    /// frees the element buffer when disposed or finalized; every override just forwards to or
    /// repeats the base.
    /// </summary>
    public class CS_UnitMobileList : UnitMobileCollection
    {
        public class Iterator : UnitMobileCollection.Iterator
        {
            public Iterator(IList<CS_UnitMobile> inList)
                : base(inList)
            {
            }
            public override CS_UnitMobile Current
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

        public unsafe CS_UnitMobileList(std.UnitMobileVectorHandle* inList)
            : base(ref *inList)
        {
        }

        public override int IndexOf(CS_UnitMobile item)
        {
            return base.IndexOf(item);
        }

        public override bool Contains(CS_UnitMobile item)
        {
            return base.Contains(item);
        }

        public override CS_UnitMobile this[int index]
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

                // Repeats the base Count: the byte distance from word 1 to word 2, divided by 4.
                return (int)(words[2] - start) >> 2;
            }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override IEnumerator<CS_UnitMobile> GetEnumerator()
        {
            return new Iterator(this);
        }

        public override IEnumerator GetEnumeratorO()
        {
            return new Iterator(this);
        }
    }
}
