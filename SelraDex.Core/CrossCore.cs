/*
 * Supplies one lazily created ICore for the whole process, shared by every caller of Current. The
 * factory here always builds a CoreImplementation, so Current and IsSupported never see null.
 */
using System;

namespace SelraDex.Core
{
    public static class CrossCore
    {
        /// <summary>
        /// PublicationOnly lets concurrent first reads each run the factory, but only one result is
        /// kept and returned to all callers.
        /// </summary>
        static Lazy<ICore> implementation = new Lazy<ICore>(() => CreateCore(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Current implementation to use
        /// </summary>
        public static ICore Current
        {
            get
            {
                ICore ret = implementation.Value;
                if (ret == null)
                {
                    throw NotImplementedInReferenceAssembly();
                }
                return ret;
            }
        }

        static ICore CreateCore()
        {
            return new CoreImplementation();
        }

        /// <summary>
        /// Returned rather than thrown, so callers write "throw" themselves.
        /// </summary>
        internal static Exception NotImplementedInReferenceAssembly()
        {
            return new NotImplementedException("This functionality is not implemented in the portable version of this assembly.  You should reference the NuGet package from your main application project in order to reference the platform-specific implementation.");
        }

        public static bool IsSupported
        {
            get
            {
                return implementation.Value != null;
            }
        }
    }
}
