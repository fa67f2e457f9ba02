// Native types of the module. Only the fields the code reads by name are declared; a type used
// only through pointers stays empty.

using System.Runtime.InteropServices;

namespace std
{
    /// <summary>
    /// The tests build this as a 16-byte block holding the start of the entry array at byte 4 and
    /// its end at byte 8, with 28-byte entries: two entries put the end 56 bytes past the start.
    /// </summary>
    public struct AbilityList
    {
    }

    public struct AllocatorHandle
    {
    }

    public struct AllocatorRef
    {
    }

    public struct exception
    {
    }

    public struct IdBuffer
    {
    }

    public struct IteratorProxy
    {
    }

    public struct logic_error
    {
    }

    /// <summary>
    /// _Ptr holds an address as a plain int at byte 0; SimStateFlagIdConstIterator has the same
    /// layout.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct SimStateFlagIdIterator
    {
        [FieldOffset(0)]
        public int _Ptr;
    }

    /// <summary>
    /// Three addresses as ints at 4, 8 and 12; bytes 0 to 3 are undeclared. NativeAircraftList,
    /// NativeAmbientList and NativeUnitPaintableVector use the same offsets.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct SimStateFlagIdVector
    {
        [FieldOffset(4)]
        public int _Myfirst;

        [FieldOffset(8)]
        public int _Mylast;

        [FieldOffset(12)]
        public int _Myend;
    }

    public struct SimStateFlagIdVectorBase
    {
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct SimStateFlagIdConstIterator
    {
        [FieldOffset(0)]
        public int _Ptr;
    }

    public struct DataIdSet
    {
        public struct const_iterator
        {
        }
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct NativeAircraftList
    {
        [FieldOffset(4)]
        public int _Myfirst;

        [FieldOffset(8)]
        public int _Mylast;

        [FieldOffset(12)]
        public int _Myend;
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct NativeAmbientList
    {
        [FieldOffset(4)]
        public int _Myfirst;

        [FieldOffset(8)]
        public int _Mylast;

        [FieldOffset(12)]
        public int _Myend;
    }

    public struct NativeTypeThree
    {
    }

    public struct NativeTypeFour
    {
    }

    public struct NativeTypeFive
    {
    }

    public struct NativeTypeSix
    {
    }

    public struct NativeTypeSeven
    {
    }

    public struct UnitSimAllocator
    {
    }

    public struct NativeTypeNine
    {
    }

    public struct NativeTypeTen
    {
    }

    public struct NativeTypeEleven
    {
    }

    public struct NativeTypeTwelve
    {
    }

    public struct NativeTypeThirteen
    {
    }

    public struct NativeTypeFourteen
    {
    }

    public struct NativeTypeFifteen
    {
    }

    public struct SimStateFlagIdAllocator
    {
    }

    public struct DataIdAllocator
    {
    }

    public struct NativeUnitDecorationVector
    {
    }

    public struct NativeUnitHouseVector
    {
    }

    /// <summary>
    /// UnitPaintableListBase's indexer turns _Myfirst into its entry array, and the other unit
    /// lists read the word at byte 4 of their own list by address arithmetic, the same offset, so
    /// moving it changes what all of them read.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct NativeUnitPaintableVector
    {
        [FieldOffset(4)]
        public int _Myfirst;

        [FieldOffset(8)]
        public int _Mylast;

        [FieldOffset(12)]
        public int _Myend;
    }

    public struct NativeUnitPowerVector
    {
    }

    public struct NativeUnitRubbleVector
    {
    }

    public struct DataIdSetNodeBase
    {
        public struct _Node
        {
        }
    }

    public struct PointerConstIterator
    {
    }

    public struct PointerIterator
    {
    }

    public struct PointerProxy
    {
    }

    public struct random_access_iterator_tag
    {
    }

    public struct runtime_error
    {
    }

    public struct UnitBuildingVectorHandle
    {
    }

    public struct UnitFigureBuffer
    {
    }

    public struct UnitMobileVectorHandle
    {
    }

    public struct UnitSimBuffer
    {
    }

    public struct UnitVectorHandle
    {
    }

    public struct UnitVenueBuffer
    {
    }

    public struct UnitWorkplaceBuffer
    {
    }

    public struct VectorHelper
    {
    }

    public struct VectorLayout
    {
    }

    public struct VectorProxy
    {
    }

    public struct _Nonscalar_ptr_iterator_tag
    {
    }

    public struct _Range_checked_iterator_tag
    {
    }

    public struct _Scalar_ptr_iterator_tag
    {
    }

    public struct _Undefined_move_tag
    {
    }
}
