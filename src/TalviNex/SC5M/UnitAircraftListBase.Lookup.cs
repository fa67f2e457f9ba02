using System;
using System.Collections.Generic;

namespace TalviNex.SC5M {
	public partial class UnitAircraftListBase
	{
		/// <summary>
		/// Compares each entry with ==, so the first match wins; -1 when nothing matches.
		/// </summary>
		public virtual int IndexOf( CS_UnitAircraft item )
		{
			int idx = 0;
			foreach ( CS_UnitAircraft unit in this )
			{
				if ( unit == item )
					return idx;
				idx++;
			}
			return -1;
		}

		public virtual bool Contains( CS_UnitAircraft item )
		{
			return IndexOf( item ) >= 0;
		}
	}
}
