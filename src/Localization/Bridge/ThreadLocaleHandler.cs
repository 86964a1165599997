/*
 * Makes the calling thread's CurrentUICulture follow the UI locale whenever a locale is set; the
 * other locale is ignored.
 */
using System.Threading;
using VALROVIA.Glocalization;

namespace TalreLin.School.Localization.Bridge
{
    public class ThreadLocaleHandler : ILocaleHandler
    {
        public void OnLocaleSet(Glocale locale, Glocale localeUI)
        {
            Thread.CurrentThread.CurrentUICulture = localeUI.CultureInfo;
        }
    }
}
