/*
 * Presents a native paintable vector as a read-only IList of CS_UnitPaintable, borrowing the
 * pointer through UnitPaintableListBase so that disposal leaves the native memory alone. Element
 * lookups and iteration forward to the base, and Count reads _Myfirst and _Mylast of the native
 * struct directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using std;

namespace TalviNex.SC5M
{
	public class CS_UnitPaintableList : UnitPaintableListBase
	{
		public unsafe CS_UnitPaintableList(NativeUnitPaintableVector* inList)
		  : base(inList)
		{
		}

		public override int IndexOf(CS_UnitPaintable item)
		{
			return base.IndexOf(item);
		}

		public override bool Contains(CS_UnitPaintable item)
		{
			return base.Contains(item);
		}

		public override CS_UnitPaintable this[int index]
		{
			get
			{
				return base[index];
			}
		}

		public override unsafe int Count
		{
			get
			{
				NativeUnitPaintableVector* ptr = this.mIntfList;
				int result;
				if (ptr == null)
				{
					result = 0;
				}
				else
				{
					// A zero start means there is no buffer, so the count is 0 whatever _Mylast
					// holds. Otherwise the result is (_Mylast - _Myfirst) >> 2, so a 20-byte span
					// gives 5.
					uint begin = (uint)ptr->_Myfirst;
					if (begin == 0U)
					{
						result = 0;
					}
					else
					{
						result = (ptr->_Mylast - (int)begin >> 2);
					}
				}
				return result;
			}
		}

		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		public override IEnumerator<CS_UnitPaintable> GetEnumerator()
		{
			return new CS_UnitPaintableList.Iterator(this);
		}

		public override IEnumerator GetEnumeratorO()
		{
			return new CS_UnitPaintableList.Iterator(this);
		}

		public class Iterator : UnitPaintableListBase.Iterator
		{
			public Iterator(IList<CS_UnitPaintable> inList) : base(inList)
			{
			}

			public override CS_UnitPaintable Current
			{
				get
				{
					return base.Current;
				}
			}

			public override bool MoveNext()
			{
				return base.MoveNext();
			}

			public override void Reset()
			{
				base.Reset();
			}
		}
	}
}
