using System.Globalization;
using Ralvania.Profiles;
using Ralvania.Profiles.Synchronization;
using TalreLin.AccountServices.Profiles;
using TalreLin.School.Localization;
using TalreLin.School.LoginAccess.TalreLin.AccountServices.Installers;
using UnityEngine;
using VALROVIA.Glocalization;
using Zenject;

// The engine's part: the scene's container, built from the installers, and the messages of its frames.
public class Scene
{
    public readonly DiContainer Container = new();
    public readonly Profile Profile = new();

    // Signs in a profile of that culture, as a sign-in would.
    public Scene(string culture)
    {
        foreach (var installer in new ScriptableObjectInstaller[] { new SchoolLocalizationInstaller(), new SchoolLoginAccessTeacherStudentFlowControllerInstaller() })
        {
            Container.Inject(installer);
            installer.InstallBindings();
        }
        Profile.SetCulture(CultureInfo.GetCultureInfo(culture));
        Profiles.Select(Profile);
        Container.Resolve<List<IInitializable>>().ForEach(i => i.Initialize());
    }

    public LocaleManager Locales => Container.Resolve<LocaleManager>();
    public SyncProfileManager Profiles => Container.Resolve<SyncProfileManager>();

    public T Add<T>(GameObject gameObject) where T : Component, new() => Container.InstantiateComponent<T>(gameObject);

    public void Send(string message, params GameObject[] gameObjects) => Array.ForEach(gameObjects, o => o.SendMessage(message));

    // As the language menu would.
    public void SetUI(string culture) => Locales.SetLocaleUI(CultureInfo.GetCultureInfo(culture));

    public void Dispose() => Container.Resolve<List<IDisposable>>().ForEach(d => d.Dispose());
}
