// Does the engine's part: builds the scene's container from the installers, starts it and runs frames.
using TalreLin.AccountServices.Profiles;
using TalreLin.School.Localization.AutoLangage;
using TalreLin.School.Localization.Bridge;
using TalreLin.View;
using TMPro;
using UnityEngine;

// The first argument names the profile's culture, "fr" if missing; building the Scene selects that
// profile and runs the initializers.
var scene = new Scene(args.ElementAtOrDefault(0) ?? "fr");
var title = new GameObject();
var titleText = title.AddComponent<TextMeshPro>();
scene.Add<TextAutoLanguage>(title).Key = "welcome";
var button = new GameObject();
var buttonText = button.AddComponent<TextMeshProUGUI>();
buttonText.text = "sign_in";
// The localizer takes the text's current value, "sign_in", as its key and translates it from then
// on.
scene.Container.InstantiateLocalizer(button, new (Component, string, string)[] { (buttonText, "TextMeshProUGUI", "text") });
string Line() => $"ui {Thread.CurrentThread.CurrentUICulture}, voice {NbrSoundMgr.Language}: {titleText.text} / {buttonText.text}";

scene.Send("Start", title, button);
scene.Send("Update", title, button);
Console.WriteLine(Line());

// The second argument, "en" if missing, becomes the UI locale; the last line shows the profile's
// culture following it.
scene.SetUI(args.ElementAtOrDefault(1) ?? "en");
scene.Send("Update", title, button);
Console.WriteLine($"{Line()}, profile {scene.Profile.GetCultureName()}");
scene.Dispose();
