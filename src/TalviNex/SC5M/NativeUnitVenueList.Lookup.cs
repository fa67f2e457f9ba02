namespace TalviNex.SC5M {
    using System;
    using System.Runtime.InteropServices;

    public partial class NativeUnitVenueList
    {
        /// <summary>
        /// The wrapper the game attached to the unit at index. Like the count, it reads the first
        /// address at byte 4; the index is not checked.
        /// </summary>
        public virtual unsafe CS_UnitVenue GetAt(int index)
        {
            IUnitVenue** entries = (IUnitVenue**)(*(int*)((byte*)mIntfList + 4));
            return Unit.Get<CS_UnitVenue, CS_Unit>(entries[index]);
        }

        /// <summary>
        /// Compares each entry with ==, so the first match wins; -1 when nothing matches.
        /// </summary>
        public virtual int IndexOf(CS_UnitVenue item)
        {
            int idx = 0;
            foreach (CS_UnitVenue unit in this)
            {
                if (unit == item)
                {
                    return idx;
                }
                idx++;
            }
            return -1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Contains(CS_UnitVenue item)
        {
            return IndexOf(item) >= 0;
        }
    }
}
