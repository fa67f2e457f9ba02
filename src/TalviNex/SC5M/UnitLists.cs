/*
 * Wraps a native array of IUnitAircraft pointers as a read-only IList of CS_UnitAircraft, in the
 * same shape as UnitAmbientListBase. Count and the indexer read native memory directly. A wrapper
 * built by the ref constructor owns its copy and frees it, while the pointer constructor only
 * borrows. CS_UnitAircraftList is the borrowing subclass, and its overrides and nested Iterator
 * forward to the base.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Debug = System.Diagnostics.Debug;
using SC5 = TalviNex.SC5M;
using STD = std;

namespace TalviNex.SC5M {
	public class CS_UnitAircraftList : UnitAircraftListBase
	{
		/// <summary>
		/// Borrows inList, so Dispose leaves the native list alive.
		/// </summary>
		unsafe public CS_UnitAircraftList( STD.NativeAircraftList* inList) : base( inList ) {}

		public override int IndexOf( CS_UnitAircraft item )
		{
			return base.IndexOf( item );
		}

		public override bool Contains( CS_UnitAircraft item )
		{
			return base.Contains( item );
		}

		public override CS_UnitAircraft this[ int index ] { get { return base[ index ]; } }

		/// <summary>
		/// Divides the byte span by 4, one pointer per entry. For example, first 8192 and last 8200
		/// give 8 &gt;&gt; 2 = 2. A null list or a null buffer gives 0.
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

		public override IEnumerator<CS_UnitAircraft> GetEnumerator()
		{
			return new Iterator( this );
		}

		public override System.Collections.IEnumerator GetEnumeratorO()
		{
			return new Iterator( this );
		}

		/// <summary>
		/// Hides the base Iterator so that this class's enumerators have the derived type. Each
		/// member forwards to the base.
		/// </summary>
		public new class Iterator : UnitAircraftListBase.Iterator
		{
			public Iterator( IList<CS_UnitAircraft> inList ) : base( inList ) {}

			public override CS_UnitAircraft Current { get { return base.Current; } }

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
	public partial class UnitAircraftListBase : IList<CS_UnitAircraft>, IDisposable
	{
		// So I can use this interface.
		unsafe internal STD.NativeAircraftList* mIntfList;

		// Boolean indicating whether this we created the list or not.
		internal bool mCreated;

		/// <summary>
		/// Allocates a 16-byte native list filled from inList through Module1.CopyAircraftList. The
		/// wrapper owns that copy and frees it on Dispose.
		/// </summary>
		unsafe public UnitAircraftListBase( ref STD.NativeAircraftList inList )
		{
			// Set before allocating, so a null result from Module1.@new still leaves the wrapper
			// owning with mIntfList null. ReleaseList treats that as nothing to free.
			mCreated = true;
			STD.NativeAircraftList* obj = (STD.NativeAircraftList*) Module1.@new( 16u );
			bool createdNative = false;
			STD.NativeAircraftList* li = null;
			try
			{
				if ( obj != null )
				{
					fixed ( STD.NativeAircraftList* source = &inList )
						li = Module1.CopyAircraftList( obj, source );
				}
				// Set only after the copy returns. If Module1.CopyAircraftList throws, the finally
				// block frees the raw block.
				createdNative = true;
			}
			finally
			{
				if ( !createdNative )
					Module1.delete( obj );
			}
			// Keeps the pointer the copy routine returned, or null when allocation failed.
			mIntfList = li;
		}

		unsafe public UnitAircraftListBase( STD.NativeAircraftList* inList )
		{
			mIntfList = inList;
			mCreated = false;
		}

		/// <summary>
		/// The element buffer is freed and the three fields are zeroed before the header itself is
		/// freed. mIntfList is nulled either way, so repeated Dispose calls free nothing again.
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

		public virtual CS_UnitAircraft this[ int index ]
		{
			get
			{
				unsafe
				{
					// Indexes the raw pointer array at _Myfirst and resolves the entry through
					// Unit.Get. Callers must keep the index below Count.
					IUnitAircraft** entries = (IUnitAircraft**) mIntfList->_Myfirst;
					return Unit.Get<CS_UnitAircraft, CS_Unit>( entries[ index ] );
				}
			}
			set { }
		}

		/// <summary>
		/// Mutators do nothing to native memory, and IsReadOnly reports true.
		/// </summary>
		public virtual void Insert( int index, CS_UnitAircraft item ) { }

		public virtual void RemoveAt( int index ) { }

		public virtual void Add( CS_UnitAircraft item ) { }

		public virtual void Clear() {}

		public virtual void CopyTo( CS_UnitAircraft[] entities, int arrayIndex ) { }

		public virtual bool Remove( CS_UnitAircraft item ) { return false; }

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

		public virtual IEnumerator<CS_UnitAircraft> GetEnumerator()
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

		public class Iterator : IEnumerator<CS_UnitAircraft>
		{
			IList<CS_UnitAircraft> mList;
			int mIdx;

			public Iterator( IList<CS_UnitAircraft> inList )
			{
				mList = inList;
				mIdx = -1;
			}

			public virtual CS_UnitAircraft Current { get { return mList[ mIdx ]; } }

			Object System.Collections.IEnumerator.Current { get { return mList[ mIdx ]; } }

			/// <summary>
			/// Increments before testing against the current Count. A three-entry list therefore
			/// yields indices 0, 1 and 2 and stops at 3.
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
			/// There is nothing to release, because the iterator never owns the list.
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
		/// The disposing flag is ignored, and release is the same on both paths.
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
		/// Creates an empty, non-owning wrapper, so Count is 0 and Dispose frees nothing.
		/// </summary>
		unsafe public UnitAircraftListBase() {
			mIntfList = null;
			mCreated = false;
		}
	}
}
