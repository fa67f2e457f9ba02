/*
 * Presents a native power vector as a read-only IList of CS_UnitPower, computing Count from the
 * ints at offsets 4 and 8 of the native header. The ref constructor makes an owned copy and the
 * pointer constructor borrows, with mCreated deciding whether ReleaseNativeList, run by Dispose,
 * frees memory. Iteration uses the nested index-based Iterator over any IList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using std;

namespace TalviNex.SC5M
{
	public partial class UnitPowerListBase : IList<CS_UnitPower>, IDisposable
	{
		/// <summary>
		/// Null after Dispose or after a failed allocation, and Count then returns 0.
		/// </summary>
		internal unsafe NativeUnitPowerVector* mIntfList;
		internal bool mCreated;

		/// <summary>
		/// Allocates a 16-byte native header and copies inList into it through CopyPowerVector;
		/// Dispose frees both.
		/// </summary>
		public unsafe UnitPowerListBase(ref NativeUnitPowerVector inList)
		{
			this.mCreated = true;
			NativeUnitPowerVector* ptr = (NativeUnitPowerVector*)Module1.@new(16U);
			bool copied = false;
			NativeUnitPowerVector* copy;
			try
			{
				if (ptr != null)
				{
					fixed (NativeUnitPowerVector* source = &inList)
					{
						copy = Module1.CopyPowerVector(ptr, source);
					}
					// Set after a successful copy so the finally block frees the block only when
					// CopyPowerVector threw.
					copied = true;
				}
				else
				{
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
		/// Borrowed pointer: no copy is made, and disposal leaves the native memory to its owner.
		/// </summary>
		public unsafe UnitPowerListBase(NativeUnitPowerVector* inList)
		{
			this.mIntfList = inList;
			this.mCreated = false;
		}

		private unsafe void ReleaseNativeList()
		{
			if (this.mCreated)
			{
				NativeUnitPowerVector* ptr = this.mIntfList;
				if (ptr != null)
				{
					// The buffer at offset 4 is freed only when it is non-zero, and the header
					// ints at 4, 8 and 12 are zeroed before the header itself is freed.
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
			// Runs for borrowed lists too, so a repeated Dispose finds null and frees nothing.
			this.mIntfList = null;
		}

		public virtual void Insert(int index, CS_UnitPower item)
		{
		}

		public virtual void RemoveAt(int index)
		{
		}

		public virtual void Add(CS_UnitPower item)
		{
		}

		public virtual void Clear()
		{
		}

		public virtual void CopyTo(CS_UnitPower[] entities, int arrayIndex)
		{
		}

		public virtual bool Remove(CS_UnitPower item)
		{
			return false;
		}

		public virtual unsafe int Count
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
					uint begin = (uint)(*(int*)((IntPtr)ptr + 4));
					if (begin == 0U)
					{
						result = 0;
					}
					else
					{
						// For example, start 1000 and end 1020 give (1020 - 1000) >> 2 = 5.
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

		public virtual IEnumerator<CS_UnitPower> GetEnumerator()
		{
			return new UnitPowerListBase.Iterator(this);
		}

		public virtual IEnumerator GetEnumeratorO()
		{
			return new UnitPowerListBase.Iterator(this);
		}

		/// <summary>
		/// Non-generic enumeration goes through the virtual GetEnumeratorO, so a derived class's
		/// override supplies the iterator.
		/// </summary>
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

		public class Iterator : IEnumerator<CS_UnitPower>
		{
			private IList<CS_UnitPower> mList;
			private int mIdx;

			public Iterator(IList<CS_UnitPower> inList)
			{
				this.mList = inList;
				this.mIdx = -1;
			}

			public virtual CS_UnitPower Current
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
				// MoveNext advances first and re-reads Count on each call. An empty list returns
				// false at index 0, and the index keeps growing past the end.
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
