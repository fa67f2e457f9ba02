/*
 * Presents a native unit-sim buffer as a read-only IList that borrows the caller's buffer. The
 * base constructor it calls leaves mCreated false, so Dispose only drops the pointer and never
 * releases native memory. Searching, indexing and enumeration forward to NativeUnitSimList. Count
 * recomputes the length from the header words at offsets 4 and 8.
 */
namespace TalviNex.SC5M {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Read-only list of unit sims held in a native buffer
    /// </summary>
    public class CS_UnitSimList : NativeUnitSimList
    {
        /// <summary>
        /// The pointer is stored without a copy, so the buffer must stay valid while this list or
        /// its iterators are in use.
        /// </summary>
        public unsafe CS_UnitSimList(std.UnitSimBuffer* inList) : 
                base(inList)
        {
        }

        public override int IndexOf(CS_UnitSim item)
        {
            return base.IndexOf(item);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Contains(CS_UnitSim item)
        {
            return base.Contains(item);
        }

        public override CS_UnitSim this[int index]
        {
            get {
                return base[index];
            }
        }

        /// <summary>
        /// Returns 0 when there is no buffer or the begin word is zero. Otherwise the end minus the
        /// begin, in bytes, is shifted right by two: begin 0x3000 and end 0x3008 give 8 &gt;&gt; 2
        /// = 2 elements.
        /// </summary>
        public override unsafe int Count
        {
            get {
                int count;
                std.UnitSimBuffer* buffer = mIntfList;
                if (buffer == null)
                {
                    count = 0;
                }
                else
                {
                    uint first = (uint) (*(int*) ((byte*) buffer + 4));
                    if (first == 0)
                    {
                        count = 0;
                    }
                    else
                    {
                        count = (*(int*) ((byte*) buffer + 8) - (int) first) >> 2;
                    }
                }
                return count;
            }
        }

        public override bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return true;
            }
        }

        public override IEnumerator<CS_UnitSim> GetEnumerator()
        {
            // Returns the derived Iterator, which reads the length and elements through this
            // list's own overrides.
            return new Iterator(this);
        }

        public override IEnumerator GetEnumeratorO()
        {
            return new Iterator(this);
        }

        /// <summary>
        /// Iterator for the CS_UnitSimList generic list
        /// </summary>
        public new class Iterator : NativeUnitSimList.Iterator
        {
            /// <summary>
            /// Set this iterator's parent container and reset its iterator value
            /// </summary>
            public Iterator(IList<CS_UnitSim> inList) 
                    : base(inList)
            {
            }

            public override CS_UnitSim Current
            {
                get {
                    return base.Current;
                }
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool MoveNext()
            {
                // Advances by forwarding to the base iterator, which rereads Count on every call.
                return base.MoveNext();
            }

            public override void Reset()
            {
                base.Reset();
            }
        }
    }
}
