/*
 * Keeps the selected profile's culture and the locale manager in step, in both directions.
 * LocaleHandlerAdderAndRemover registers the locally injected handlers with the locale manager on
 * Initialize and unregisters them on Dispose. SchoolProfileLocaleManager is itself a locale
 * handler. It applies a profile's culture to the locale manager when that profile is selected or
 * updated, and writes a newly set UI locale back into the current profile.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using TalreLin.AccountServices.Profiles;
using Ralvania.Profiles;
using Ralvania.Profiles.Synchronization;
using VALROVIA.Glocalization;
using Zenject;

namespace TalreLin.School.Localization
{
    public class LocaleHandlerAdderAndRemover : IInitializable, System.IDisposable
    {
        private readonly LocaleManager localeManager;
        private readonly List<ILocaleHandler> localeHandlers;

        public LocaleHandlerAdderAndRemover(LocaleManager localeManager, [InjectLocal] List<ILocaleHandler> localeHandlers)
        {
            this.localeManager = localeManager;
            this.localeHandlers = localeHandlers;
        }

        public void Initialize()
        {
            foreach (var localeHandler in localeHandlers)
            {
                localeManager.RegisterLocaleHandler(localeHandler);
            }
        }

        public void Dispose()
        {
            foreach (var localeHandler in localeHandlers)
            {
                localeManager.UnregisterLocaleHandler(localeHandler);
            }
        }
    }

    public class SchoolProfileLocaleManager : ILocaleHandler, IInitializable, System.IDisposable
    {
        private readonly ISyncProfileManager profileManager;
        /// <summary>
        /// Resolved only when first used in RefreshProfileLocale, not at construction.
        /// </summary>
        private readonly LazyInject<LocaleManager> localeManager;

        public SchoolProfileLocaleManager(ISyncProfileManager profileManager, LazyInject<LocaleManager> localeManager)
        {
            this.profileManager = profileManager;
            this.localeManager = localeManager;
        }

        public void Initialize()
        {
            // A profile selected before Initialize gets no onSelected call from the subscriptions
            // below, so it is applied directly here.
            if (profileManager.Current != null)
            {
                RefreshProfileLocale(profileManager.Current);
            }

            profileManager.onSelected += RefreshProfileLocale;
            profileManager.onUpdated += RefreshProfileLocale;
        }

        public void Dispose()
        {
            profileManager.onSelected -= RefreshProfileLocale;
            profileManager.onUpdated -= RefreshProfileLocale;
        }

        public void OnLocaleSet(Glocale locale, Glocale localeUI)
        {
            var currentProfile = profileManager.Current;
            if (currentProfile == null)
            {
                return;
            }

            if (currentProfile.GetCultureName() != localeUI.CultureName)
            {
                currentProfile.SetCulture(localeUI.CultureInfo);

                // Unsubscribing around Update keeps the profile's own update event from
                // re-entering RefreshProfileLocale and setting the locale again from the culture
                // just written.
                profileManager.onUpdated -= RefreshProfileLocale;
                profileManager.Update(currentProfile);
                profileManager.onUpdated += RefreshProfileLocale;
            }
        }

        private void RefreshProfileLocale(IProfile profile)
        {
            // Events for profiles other than the current one are ignored.
            if (profileManager.Current != profile)
            {
                return;
            }

            // Only a culture the locale manager offers is applied. Otherwise the profile's culture
            // is overwritten in memory with the current UI culture, and profileManager.Update is
            // not called here.
            if (localeManager.Value
                             .AvailableLocales
                             .Any(l => l.CultureName == profile.GetCultureName()))
            {
                localeManager.Value.SetLocaleUI(profile.GetCulture());
                localeManager.Value.SetLocale(profile.GetCulture());
            }
            else
            {
                var uiCulture = localeManager.Value.CurrentLocaleUI.CultureInfo;
                profile.SetCulture(uiCulture);
            }
        }
    }
}
