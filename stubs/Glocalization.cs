// Stand-in for VALROVIA.Glocalization: locales, their handlers and the Localizer component.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using UnityEngine;
using Zenject;

namespace VALROVIA.Glocalization
{
    public interface ILocaleHandler
    {
        void OnLocaleSet(Glocale locale, Glocale localeUI);
    }

    public class Glocale
    {
        public Glocale(string cultureName) => this.CultureInfo = CultureInfo.GetCultureInfo(cultureName);
        public CultureInfo CultureInfo { get; }
        public string CultureName => CultureInfo.Name;
        public static explicit operator CultureInfo(Glocale locale) => locale.CultureInfo;
    }

    public class LocaleManager
    {
        private readonly List<ILocaleHandler> handlers = new();

        public LocaleManager(ResourceManager strings, params string[] cultureNames)
        {
            this.Strings = strings;
            this.AvailableLocales = cultureNames.Select(n => new Glocale(n)).ToList();
            this.CurrentLocale = this.CurrentLocaleUI = this.AvailableLocales[0];
        }

        public ResourceManager Strings { get; }
        public List<Glocale> AvailableLocales { get; }
        public Glocale CurrentLocale { get; private set; }
        public Glocale CurrentLocaleUI { get; private set; }

        public void SetLocale(CultureInfo culture) => Notify(CurrentLocale = Find(culture), CurrentLocaleUI);

        public void SetLocaleUI(CultureInfo culture) => Notify(CurrentLocale, CurrentLocaleUI = Find(culture));

        public void RegisterLocaleHandler(ILocaleHandler handler) => handlers.Add(handler);

        public void UnregisterLocaleHandler(ILocaleHandler handler) => handlers.Remove(handler);

        private Glocale Find(CultureInfo culture) => AvailableLocales.First(l => l.CultureName == culture.Name);

        private void Notify(Glocale locale, Glocale localeUI) => handlers.ToList().ForEach(h => h.OnLocaleSet(locale, localeUI));
    }

    public record LocalizedComponentField(Component Instance, string ComponentType, string FieldName, string Key);

    public class Localizer : MonoBehaviour, ILocaleHandler
    {
        [Inject]
        private LocaleManager localeManager = null;

        private List<LocalizedComponentField> localizedFields = new();

        public void AddField(Component instance, string componentType, string fieldName) =>
            localizedFields.Add(new(instance, componentType, fieldName, (string)Member(instance, fieldName).GetValue(instance)));

        public void OnLocaleSet(Glocale locale, Glocale localeUI)
        {
            foreach (var f in localizedFields)
                Member(f.Instance, f.FieldName).SetValue(f.Instance, localeManager.Strings.GetString(f.Key, localeUI.CultureInfo) ?? f.Key);
        }

        private void OnEnable()
        {
            localeManager.RegisterLocaleHandler(this);
            OnLocaleSet(localeManager.CurrentLocale, localeManager.CurrentLocaleUI);
        }

        private void OnDisable() => localeManager.UnregisterLocaleHandler(this);

        // The property or field of that name; both have GetValue and SetValue.
        private static dynamic Member(object target, string name) =>
            (object)target.GetType().GetProperty(name) ?? target.GetType().GetField(name);
    }
}
