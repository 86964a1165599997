/*
 * Keeps a profile's culture as its name under the "culture" key and reads it back as that name or
 * as a CultureInfo.
 */
using System.Globalization;
using Ralvania.Profiles;

namespace TalreLin.AccountServices.Profiles
{
    public static class ProfileExtensions
    {
        public static string GetCultureName(this IProfile profile) => profile.GetValue("culture");

        /// <summary>
        /// When the profile has no culture, the name is null and CultureInfo.GetCultureInfo throws.
        /// </summary>
        public static CultureInfo GetCulture(this IProfile profile) => CultureInfo.GetCultureInfo(profile.GetCultureName());

        public static void SetCulture(this IProfile profile, CultureInfo culture) => profile.SetValue("culture", culture.Name);
    }
}
