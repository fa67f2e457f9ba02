/*
 * Wraps a native array of IUnitAmbient pointers as a read-only IList of CS_UnitAmbient. Count and
 * the indexer read native memory directly: Count takes the length from the array's first and last
 * pointers, and the indexer turns each raw pointer into a managed unit through Unit.Get. A wrapper
 * built by the ref constructor owns a private native copy and frees it on Dispose, while the
 * pointer constructor only borrows. Enumeration uses a nested Iterator that re-reads Count on
 * every step. CS_UnitAmbientList is a non-owning subclass with its own forwarding Iterator.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Debug = System.Diagnostics.Debug;
using SC5 = TalviNex.SC5M;
using STD = std;

namespace TalviNex.SC5M
{
	public partial class UnitAmbientListBase : IList<CS_UnitAmbient>, IDisposable
	{
		unsafe internal STD.NativeAmbientList* mIntfList;

		/// <summary>
		/// True only for the copying constructor, and ReleaseList frees native memory only when it
		/// is true.
		/// </summary>
		internal bool mCreated;

		/// <summary>
		/// Allocates a 16-byte native list and fills it from inList through
		/// Module1.CopyAmbientList. The wrapper then owns that copy and frees it on Dispose.
		/// </summary>
		unsafe public UnitAmbientListBase( ref STD.NativeAmbientList inList )
		{
			// Set before allocating, so a null result from Module1.@new still leaves the wrapper
			// owning with mIntfList null. ReleaseList then has nothing to free.
			mCreated = true;
			STD.NativeAmbientList* obj = (STD.NativeAmbientList*) Module1.@new( 16u );
			bool createdNative = false;
			STD.NativeAmbientList* li = null;
			try
			{
				if ( obj != null )
				{
					fixed ( STD.NativeAmbientList* source = &inList )
						li = Module1.CopyAmbientList( obj, source );
				}
				// Set only after the copy returns. If Module1.CopyAmbientList throws, the finally
				// block frees the raw block so it does not leak.
				createdNative = true;
			}
			finally
			{
				if ( !createdNative )
					Module1.delete( obj );
			}
			// Stores the copy routine's return value rather than obj. It stays null when
			// allocation failed, and Count then reports 0.
			mIntfList = li;
		}

		/// <summary>
		/// Borrows inList without taking ownership. Dispose only clears the field and leaves the
		/// native list to its owner.
		/// </summary>
		unsafe public UnitAmbientListBase( STD.NativeAmbientList* inList )
		{
			mIntfList = inList;
			mCreated = false;
		}

		/// <summary>
		/// Frees the element buffer first, zeroes the three pointer fields, then frees the list
		/// header. mIntfList is cleared in every case, so a second Dispose finds null and frees
		/// nothing again.
		/// </summary>
		unsafe void ReleaseList()
		{
			if ( mCreated )
			{
				var list = mIntfList;
				if ( list != null )
				{
					var first = list->_Myfirst;
					if ( first != 0 )
						Module1.delete( (uint) first );
					list->_Myfirst = ( 0 );
					list->_Myend = ( 0 );
					list->_Mylast = ( 0 );
					Module1.delete( list );
				}
			}
			mIntfList = null;
		}

		/// <summary>
		/// Reads the raw pointer at index from the buffer at _Myfirst and maps it to its managed
		/// wrapper through Unit.Get. The index must lie in 0 to Count - 1, because no range check
		/// is made here.
		/// </summary>
		public virtual CS_UnitAmbient this[ int index ]
		{
			get
			{
				unsafe
				{
					IUnitAmbient** entries = (IUnitAmbient**) mIntfList->_Myfirst;
					return Unit.Get<CS_UnitAmbient, CS_Unit>( entries[ index ] );
				}
			}
			set { }
		}

		/// <summary>
		/// Mutating members leave the native buffer untouched, which matches IsReadOnly returning
		/// true.
		/// </summary>
		public virtual void Insert( int index, CS_UnitAmbient item ) { }

		public virtual void RemoveAt( int index ) { }

		public virtual void Add( CS_UnitAmbient item ) { }

		public virtual void Clear() {}

		public virtual void CopyTo( CS_UnitAmbient[] entities, int arrayIndex ) { }

		public virtual bool Remove( CS_UnitAmbient item ) { return false; }

		/// <summary>
		/// Length is the byte distance from _Myfirst to _Mylast shifted right by 2, treating each
		/// entry as a 4-byte pointer. For example, first 4096 and last 4108 give 12 &gt;&gt; 2 = 3.
		/// A null list or a null buffer gives 0.
		/// </summary>
		public virtual int Count
		{
			get
			{
				unsafe
				{
					var list = mIntfList;
					if ( list == null )
						return 0;
					uint data = (uint) list->_Myfirst;
					if ( data != 0 )
						return unchecked( ( ( list->_Mylast - (int) data ) >> 2 ) );
					return 0;
				}
			}
		}

		public virtual bool IsReadOnly { get { return true;} }

		public virtual IEnumerator<CS_UnitAmbient> GetEnumerator()
		{
			return new Iterator( this );
		}

		public virtual System.Collections.IEnumerator GetEnumeratorO()
		{
			return new Iterator( this );
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumeratorO();
		} 

		/// <summary>
		/// Walks any IList by index, starting at -1, before the first element.
		/// </summary>
		public class Iterator : IEnumerator<CS_UnitAmbient>
		{
			IList<CS_UnitAmbient> mList;
			int mIdx;

			public Iterator( IList<CS_UnitAmbient> inList )
			{
				mList = inList;
				mIdx = -1;
			}

			public virtual CS_UnitAmbient Current { get { return mList[ mIdx ]; } }

			Object System.Collections.IEnumerator.Current { get { return mList[ mIdx ]; } }

			/// <summary>
			/// Advances first, then checks against a fresh Count. A list of 2 therefore yields true
			/// at indices 0 and 1 and false at 2, and an empty list fails on the first call.
			/// </summary>
			public virtual bool MoveNext()
			{
				int size = mList.Count;
				++mIdx;
				if ( size != 0 && mIdx < size )
					return true;
				return false;
			}

			public virtual void Reset()
			{
				mIdx = -1;
			}

			/// <summary>
			/// The iterator holds no native resources, so disposing it leaves the list untouched.
			/// </summary>
			protected virtual void Dispose( bool disposing )
			{
			}
			public void Dispose() 
			{
				this.Dispose( true );
				GC.SuppressFinalize( this );
			}
		}

		/// <summary>
		/// The disposing flag is ignored, and both paths release the list the same way.
		/// </summary>
		protected virtual void Dispose( bool disposing )
		{
			unsafe { ReleaseList(); }
		}

		public void Dispose() 
		{
			this.Dispose( true );
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// Starts empty and non-owning, so Count returns 0 and Dispose frees nothing.
		/// </summary>
		unsafe public UnitAmbientListBase() {
			mIntfList = null;
			mCreated = false;
		}
	}

	/// <summary>
	/// Concrete ambient list that only wraps a native pointer and never owns it.
	/// </summary>
	public class CS_UnitAmbientList : UnitAmbientListBase
	{
		/// <summary>
		/// Uses the borrowing base constructor, so the native memory stays with the caller.
		/// </summary>
		unsafe public CS_UnitAmbientList( STD.NativeAmbientList* inList ) : base( inList ) {}

		public override int IndexOf( CS_UnitAmbient item )
		{
			return base.IndexOf( item );
		}

		public override bool Contains( CS_UnitAmbient item )
		{
			return base.Contains( item );
		}

		public override CS_UnitAmbient this[ int index ] { get { return base[ index ]; } }

		/// <summary>
		/// Repeats the base computation: the byte span from _Myfirst to _Mylast divided by 4.
		/// </summary>
		public override int Count
		{
			get
			{
				unsafe
				{
					var list = mIntfList;      
					if ( list == null )
						return 0;
					uint data = (uint) list->_Myfirst;
					if ( data != 0 )
						return unchecked( ( ( list->_Mylast - (int) data ) >> 2 ) );
					return 0;
				}
			}
		}

		public override bool IsReadOnly { get { return true; } }

		public override IEnumerator<CS_UnitAmbient> GetEnumerator()
		{
			return new Iterator( this );
		}

		public override System.Collections.IEnumerator GetEnumeratorO()
		{
			return new Iterator( this );
		}

		/// <summary>
		/// Hides the base Iterator so that enumerators from this class have the derived type. Every
		/// member forwards to the base.
		/// </summary>
		public new class Iterator : UnitAmbientListBase.Iterator
		{
			public Iterator( IList<CS_UnitAmbient> inList ) : base( inList ) {}

			public override CS_UnitAmbient Current { get { return base.Current; } }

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
