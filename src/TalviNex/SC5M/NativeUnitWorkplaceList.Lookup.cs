namespace TalviNex.SC5M {
    using System;
    using System.Runtime.InteropServices;

    public partial class NativeUnitWorkplaceList
    {
        /// <summary>
        /// The wrapper the game attached to the unit at index. Like the count, it reads the first
        /// address at byte 4; the index is not checked.
        /// </summary>
        public virtual unsafe CS_UnitWorkplace GetAt(int index)
        {
            IUnitWorkplace** entries = (IUnitWorkplace**)(*(int*)((byte*)mIntfList + 4));
            return Unit.Get<CS_UnitWorkplace, CS_Unit>(entries[index]);
        }

        /// <summary>
        /// Compares each entry with ==, so the first match wins; -1 when nothing matches.
        /// </summary>
        public virtual int IndexOf(CS_UnitWorkplace item)
        {
            int idx = 0;
            foreach (CS_UnitWorkplace unit in this)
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
        public virtual bool Contains(CS_UnitWorkplace item)
        {
            return IndexOf(item) >= 0;
        }
    }
}
