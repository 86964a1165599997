/*
 * Binds localization: a LocaleManager over the legacy string table offering "en" and "fr", the
 * profile manager, and the handlers that carry a locale change into the thread, the sound voices
 * and the profile.
 */
using Ralvania.Profiles.Synchronization;
using TalreLin.AccountServices.Localization;
using TalreLin.School.Localization.Bridge;
using UnityEngine;
using VALROVIA.Glocalization;
using Zenject;

namespace TalreLin.School.Localization
{
    [CreateAssetMenu(
        menuName = "TalreLin/School/Create SchoolLocalizationInstaller",
        fileName = "SchoolLocalizationInstaller")]
    public class SchoolLocalizationInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            Container.BindInstance(new LocaleManager(LegacyLocalizationManager.Strings, "en", "fr"));
            // Bound to itself as well as its interfaces, so callers can resolve SyncProfileManager
            // directly, as Scene does to select a profile.
            Container.BindInterfacesAndSelfTo<SyncProfileManager>().AsSingle();

            // Initialize runs in binding order: the adder registers the handlers before
            // SchoolProfileLocaleManager applies the profile's culture.
            Container.BindInterfacesTo<LocaleHandlerAdderAndRemover>().AsSingle();
            // As the tests show, these two make the thread's UI culture and NbrSoundMgr.Language
            // follow the UI locale.
            Container.BindInterfacesTo<ThreadLocaleHandler>().AsSingle();
            Container.BindInterfacesTo<SoundLocaleHandler>().AsSingle();
            Container.BindInterfacesTo<SchoolProfileLocaleManager>().AsSingle();
        }
    }
}
