/*
 * Exposes a borrowed native rubble vector as a read-only IList of CS_UnitRubble through
 * UnitRubbleListBase. Because the pointer constructor is used, Dispose drops the reference without
 * freeing native memory. Lookups and iteration forward to the base, and Count reads the native
 * header itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using std;

namespace TalviNex.SC5M
{
	public class CS_UnitRubbleList : UnitRubbleListBase
	{
		public unsafe CS_UnitRubbleList(NativeUnitRubbleVector* inList)
		  : base(inList)
		{
		}

		public override int IndexOf(CS_UnitRubble item)
		{
			return base.IndexOf(item);
		}

		public override bool Contains(CS_UnitRubble item)
		{
			return base.Contains(item);
		}

		public override CS_UnitRubble this[int index]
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
				NativeUnitRubbleVector* ptr = this.mIntfList;
				int result;
				if (ptr == null)
				{
					result = 0;
				}
				else
				{
					// A null list or a zero start yields 0. Otherwise the int at offset 8 minus
					// the start is shifted right by 2, so a 24-byte span gives 6.
					uint begin = (uint)(*(int*)((IntPtr)ptr + 4));
					if (begin == 0U)
					{
						result = 0;
					}
					else
					{
						result = (*(int*)((IntPtr)ptr + 8) - (int)begin >> 2);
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

		public override IEnumerator<CS_UnitRubble> GetEnumerator()
		{
			return new CS_UnitRubbleList.Iterator(this);
		}

		public override IEnumerator GetEnumeratorO()
		{
			return new CS_UnitRubbleList.Iterator(this);
		}

		public class Iterator : UnitRubbleListBase.Iterator
		{
			public Iterator(IList<CS_UnitRubble> inList) : base(inList)
			{
			}

			public override CS_UnitRubble Current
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
