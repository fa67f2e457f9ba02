using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    /// <summary>
    /// Native copies of the game's unit vectors. A vector header is 16 bytes: +4 the first
    /// element, +8 the end of the used part, +12 the end of storage. A copy gets its own element
    /// buffer, which the list that owns it frees with Delete.
    /// </summary>
    internal static class NativeHeap
    {
        internal unsafe static std.UnitVectorHandle* NewCopy(ref std.UnitVectorHandle inList)
        {
            fixed (std.UnitVectorHandle* source = &inList)
            {
                return (std.UnitVectorHandle*)CopyVector(Module1.@new(16u), source);
            }
        }

        internal unsafe static std.UnitBuildingVectorHandle* NewCopy(ref std.UnitBuildingVectorHandle inList)
        {
            fixed (std.UnitBuildingVectorHandle* source = &inList)
            {
                return (std.UnitBuildingVectorHandle*)CopyVector(Module1.@new(16u), source);
            }
        }

        internal unsafe static std.UnitMobileVectorHandle* NewCopy(ref std.UnitMobileVectorHandle inList)
        {
            fixed (std.UnitMobileVectorHandle* source = &inList)
            {
                return (std.UnitMobileVectorHandle*)CopyVector(Module1.@new(16u), source);
            }
        }

        internal unsafe static void Delete(void* inMemory)
        {
            Module1.delete(inMemory);
        }

        /// <summary>
        /// Fills the header at inDest from inSource, giving it a buffer of its own that holds just
        /// the used part; an empty vector gets no buffer. Word 0 is copied as it is.
        /// </summary>
        internal unsafe static void* CopyVector(void* inDest, void* inSource)
        {
            uint* dest = (uint*)inDest;
            uint* source = (uint*)inSource;
            uint size = (source[1] == 0) ? 0 : source[2] - source[1];
            dest[0] = source[0];
            dest[1] = 0;
            dest[2] = 0;
            dest[3] = 0;
            if (size != 0)
            {
                byte* buffer = (byte*)Module1.@new(size);
                Module1.memmove(buffer, (void*)source[1], size);
                dest[1] = (uint)buffer;
                dest[2] = (uint)(buffer + size);
                dest[3] = dest[2];
            }
            return inDest;
        }
    }
}
