/*
 * Wraps a native unit-workplace buffer as a read-only IList<CS_UnitWorkplace>. The wrapper either
 * borrows a caller's pointer or owns a copy produced by Module1.CopyWorkplaceVector in a fresh
 * 16-byte header. The header's 32-bit words at offsets 4 and 8 give the begin and end of the
 * element storage, from which Count is computed. The nested Iterator reaches elements through the
 * indexer. Ownership sits in mCreated: Dispose frees storage and header only when it is set, and
 * always clears mIntfList afterwards.
 */
namespace TalviNex.SC5M {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Managed list wrapper over a native buffer of CS_UnitWorkplace elements
    /// </summary>
    public partial class NativeUnitWorkplaceList : IList<CS_UnitWorkplace>, IDisposable
    {
        /// <summary>
        /// Native header pointer. Null is read as a list with no elements.
        /// </summary>
        internal unsafe std.UnitWorkplaceBuffer* mIntfList;
        /// <summary>
        /// True only after the copy constructor, marking the header and its storage as this
        /// wrapper's to free.
        /// </summary>
        internal bool mCreated;

        /// <summary>
        /// Create a new native copy of the given container, owned by this wrapper
        /// </summary>
        /// <param name="inList">
        /// The native container to copy
        /// </param>
        public unsafe NativeUnitWorkplaceList(ref std.UnitWorkplaceBuffer inList) 
        {
            // Set before the allocation, so the wrapper is flagged as owner even if it ends up
            // with a null pointer.
            mCreated = true;
            // Allocates the 16-byte header whose begin and end words Count reads.
            std.UnitWorkplaceBuffer* buffer = (std.UnitWorkplaceBuffer*)Module1.@new(16u);
            bool constructed = false;
            std.UnitWorkplaceBuffer* copy;
            try
            {
                if (buffer != null)
                {
                    // Pins the caller's buffer so its address stays fixed while
                    // Module1.CopyWorkplaceVector reads from it.
                    fixed (std.UnitWorkplaceBuffer* source = &inList)
                    {
                        copy = Module1.CopyWorkplaceVector(buffer, source);
                    }
                }
                else
                {
                    copy = null;
                }
                // Marks the copy as complete. If CopyWorkplaceVector throws, this stays false and
                // the finally block frees the header.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(buffer);
                }
            }
            // Receives the copy's pointer, or null when the allocation failed, which leaves the
            // list empty.
            mIntfList = copy;
        }

        /// <summary>
        /// Wrap the native container with this managed container wrapper
        /// </summary>
        public unsafe NativeUnitWorkplaceList(std.UnitWorkplaceBuffer* inList) 
        {
            // The caller retains ownership here, so releasing only drops the pointer.
            mIntfList = inList;
            mCreated = false;
        }

        private unsafe void ReleaseNativeBuffer()
        {
            if (mCreated)
            {
                std.UnitWorkplaceBuffer* buffer = mIntfList;
                if (buffer != null)
                {
                    uint first = (uint) (*(int*) ((byte*) buffer + 4));
                    if (first != 0)
                    {
                        // Frees the element storage first; a zero begin word means there was none
                        // to free.
                        Module1.delete(first);
                    }
                    *(int*) ((byte*) buffer + 4) = 0;
                    *(int*) ((byte*) buffer + 8) = 0;
                    *(int*) ((byte*) buffer + 12) = 0;
                    // Finally releases the header, after zeroing its begin, end and offset-12
                    // words.
                    Module1.delete(buffer);
                }
            }
            // Cleared unconditionally, so a repeated Dispose finds no pointer and frees nothing.
            mIntfList = null;
        }

        public virtual CS_UnitWorkplace this[int index]
        {
            get
            {
                // Reading uses GetAt, and the setter ignores its value since IsReadOnly is true.
                return GetAt(index);
            }
            set
            {
            }
        }

        public virtual void Insert(int index, CS_UnitWorkplace item)
        {
        }

        public virtual void RemoveAt(int index)
        {
        }

        public virtual void Add(CS_UnitWorkplace item)
        {
        }

        public virtual void Clear()
        {
        }

        public virtual void CopyTo(CS_UnitWorkplace[] entities, int arrayIndex)
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Remove(CS_UnitWorkplace item)
        {
            // Nothing is removed, so this always returns false.
            return false;
        }

        /// <summary>
        /// Number of elements in the native buffer
        /// </summary>
        public virtual unsafe int Count
        {
            get {
                std.UnitWorkplaceBuffer* buffer = mIntfList;
                if (buffer == null)
                {
                    return 0;
                }
                // A zero begin word at offset 4 means the buffer holds no storage and counts as 0
                // elements.
                uint first = (uint) (*(int*) ((byte*) buffer + 4));
                int count;
                if (first == 0)
                {
                    count = 0;
                }
                else
                {
                    // Elements are four bytes wide: begin 0x1000 and end 0x1028 give 40 >> 2 = 10.
                    count = (*(int*) ((byte*) buffer + 8) - (int) first) >> 2;
                }
                return count;
            }
        }

        public virtual bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return true;
            }
        }

        public virtual IEnumerator<CS_UnitWorkplace> GetEnumerator()
        {
            return new Iterator(this);
        }

        public virtual IEnumerator GetEnumeratorO()
        {
            // The explicit non-generic GetEnumerator forwards here, so an override covers both
            // kinds of foreach.
            return new Iterator(this);
        }

        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumeratorO();
        }

        /// <summary>
        /// Release the native buffer if this wrapper owns it
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Runs the release regardless of the disposing argument.
            ReleaseNativeBuffer();
        }

        public void Dispose()
        {
            // Routes through the virtual overload, which derived classes may extend.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Create a wrapper that is not bound to any native container
        /// </summary>
        public unsafe NativeUnitWorkplaceList() 
        {
            mIntfList = null;
            // Bound to no buffer: Count is 0 and Dispose has nothing to free.
            mCreated = false;
        }

        /// <summary>
        /// Iterator for the NativeUnitWorkplaceList container wrapper
        /// </summary>
        public class Iterator : IEnumerator<CS_UnitWorkplace>
        {
            private IList<CS_UnitWorkplace> mList;
            private int mIdx;

            /// <summary>
            /// Set this iterator's parent container and reset its iterator value
            /// </summary>
            public Iterator(IList<CS_UnitWorkplace> inList) 
            {
                mList = inList;
                // Starts before the first element, so MoveNext must be called before Current.
                mIdx = -1;
            }

            public virtual CS_UnitWorkplace Current
            {
                get {
                    // Indexes into the list on every access, with no cached copy.
                    return mList[mIdx];
                }
            }

            object System.Collections.IEnumerator.Current
            {
                get {
                    return mList[mIdx];
                }
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                // The index is incremented, then checked against a Count read on this call. For 2
                // elements, the third call moves the index to 2 and returns false.
                int count = mList.Count;
                int next = mIdx + 1;
                mIdx = next;
                if (count != 0 && next < count)
                {
                    return true;
                }
                return false;
            }

            public virtual void Reset()
            {
                // Sets the index back to −1 for a fresh pass.
                mIdx = -1;
            }

            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
