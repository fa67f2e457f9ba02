/*
 * Wraps a borrowed native power vector as a read-only IList of CS_UnitPower on top of
 * UnitPowerListBase, which keeps the pointer without copying or freeing it. IndexOf, Contains, the
 * indexer and the Iterator forward to the base, and Count repeats the base header read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using std;

namespace TalviNex.SC5M
{
	public class CS_UnitPowerList : UnitPowerListBase
	{
		public unsafe CS_UnitPowerList(NativeUnitPowerVector* inList)
		  : base(inList)
		{
		}

		public override int IndexOf(CS_UnitPower item)
		{
			return base.IndexOf(item);
		}

		public override bool Contains(CS_UnitPower item)
		{
			return base.Contains(item);
		}

		public override CS_UnitPower this[int index]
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
				NativeUnitPowerVector* ptr = this.mIntfList;
				int result;
				if (ptr == null)
				{
					result = 0;
				}
				else
				{
					// Start is read from offset 4 and end from offset 8. A zero start returns 0,
					// and otherwise the byte span is divided by four, so 8 bytes give 2.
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

		public override IEnumerator<CS_UnitPower> GetEnumerator()
		{
			return new CS_UnitPowerList.Iterator(this);
		}

		public override IEnumerator GetEnumeratorO()
		{
			return new CS_UnitPowerList.Iterator(this);
		}

		public class Iterator : UnitPowerListBase.Iterator
		{
			public Iterator(IList<CS_UnitPower> inList) : base(inList)
			{
			}

			public override CS_UnitPower Current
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
