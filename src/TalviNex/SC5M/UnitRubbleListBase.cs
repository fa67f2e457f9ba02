/*
 * Presents a native rubble vector as a read-only IList of CS_UnitRubble. An instance owns a copy
 * made by the ref constructor, borrows a caller's pointer, or starts empty with the parameterless
 * constructor, and mCreated tells ReleaseNativeList, reached from Dispose, whether native memory
 * is freed. Count comes from the ints at offsets 4 and 8, and the nested Iterator walks any IList
 * by index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using std;

namespace TalviNex.SC5M
{
	public partial class UnitRubbleListBase : IList<CS_UnitRubble>, IDisposable
	{
		/// <summary>
		/// Null when the list is empty, disposed or unallocated, and Count treats null as zero
		/// items.
		/// </summary>
		internal unsafe NativeUnitRubbleVector* mIntfList;
		internal bool mCreated;

		/// <summary>
		/// Owns a 16-byte native copy of inList made by CopyRubbleVector; Dispose frees it.
		/// </summary>
		public unsafe UnitRubbleListBase(ref NativeUnitRubbleVector inList)
		{
			this.mCreated = true;
			NativeUnitRubbleVector* ptr = (NativeUnitRubbleVector*)Module1.@new(16U);
			bool copied = false;
			NativeUnitRubbleVector* copy;
			try
			{
				if (ptr != null)
				{
					fixed (NativeUnitRubbleVector* source = &inList)
					{
						copy = Module1.CopyRubbleVector(ptr, source);
					}
					// Reached only if CopyRubbleVector returns, so a throwing copy frees the raw
					// block in finally.
					copied = true;
				}
				else
				{
					// Allocation returned null, so no copy exists and the list stays empty.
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
		/// Borrows the pointer without copying, and disposal leaves it for the caller to free.
		/// </summary>
		public unsafe UnitRubbleListBase(NativeUnitRubbleVector* inList)
		{
			this.mIntfList = inList;
			this.mCreated = false;
		}

		private unsafe void ReleaseNativeList()
		{
			if (this.mCreated)
			{
				NativeUnitRubbleVector* ptr = this.mIntfList;
				if (ptr != null)
				{
					// Owned lists free the buffer at offset 4 if present, zero the header ints at
					// 4, 8 and 12, then free the header.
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
			this.mIntfList = null;
		}

		public virtual void Insert(int index, CS_UnitRubble item)
		{
		}

		public virtual void RemoveAt(int index)
		{
		}

		public virtual void Add(CS_UnitRubble item)
		{
		}

		public virtual void Clear()
		{
		}

		public virtual void CopyTo(CS_UnitRubble[] entities, int arrayIndex)
		{
		}

		public virtual bool Remove(CS_UnitRubble item)
		{
			return false;
		}

		public virtual unsafe int Count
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
					uint begin = (uint)(*(int*)((IntPtr)ptr + 4));
					if (begin == 0U)
					{
						result = 0;
					}
					else
					{
						// Start 2000 and end 2028 give (2028 - 2000) >> 2 = 7, since subtraction
						// binds before the shift.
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

		public virtual IEnumerator<CS_UnitRubble> GetEnumerator()
		{
			return new UnitRubbleListBase.Iterator(this);
		}

		public virtual IEnumerator GetEnumeratorO()
		{
			return new UnitRubbleListBase.Iterator(this);
		}

		/// <summary>
		/// Routes non-generic enumeration through the virtual GetEnumeratorO so that derived
		/// overrides apply.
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

		/// <summary>
		/// Empty, non-owning list: Count is 0 and Dispose only clears the null pointer.
		/// </summary>
		public unsafe UnitRubbleListBase()
		{
			this.mIntfList = null;
			this.mCreated = false;
		}

		public class Iterator : IEnumerator<CS_UnitRubble>
		{
			private IList<CS_UnitRubble> mList;
			private int mIdx;

			public Iterator(IList<CS_UnitRubble> inList)
			{
				this.mList = inList;
				this.mIdx = -1;
			}

			public virtual CS_UnitRubble Current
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
				// The index is incremented before the test and Count is re-read each time, so 1
				// item gives true at 0 and then false at 1.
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
