using System;
using std;

namespace TalviNex.SC5M
{
	public partial class UnitPaintableListBase
	{
		/// <summary>
		/// Reads the wrapper the game attached to the unit at index; writes are ignored because
		/// the list is read-only. The index is not checked.
		/// </summary>
		public virtual unsafe CS_UnitPaintable this[int index]
		{
			get
			{
				IUnitPaintable** entries = (IUnitPaintable**)this.mIntfList->_Myfirst;
				return Unit.Get<CS_UnitPaintable, CS_Unit>(entries[index]);
			}
			set
			{
			}
		}

		/// <summary>
		/// Compares each entry with ==, so the first match wins; -1 when nothing matches.
		/// </summary>
		public virtual int IndexOf(CS_UnitPaintable item)
		{
			int idx = 0;
			foreach (CS_UnitPaintable unit in this)
			{
				if (unit == item)
				{
					return idx;
				}
				idx++;
			}
			return -1;
		}

		public virtual bool Contains(CS_UnitPaintable item)
		{
			return this.IndexOf(item) >= 0;
		}
	}
}
