/*
 * Presents a native paintable vector as a read-only IList of CS_UnitPaintable whose Count is
 * derived from the _Myfirst and _Mylast fields. An instance owns a copy made by the ref
 * constructor, borrows a caller's pointer, or starts empty, and mCreated tells ReleaseNativeList,
 * reached through Dispose, whether to free native memory. The nested Iterator indexes through any
 * IList's Count and indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using std;

namespace TalviNex.SC5M
{
	public partial class UnitPaintableListBase : IList<CS_UnitPaintable>, IDisposable
	{
		/// <summary>
		/// Null for the parameterless constructor, after Dispose, or when allocation fails, and
		/// Count treats null as empty.
		/// </summary>
		internal unsafe NativeUnitPaintableVector* mIntfList;
		internal bool mCreated;

		/// <summary>
		/// Copies inList through CopyPaintableVector into a 16-byte block this object owns until
		/// Dispose.
		/// </summary>
		public unsafe UnitPaintableListBase(ref NativeUnitPaintableVector inList)
		{
			this.mCreated = true;
			NativeUnitPaintableVector* ptr = (NativeUnitPaintableVector*)Module1.@new(16U);
			bool copied = false;
			NativeUnitPaintableVector* copy;
			try
			{
				if (ptr != null)
				{
					fixed (NativeUnitPaintableVector* source = &inList)
					{
						copy = Module1.CopyPaintableVector(ptr, source);
					}
					// If CopyPaintableVector throws, the copied stays false and finally releases
					// the block.
					copied = true;
				}
				else
				{
					// A failed allocation leaves the list null, so it reports zero items.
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
		/// Borrows the pointer without copying, so ReleaseNativeList only drops the reference.
		/// </summary>
		public unsafe UnitPaintableListBase(NativeUnitPaintableVector* inList)
		{
			this.mIntfList = inList;
			this.mCreated = false;
		}

		private unsafe void ReleaseNativeList()
		{
			if (this.mCreated)
			{
				NativeUnitPaintableVector* ptr = this.mIntfList;
				if (ptr != null)
				{
					// Frees the element buffer at _Myfirst when present, zeroes _Myfirst, _Mylast
					// and _Myend, then frees the header block.
					uint begin = (uint)ptr->_Myfirst;
					if (begin != 0U)
					{
						Module1.delete((void*)begin);
					}
					ptr->_Myfirst = 0;
					ptr->_Mylast = 0;
					ptr->_Myend = 0;
					Module1.delete(ptr);
				}
			}
			this.mIntfList = null;
		}

		public virtual void Insert(int index, CS_UnitPaintable item)
		{
		}

		public virtual void RemoveAt(int index)
		{
		}

		public virtual void Add(CS_UnitPaintable item)
		{
		}

		public virtual void Clear()
		{
		}

		public virtual void CopyTo(CS_UnitPaintable[] entities, int arrayIndex)
		{
		}

		public virtual bool Remove(CS_UnitPaintable item)
		{
			return false;
		}

		public virtual unsafe int Count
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
					uint begin = (uint)ptr->_Myfirst;
					if (begin == 0U)
					{
						result = 0;
					}
					else
					{
						// Computes (_Mylast - _Myfirst) >> 2 because subtraction binds before the
						// shift, so a 16-byte span gives 4.
						result = (ptr->_Mylast - (int)begin >> 2);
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

		public virtual IEnumerator<CS_UnitPaintable> GetEnumerator()
		{
			return new UnitPaintableListBase.Iterator(this);
		}

		public virtual IEnumerator GetEnumeratorO()
		{
			return new UnitPaintableListBase.Iterator(this);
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

		/// <summary>
		/// Creates an empty, non-owning list: Count returns 0 and Dispose only nulls the pointer.
		/// </summary>
		public unsafe UnitPaintableListBase()
		{
			this.mIntfList = null;
			this.mCreated = false;
		}

		public class Iterator : IEnumerator<CS_UnitPaintable>
		{
			private IList<CS_UnitPaintable> mList;
			private int mIdx;

			public Iterator(IList<CS_UnitPaintable> inList)
			{
				this.mList = inList;
				this.mIdx = -1;
			}

			public virtual CS_UnitPaintable Current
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
				// The index advances before the bounds test and Count is re-read on each call.
				// With 3 items, the calls return true for 0, 1 and 2 and false at 3.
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
