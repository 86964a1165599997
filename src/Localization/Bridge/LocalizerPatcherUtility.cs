using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using VALROVIA.Glocalization;
using Zenject;

namespace TalreLin.School.Localization.Bridge
{
    public static class LocalizerPatcherUtility
    {
        private static readonly FieldInfo localizedField = typeof(Localizer).GetField("localizedFields", BindingFlags.NonPublic | BindingFlags.Instance);

        // Note specific here as we need to instantiate the localizer immediately so that
        // we avoid possible nullref exceptions that can happen if localizer doesn't have
        // enough time to instantiate before GetLocalized is called by other scripts.
        public static Localizer InstantiateLocalizer(this IInstantiator instantiator, GameObject gameObject, IEnumerable<(Component instance, string componentType, string fieldName)> localizedFields)
        {
            // Adding the Localizer while the object is inactive delays its Awake and OnEnable
            // until the field list below is in place; the object is always active on return.
            gameObject.SetActive(false);

            var localizer = instantiator.InstantiateComponent<Localizer>(gameObject);

            // Clear existing fields
            localizedField.SetValue(localizer, new List<LocalizedComponentField>());

            foreach (var (instance, componentType, fieldName) in localizedFields)
            {
                localizer.AddField(instance, componentType, fieldName);
            }

            gameObject.SetActive(true);

            return localizer;
        }
    }
}
