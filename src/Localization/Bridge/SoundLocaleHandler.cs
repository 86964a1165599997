/*
 * On each locale change, hands the UI locale's culture to NbrSoundMgr.StartLanguage and ignores
 * the content locale.
 */
using TalreLin.View;
using VALROVIA.Glocalization;

namespace TalreLin.School.Localization.Bridge
{
    public class SoundLocaleHandler : ILocaleHandler
    {
        public void OnLocaleSet(Glocale locale, Glocale localeUI)
        {
            NbrSoundMgr.StartLanguage(localeUI.CultureInfo);
        }
    }
}
