/*
 * Presents a native decoration vector as a read-only IList of CS_UnitDecoration. The ref
 * constructor owns a 16-byte copy and the pointer constructor borrows one, with mCreated telling
 * ReleaseNativeList, reached through Dispose, whether to free it. The nested Iterator walks any
 * IList by index through its Count and indexer, so derived overrides take effect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using std;

namespace TalviNex.SC5M
{
	public partial class UnitDecorationListBase : IList<CS_UnitDecoration>, IDisposable
	{
		/// <summary>
		/// Null after Dispose or when no copy could be allocated, and Count treats null as an empty
		/// list.
		/// </summary>
		internal unsafe NativeUnitDecorationVector* mIntfList;
		/// <summary>
		/// True only when this object allocated mIntfList and must free it.
		/// </summary>
		internal bool mCreated;

		public unsafe UnitDecorationListBase(ref NativeUnitDecorationVector inList)
		{
			this.mCreated = true;
			NativeUnitDecorationVector* ptr = (NativeUnitDecorationVector*)Module1.@new(16U);
			bool copied = false;
			NativeUnitDecorationVector* copy;
			try
			{
				if (ptr != null)
				{
					fixed (NativeUnitDecorationVector* source = &inList)
					{
						// CopyDecorationVector fills the new block from source; fixed pins inList
						// only while the call runs.
						copy = Module1.CopyDecorationVector(ptr, source);
					}
					// copied is set only after the copy returns, so the finally block frees the
					// block only if CopyDecorationVector threw.
					copied = true;
				}
				else
				{
					// When the allocation returns null, mIntfList ends up null and the list
					// reports zero items.
					copy = null;
					copied = true;
				}
			}
			finally
			{
				if (!copied)
				{
					Module1.delete(ptr);
				}
			}
			this.mIntfList = copy;
		}

		/// <summary>
		/// Borrows the caller's vector without copying, and ReleaseNativeList will not free it.
		/// </summary>
		public unsafe UnitDecorationListBase(NativeUnitDecorationVector* inList)
		{
			this.mIntfList = inList;
			this.mCreated = false;
		}

		private unsafe void ReleaseNativeList()
		{
			if (this.mCreated)
			{
				NativeUnitDecorationVector* ptr = this.mIntfList;
				if (ptr != null)
				{
					// Frees the element buffer first, then zeroes the three header ints and frees
					// the header itself. A zero start means there is no buffer to free.
					uint begin = (uint)(*(int*)((IntPtr)ptr + 4));
					if (begin != 0U)
					{
						Module1.delete((void*)begin);
					}
					*(int*)((IntPtr)ptr + 4) = 0;
					*(int*)((IntPtr)ptr + 8) = 0;
					*(int*)((IntPtr)ptr + 12) = 0;
					Module1.delete(ptr);
				}
			}
			// Cleared for owned and borrowed lists alike, so a second Dispose does nothing and
			// Count afterwards returns 0.
			this.mIntfList = null;
		}

		public virtual void Insert(int index, CS_UnitDecoration item)
		{
		}

		public virtual void RemoveAt(int index)
		{
		}

		public virtual void Add(CS_UnitDecoration item)
		{
		}

		public virtual void Clear()
		{
		}

		public virtual void CopyTo(CS_UnitDecoration[] entities, int arrayIndex)
		{
		}

		public virtual bool Remove(CS_UnitDecoration item)
		{
			return false;
		}

		public virtual unsafe int Count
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

		public virtual bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		public virtual IEnumerator<CS_UnitDecoration> GetEnumerator()
		{
			return new UnitDecorationListBase.Iterator(this);
		}

		public virtual IEnumerator GetEnumeratorO()
		{
			return new UnitDecorationListBase.Iterator(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumeratorO();
		}

		protected virtual void Dispose(bool disposing)
		{
			this.ReleaseNativeList();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public class Iterator : IEnumerator<CS_UnitDecoration>
		{
			private IList<CS_UnitDecoration> mList;
			private int mIdx;

			public Iterator(IList<CS_UnitDecoration> inList)
			{
				this.mList = inList;
				this.mIdx = -1;
			}

			public virtual CS_UnitDecoration Current
			{
				get
				{
					return this.mList[this.mIdx];
				}
			}

			object IEnumerator.Current
			{
				get
				{
					return this.mList[this.mIdx];
				}
			}

			public virtual bool MoveNext()
			{
				// Count is re-read on every call and the index advances before the test: with 2
				// items, the calls return true at 0, true at 1 and false at 2.
				int count = this.mList.Count;
				int next = this.mIdx + 1;
				this.mIdx = next;
				if (count != 0 && next < count)
				{
					return true;
				}
				return false;
			}

			public virtual void Reset()
			{
				this.mIdx = -1;
			}

			protected virtual void Dispose(bool disposing)
			{
			}

			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
	}
}
