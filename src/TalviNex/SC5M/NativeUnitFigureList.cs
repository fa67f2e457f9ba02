/*
 * Wraps a native unit-figure buffer as a read-only IList<CS_UnitFigure>. It either borrows a
 * caller's pointer or owns a fresh copy made by Module1.CopyFigureVector. The buffer is a 16-byte
 * header whose 32-bit words at offsets 4 and 8 hold the begin and end of the element storage.
 * Count derives the length from those two words, and the nested Iterator walks indices through the
 * indexer. mCreated records ownership: Dispose frees the header and its storage only when mCreated
 * is set, then clears mIntfList so that later reads see an empty list.
 */
namespace TalviNex.SC5M {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Managed list wrapper over a native buffer of CS_UnitFigure elements
    /// </summary>
    public partial class NativeUnitFigureList : IList<CS_UnitFigure>, IDisposable
    {
        /// <summary>
        /// Points to the native header. A null value means there is no buffer, and every reader
        /// treats that as an empty list.
        /// </summary>
        internal unsafe std.UnitFigureBuffer* mIntfList;
        /// <summary>
        /// True only when the copy constructor allocated the header, so the header must be freed on
        /// Dispose.
        /// </summary>
        internal bool mCreated;

        /// <summary>
        /// Create a new native copy of the given container, owned by this wrapper
        /// </summary>
        /// <param name="inList">
        /// The native container to copy
        /// </param>
        public unsafe NativeUnitFigureList(ref std.UnitFigureBuffer inList) 
        {
            // Set before the allocation, so a wrapper built this way counts as owning its buffer
            // even when the allocation yields null.
            mCreated = true;
            // Sixteen bytes matches the header read by Count and cleared by ReleaseNativeBuffer.
            std.UnitFigureBuffer* buffer = (std.UnitFigureBuffer*)Module1.@new(16u);
            bool constructed = false;
            std.UnitFigureBuffer* copy;
            try
            {
                if (buffer != null)
                {
                    // Pins the caller's buffer so its address stays fixed while
                    // Module1.CopyFigureVector reads from it.
                    fixed (std.UnitFigureBuffer* source = &inList)
                    {
                        copy = Module1.CopyFigureVector(buffer, source);
                    }
                }
                else
                {
                    copy = null;
                }
                // Reached only when the copy returns normally. If an exception escapes, this stays
                // false and the finally block frees the unused header.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(buffer);
                }
            }
            // Holds the pointer CopyFigureVector returned. It is null when allocation failed, and
            // Count then reports 0.
            mIntfList = copy;
        }

        /// <summary>
        /// Wrap the native container with this managed container wrapper
        /// </summary>
        public unsafe NativeUnitFigureList(std.UnitFigureBuffer* inList) 
        {
            // Borrowing constructor: ownership stays with the caller, so Dispose only drops the
            // pointer.
            mIntfList = inList;
            mCreated = false;
        }

        private unsafe void ReleaseNativeBuffer()
        {
            if (mCreated)
            {
                std.UnitFigureBuffer* buffer = mIntfList;
                if (buffer != null)
                {
                    uint first = (uint) (*(int*) ((byte*) buffer + 4));
                    if (first != 0)
                    {
                        // The element storage is freed before the header that refers to it. A zero
                        // begin word means no storage was attached.
                        Module1.delete(first);
                    }
                    *(int*) ((byte*) buffer + 4) = 0;
                    *(int*) ((byte*) buffer + 8) = 0;
                    *(int*) ((byte*) buffer + 12) = 0;
                    // Once its begin, end and offset-12 words are zeroed, the 16-byte header
                    // itself is released.
                    Module1.delete(buffer);
                }
            }
            // Cleared for owned and borrowed buffers alike, so a second Dispose finds null and
            // frees nothing again.
            mIntfList = null;
        }

        public virtual CS_UnitFigure this[int index]
        {
            get
            {
                // Reads go through GetAt. The setter below discards its value, in line with
                // IsReadOnly returning true.
                return GetAt(index);
            }
            set
            {
            }
        }

        public virtual void Insert(int index, CS_UnitFigure item)
        {
        }

        public virtual void RemoveAt(int index)
        {
        }

        public virtual void Add(CS_UnitFigure item)
        {
        }

        public virtual void Clear()
        {
        }

        public virtual void CopyTo(CS_UnitFigure[] entities, int arrayIndex)
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Remove(CS_UnitFigure item)
        {
            // Always reports that nothing was removed.
            return false;
        }

        /// <summary>
        /// Number of elements in the native buffer
        /// </summary>
        public virtual unsafe int Count
        {
            get {
                std.UnitFigureBuffer* buffer = mIntfList;
                if (buffer == null)
                {
                    return 0;
                }
                // A zero begin word at offset 4 gives a count of 0 without reading the end word.
                uint first = (uint) (*(int*) ((byte*) buffer + 4));
                int count;
                if (first == 0)
                {
                    count = 0;
                }
                else
                {
                    // Elements are four bytes apart: begin 0x1000 and end 0x100C give 12 >> 2 = 3.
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

        public virtual IEnumerator<CS_UnitFigure> GetEnumerator()
        {
            return new Iterator(this);
        }

        /// <summary>
        /// The explicit IEnumerable.GetEnumerator below routes through this method, so an override
        /// here also serves non-generic enumeration.
        /// </summary>
        public virtual IEnumerator GetEnumeratorO()
        {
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
            // The disposing flag is not consulted, so the release runs the same way whatever value
            // is passed.
            ReleaseNativeBuffer();
        }

        public void Dispose()
        {
            // Goes through the virtual overload, so a derived class can extend what Dispose
            // releases.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Create a wrapper that is not bound to any native container
        /// </summary>
        public unsafe NativeUnitFigureList() 
        {
            // An unbound wrapper: Count reports 0 and Dispose has nothing to free.
            mIntfList = null;
            mCreated = false;
        }

        /// <summary>
        /// Iterator for the NativeUnitFigureList container wrapper
        /// </summary>
        public class Iterator : IEnumerator<CS_UnitFigure>
        {
            private IList<CS_UnitFigure> mList;
            private int mIdx;

            /// <summary>
            /// Set this iterator's parent container and reset its iterator value
            /// </summary>
            public Iterator(IList<CS_UnitFigure> inList) 
            {
                mList = inList;
                // Starts one before the first element, so the first MoveNext lands on index 0.
                mIdx = -1;
            }

            public virtual CS_UnitFigure Current
            {
                get {
                    // Indexes the list on each access instead of caching the element.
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
                // Count is reread on every call, and the index moves before the check. With 2
                // elements, successive calls move the index to 0 and 1 and return true, then to 2
                // and return false.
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
                // Puts the index back before the first element so enumeration can start over.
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
