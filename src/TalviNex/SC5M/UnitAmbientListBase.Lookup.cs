using System;
using System.Collections.Generic;

namespace TalviNex.SC5M {
	public partial class UnitAmbientListBase
	{
		/// <summary>
		/// Compares each entry with ==, so the first match wins; -1 when nothing matches.
		/// </summary>
		public virtual int IndexOf( CS_UnitAmbient item )
		{
			int idx = 0;
			foreach ( CS_UnitAmbient unit in this )
			{
				if ( unit == item )
					return idx;
				idx++;
			}
			return -1;
		}

		public virtual bool Contains( CS_UnitAmbient item )
		{
			return IndexOf( item ) >= 0;
		}
	}
}
