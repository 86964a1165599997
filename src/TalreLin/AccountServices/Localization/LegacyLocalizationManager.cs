/*
 * Holds a ResourceManager for this type's resources; Get returns the key itself when no string is
 * found for it.
 */
using System.Resources;

namespace TalreLin.AccountServices.Localization
{
    public static class LegacyLocalizationManager
    {
        public static readonly ResourceManager Strings = new ResourceManager(typeof(LegacyLocalizationManager));

        public static string Get(string key) => Strings.GetString(key) ?? key;
    }
}
