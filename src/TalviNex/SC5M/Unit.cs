using System;
using System.Runtime.InteropServices;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    /// <summary>
    /// Finds the managed wrapper the game attached to one of its units.
    /// </summary>
    public static class Unit
    {
        /// <summary>
        /// Follows the unit's container to its impl, whose first word is the GCHandle of the
        /// wrapper, so the same unit gives the same object every time. A unit without a container
        /// gives null; a wrapper that is not a T throws.
        /// </summary>
        internal unsafe static T Get<T, TBase>(void* inUnit) where T : class, TBase
        {
            IUnitContainerImpl* impl = ((IUnit*)inUnit)->mContainer;
            if (impl == null)
            {
                return null;
            }
            GCHandle handle = (GCHandle)new IntPtr(*(int*)impl);
            return (T)handle.Target;
        }
    }
}
