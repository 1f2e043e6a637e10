/*
 * Contract for initialising the core and choosing or reading its AppColorMode.
 */
using SelraDex.Core.Shared.Themes;

namespace SelraDex.Core
{
    public interface ICore
    {
        void Initialise();
        void SelectMode(AppColorMode mode);
        AppColorMode GetAppColorMode();
    }
}
