/*
 * Exercises the scene end to end through Scene: the login bindings, the auto-language components
 * for text, sprite and texture, the patched Localizer, the locale handlers, and the link between
 * profile culture and UI locale in both directions. Each test builds its own Scene, fills private
 * serialized fields by reflection as the inspector would, and drives life-cycle methods by sending
 * messages to game objects.
 */
using System.Globalization;
using System.Reflection;
using Ralvania.Profiles;
using TalreLin.AccountServices.Flow;
using TalreLin.AccountServices.Profiles;
using TalreLin.LoginAccess.Personas;
using TalreLin.School;
using TalreLin.School.Localization.AutoLangage;
using TalreLin.School.Localization.Bridge;
using TalreLin.View;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using VALROVIA.Glocalization;
using Xunit;

// NbrSoundMgr and the thread's culture are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SchoolTests
{
    [Fact]
    public void LoginInstallerBindsOneRetrieverAndTheFlowByItsInterface()
    {
        var container = new Scene("fr").Container;
        // Two resolves returning one object show a single-instance binding.
        Assert.Same(container.Resolve<ProfileStorageRetriever>(), container.Resolve<ProfileStorageRetriever>());
        var flow = Assert.IsType<SchoolTeacherStudentLoginFlowController>(container.Resolve<ILoginFlowController>());
        Assert.Same(flow, container.Resolve<ILoginFlowController>());
        // The flow is bound only by its interface, so the concrete class has no binding and
        // resolving it throws.
        Assert.ThrowsAny<Exception>(() => container.Resolve<SchoolTeacherStudentLoginFlowController>());
    }

    [Fact]
    public void TextShowsItsKeyInTheUiCulture()
    {
        var scene = new Scene("fr");
        var title = new GameObject();
        var pro = title.AddComponent<TextMeshPro>();
        var auto = scene.Add<TextAutoLanguage>(title);
        auto.Key = "welcome";
        // Start then Update bring the text to the key's French string, since the profile culture
        // is "fr".
        scene.Send("Start", title);
        scene.Send("Update", title);
        Assert.Equal("Bienvenue", pro.text);

        scene.SetUI("en");
        scene.Send("Update", title);
        Assert.Equal("Welcome", pro.text);

        // A key that the table lacks is shown as it is.
        auto.Key = "unknown";
        scene.SetUI("fr");
        scene.Send("Update", title);
        Assert.Equal("unknown", pro.text);
    }

    [Fact]
    public void SpriteIsShownAndAnnouncedAtStart()
    {
        var gameObject = new GameObject();
        var renderer = gameObject.AddComponent<SpriteRenderer>();
        var auto = new Scene("fr").Add<SpriteAutoLanguage>(gameObject);
        // Points the component at the sprite renderer it is to fill.
        Serialize(auto, "m_SptRnd", renderer);
        auto.Key = new Sprite();
        Sprite byAction = null, byEvent = null;
        auto.m_OnChangeItm = s => byAction = s;
        auto.m_EvtChangeItm = new UnityEvent<Sprite>();
        auto.m_EvtChangeItm.AddListener(s => byEvent = s);

        // Start alone, with no locale change, must already show the sprite and fire both the
        // delegate and the UnityEvent.
        gameObject.SendMessage("Start");
        Assert.Same(auto.Key, renderer.sprite);
        Assert.Same(auto.Key, byAction);
        Assert.Same(auto.Key, byEvent);
    }

    [Fact]
    public void TextureIsSwappedThenScaledAndAnchored()
    {
        var scene = new Scene("fr");
        var gameObject = new GameObject();
        var renderer = gameObject.AddComponent<Renderer>();
        var auto = scene.Add<TextureAutoLanguage>(gameObject);
        Serialize(auto, "m_Rnd", renderer);
        // A 200 by 100 texture gives a width-to-height ratio of 2, used by the scaling below.
        auto.Key = new Texture2D(200, 100);
        gameObject.SendMessage("Start");
        Assert.Same(auto.Key, renderer.material.mainTexture);

        var anchor = gameObject.AddComponent<RendererAnchor>();
        Serialize(anchor, "m_Pivot", new Vector3(1, 0, 0));
        Serialize(anchor, "m_Position", new Vector3(3, 4, 5));
        // ScaleTexture and RendererAnchor are wired in only now, so the Start above ran without
        // them.
        Serialize(auto, "m_SclT", gameObject.AddComponent<ScaleTexture>());
        Serialize(auto, "m_RA", anchor);
        // A UI locale change followed by Update re-applies the texture, then scales and anchors
        // the object.
        scene.SetUI("en");
        gameObject.SendMessage("Update");
        // x scale = 1 * 200 / 100 = 2; y and z stay 1.
        Assert.Equal(new Vector3(2, 1, 1), gameObject.transform.localScale);
        // Pivot (1,0,0), position (3,4,5), scale (2,1,1): x = 3 - 0.5*2 = 2, y = 4 + 0.5*1 = 4.5,
        // z = 5; anchoring before scaling would give x = 2.5.
        Assert.Equal(new Vector3(2, 4.5f, 5), gameObject.transform.localPosition);
    }

    [Fact]
    public void PatchedLocalizerTranslatesOnlyTheFieldsHandedIn()
    {
        var gameObject = new GameObject();
        var text = gameObject.AddComponent<TextMeshProUGUI>();
        text.text = "sign_in";

        // The text's value "sign_in" is stored as the key and translated into French at once.
        var localizer = new Scene("fr").Container.InstantiateLocalizer(gameObject, new (Component, string, string)[] { (text, "TextMeshProUGUI", "text") });
        // localizedFields is private, so it is read by reflection.
        var fields = typeof(Localizer).GetField("localizedFields", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(localizer);
        Assert.Equal(new LocalizedComponentField(text, "TextMeshProUGUI", "text", "sign_in"), Assert.Single((List<LocalizedComponentField>)fields));
        Assert.Equal("Se connecter", text.text);
        Assert.True(gameObject.activeSelf);
    }

    [Fact]
    public void HandlersFollowTheUiLocaleUntilDisposed()
    {
        var scene = new Scene("fr");
        scene.SetUI("en");
        Assert.Equal("en", Thread.CurrentThread.CurrentUICulture.Name);
        Assert.Equal("en", NbrSoundMgr.Language.Name);

        // After Dispose the handlers no longer follow the locale, so switching back to French
        // leaves the thread, the voice and the profile culture at English.
        scene.Dispose();
        scene.SetUI("fr");
        Assert.Equal("en", Thread.CurrentThread.CurrentUICulture.Name);
        Assert.Equal("en", NbrSoundMgr.Language.Name);
        Assert.Equal("en", scene.Profile.GetCultureName());
    }

    [Fact]
    public void ProfileCultureAndUiLocaleFollowEachOther()
    {
        var scene = new Scene("fr");
        Assert.Equal("fr", scene.Locales.CurrentLocaleUI.CultureName);
        Assert.Equal("fr", scene.Locales.CurrentLocale.CultureName);
        var updates = 0;
        // Counts calls to Update on the profile manager, each of which raises onUpdated.
        scene.Profiles.onUpdated += _ => updates++;

        // Setting the locale already in use must not update the profile; a real change updates it
        // exactly once.
        scene.SetUI("fr");
        Assert.Equal(0, updates);
        scene.SetUI("en");
        Assert.Equal("en", scene.Profile.GetCultureName());
        Assert.Equal(1, updates);
    }

    [Fact]
    public void UnavailableOrOtherProfilesCultureIsNotApplied()
    {
        // German is not offered, so the profile's culture is rewritten to English and the UI
        // locale stays English.
        var scene = new Scene("de");
        Assert.Equal("en", scene.Profile.GetCultureName());
        Assert.Equal("en", scene.Locales.CurrentLocaleUI.CultureName);

        var other = new Profile();
        other.SetCulture(CultureInfo.GetCultureInfo("fr"));
        // An update for a profile other than the selected one must not change the UI locale.
        scene.Profiles.Update(other);
        Assert.Equal("en", scene.Locales.CurrentLocaleUI.CultureName);
    }

    // Fills a serialized field as the inspector would.
    private static void Serialize(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
