using System.Globalization;

namespace TalreLin.View
{
    public static class NbrSoundMgr
    {
        // The language the number voices are spoken in.
        public static CultureInfo Language { get; private set; }

        public static void StartLanguage(CultureInfo language) => Language = language;
    }
}
