/*
 * Presents a native vector of unit pointers as a read-only IList of CS_Unit wrappers. The handle
 * is read as 32-bit words, with word 1 the element buffer's start and word 2 its end, and Count
 * and the indexer are derived from them. The ref constructor makes the collection own a heap copy
 * of the handle, which ReleaseList frees on Dispose or finalization, while the pointer constructor
 * only borrows it. Iterator walks the list by index, and IndexOf and Contains build on that walk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TalviNex.SC5M;
using TalviNex.SC5;


namespace TalviNex.SC5M
{
    /// <summary>
    /// Insert, RemoveAt, Add, Clear and the indexer setter leave the native vector untouched and
    /// Remove returns false, matching IsReadOnly.
    /// </summary>
    public class UnitCollection : IList<CS_Unit>, IDisposable
    {
        /// <summary>
        /// Index-based cursor holding only the list and a position, so its Dispose releases
        /// nothing.
        /// </summary>
        public class Iterator : IEnumerator<CS_Unit>
        {
            IList<CS_Unit> mList;
            /// <summary>
            /// Begins at -1 so the first MoveNext selects element 0; Current is valid only after
            /// MoveNext has returned true.
            /// </summary>
            int mIdx;

            public Iterator(IList<CS_Unit> inList)
            {
                mList = inList;
                mIdx = -1;
            }

            object IEnumerator.Current
            {
                get { return mList[mIdx]; }
            }

            public virtual CS_Unit Current
            {
                get { return mList[mIdx]; }
            }

            public virtual bool MoveNext()
            {
                // Count is re-read every step; on an empty list the first call moves mIdx to 0 and
                // returns false.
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


        internal unsafe std.UnitVectorHandle* mIntfList;
        /// <summary>
        /// True only for the owning ref constructor; ReleaseList deletes native memory only when it
        /// is set.
        /// </summary>
        internal bool mCreated;

        // create list from view unit
        public unsafe UnitCollection(ref std.UnitVectorHandle inList)
        {
            mCreated = true;
            // The handle is copied onto the native heap, and ReleaseList later frees both the copy
            // and its element buffer.
            mIntfList = NativeHeap.NewCopy(ref inList);
        }

        public unsafe UnitCollection()
        {
            mIntfList = null;
            mCreated = false;
        }

        // wrapper list creation
        public unsafe UnitCollection(std.UnitVectorHandle* inList)
        {
            // Borrowing mode: the caller keeps ownership, and disposing this collection only
            // clears the pointer.
            mIntfList = inList;
            mCreated = false;
        }

        ~UnitCollection()
        {
            // Finalization frees an owned copy that was never disposed.
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Shared by Dispose and the finalizer, because the only resource held is native
            // memory.
            ReleaseList();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe void ReleaseList()
        {
            // Only an owned handle is deleted; mIntfList is cleared either way, so a later Dispose
            // finds null and does nothing.
            if (mCreated)
            {
                std.UnitVectorHandle* list = mIntfList;
                if (list != null)
                {
                    uint* words = (uint*)list;
                    // A zero start word means no element buffer, so only the handle copy is
                    // deleted.
                    if (words[1] != 0)
                        NativeHeap.Delete((void*)words[1]);
                    // Words 1 to 3 are zeroed before the handle memory itself is deleted.
                    words[1] = 0;
                    words[2] = 0;
                    words[3] = 0;
                    NativeHeap.Delete(list);
                }
            }

            mIntfList = null;
        }

        #region IList<CS_Unit> Members

        public virtual int IndexOf(CS_Unit item)
        {
            int idx = 0;
            // Linear walk comparing with ==; returns the first matching index, or -1 for an empty
            // list or a missing item.
            foreach (CS_Unit unit in this)
            {
                if (unit == item)
                    return idx;
                idx++;
            }
            return -1;
        }

        public virtual void Insert(int index, CS_Unit item)
        {
        }

        public virtual void RemoveAt(int index)
        {
        }

        public virtual unsafe CS_Unit this[int index]
        {
            get
            {
                // Word 1 is read as a pointer array without a bounds or null check, so index must
                // be in [0, Count) and the list must not be released.
                IUnit** elements = (IUnit**)((uint*)mIntfList)[1];
                return Unit.Get<CS_Unit, CS_Unit>(elements[index]);
            }
            set
            {
            }
        }

        #endregion

        #region ICollection<CS_Unit> Members

        public virtual void Add(CS_Unit item)
        {
        }

        public virtual void Clear()
        {
        }

        public virtual bool Contains(CS_Unit item)
        {
            // Costs a full linear scan in the worst case, since it relies on IndexOf.
            return IndexOf(item) >= 0;
        }

        public virtual void CopyTo(CS_Unit[] entities, int arrayIndex)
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

                // The span is in bytes and each element is a 4-byte pointer: start 0x4000 and end
                // 0x4014 give 20 bytes, so Count is 5.
                return (int)(words[2] - start) >> 2;
            }
        }

        public virtual bool IsReadOnly
        {
            get { return true; }
        }

        public virtual bool Remove(CS_Unit item)
        {
            return false;
        }

        #endregion

        #region IEnumerable<CS_Unit> Members

        public virtual IEnumerator<CS_Unit> GetEnumerator()
        {
            return new Iterator(this);
        }

        #endregion

        #region IEnumerable Members

        public virtual IEnumerator GetEnumeratorO()
        {
            return new Iterator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration goes through GetEnumeratorO, so a subclass that overrides it
            // also controls this path.
            return GetEnumeratorO();
        }

        #endregion
    }
}
