// Native types of the module. Only the fields the code reads by name are declared; a type used
// only through pointers stays empty.

using System.Runtime.InteropServices;

namespace boost
{
    public struct bad_weak_ptr
    {
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe struct MessagingSharedPtr
    {
        [FieldOffset(0)]
        public TalviNex.SC5.IMessaging* px;

        [FieldOffset(4)]
        public boost.detail.sp_counted_base* pn;
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct SharedHandle
    {
        [FieldOffset(0)]
        public int px;

        [FieldOffset(4)]
        public int pn;
    }
}

namespace boost.detail
{
    public struct sp_counted_impl_p
    {
    }

    public struct sp_counted_base
    {
    }
}
