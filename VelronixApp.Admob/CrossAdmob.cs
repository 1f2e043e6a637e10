/*
 * Gives out one shared IAdmob instance that is created lazily. The first read of Current or
 * IsSupported runs CreateAdmob. In PublicationOnly mode, threads that read at the same moment may
 * each run the factory, but all of them get the single value that is published. Current throws
 * NotImplementedException when that value is null, while IsSupported returns false instead.
 */
using System;

namespace SelraDex.Admob
{
    public static class CrossAdmob
    {
        static Lazy<IAdmob> implementation = new Lazy<IAdmob>(() => CreateAdmob(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Current implementation to use
        /// </summary>
        public static IAdmob Current
        {
            get
            {
                var ret = implementation.Value;
                if (ret == null) throw NotImplementedInReferenceAssembly();
                return ret;
            }
        }

        public static bool IsSupported
        {
            get
            {
                // Reading Value here also creates the implementation if nothing has read it yet.
                if (implementation.Value == null)
                    return false;

                return true;
            }
        }

        static IAdmob CreateAdmob()
        {
#pragma warning disable IDE0022 // Use expression body for methods
            return new AdmobImplementation();
#pragma warning restore IDE0022 // Use expression body for methods
        }

        internal static Exception NotImplementedInReferenceAssembly()
        {
            return new NotImplementedException("This functionality is not implemented in the portable version of this assembly.  You should reference the NuGet package from your main application project in order to reference the platform-specific implementation.");
        }
    }
}
