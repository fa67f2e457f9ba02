using System;
using std;

namespace TalviNex.SC5M
{
	public partial class UnitRubbleListBase
	{
		/// <summary>
		/// Reads the wrapper the game attached to the unit at index; writes are ignored because
		/// the list is read-only. The index is not checked.
		/// </summary>
		public virtual unsafe CS_UnitRubble this[int index]
		{
			get
			{
				IUnitRubble** entries = (IUnitRubble**)(*(int*)((IntPtr)this.mIntfList + 4));
				return Unit.Get<CS_UnitRubble, CS_Unit>(entries[index]);
			}
			set
			{
			}
		}

		/// <summary>
		/// Compares each entry with ==, so the first match wins; -1 when nothing matches.
		/// </summary>
		public virtual int IndexOf(CS_UnitRubble item)
		{
			int idx = 0;
			foreach (CS_UnitRubble unit in this)
			{
				if (unit == item)
				{
					return idx;
				}
				idx++;
			}
			return -1;
		}

		public virtual bool Contains(CS_UnitRubble item)
		{
			return this.IndexOf(item) >= 0;
		}
	}
}
