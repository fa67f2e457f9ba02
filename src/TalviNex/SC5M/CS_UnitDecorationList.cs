/*
 * Wraps a native decoration vector pointer as a read-only IList of CS_UnitDecoration. The pointer
 * is passed to UnitDecorationListBase without copying, so mCreated stays false and Dispose never
 * frees it. Lookups delegate to the base class, Count reads the native header directly, and the
 * nested Iterator walks the list by index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using std;

namespace TalviNex.SC5M
{
	public class CS_UnitDecorationList : UnitDecorationListBase
	{
		public unsafe CS_UnitDecorationList(NativeUnitDecorationVector* inList)
		  : base(inList)
		{
		}

		public override int IndexOf(CS_UnitDecoration item)
		{
			return base.IndexOf(item);
		}

		public override bool Contains(CS_UnitDecoration item)
		{
			return base.Contains(item);
		}

		public override CS_UnitDecoration this[int index]
		{
			get
			{
				return base[index];
			}
		}

		/// <summary>
		/// Same computation as the base Count: a null pointer or a zero start gives 0, and
		/// otherwise the result is (end - start) &gt;&gt; 2. For example, start 4096 and end 4112
		/// give 16 &gt;&gt; 2 = 4.
		/// </summary>
		public override unsafe int Count
		{
			get
			{
				NativeUnitDecorationVector* ptr = this.mIntfList;
				int result;
				if (ptr == null)
				{
					result = 0;
				}
				else
				{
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

		public override IEnumerator<CS_UnitDecoration> GetEnumerator()
		{
			return new CS_UnitDecorationList.Iterator(this);
		}

		public override IEnumerator GetEnumeratorO()
		{
			return new CS_UnitDecorationList.Iterator(this);
		}

		public class Iterator : UnitDecorationListBase.Iterator
		{
			public Iterator(IList<CS_UnitDecoration> inList) : base(inList)
			{
			}

			public override CS_UnitDecoration Current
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
