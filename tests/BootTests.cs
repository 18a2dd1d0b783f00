/*
 * Checks start-up against the shipped data: booted services, the loading scene's wait for them,
 * XML localization, refusal of badly signed rules, a single HTTP fetch of a missing asset into the
 * cache, and a string reload on a language change. Settings that start-up must see, such as the
 * asset URL or the stored language, are set between creating the TestScene and calling Boot.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BootTests
{
    /// <summary>
    /// Counts Load calls, so a test sees whether InitializeService passed a document on to this
    /// loader.
    /// </summary>
    class Loaded : ILoaded<XmlDocument>
    {
        public int Count;
        public void Load(XmlDocument doc) { Count++; }
    }

    [Fact]
    public void StartBootsEveryServiceFromTheShippedData()
    {
        using var scene = new TestScene().Boot();
        Assert.True(GlobalServiceLocator.ApplicationService.IsServiceInitializationComplete);
        Assert.Equal("Yes", GlobalServiceLocator.LocalizationService.GetLocalizedString("GUI_YES"));
        Assert.Equal(new[] { 0, 1, 2 }, GlobalServiceLocator.AchievementService.GetAchievements().Select(a => a.id));
        Assert.Single(GlobalServiceLocator.TauntService.GetTauntData());
        var rules = GlobalServiceLocator.GameRulesService.GetGameRules();
        Assert.NotEmpty(rules.Roles);
        Assert.All(new[] { GlobalServiceLocator.LobbyService.GameRules, GlobalServiceLocator.GameService.GameRules, GlobalServiceLocator.UserService.GameRules }, r => Assert.Same(rules, r));
    }

    [Fact]
    public void LoadingSceneWaitsForTheServices()
    {
        using var scene = new TestScene();
        var loading = new GameObject("Loading").AddComponent<DesignLoadingSceneController>();
        // Preload is private, so it is reached by reflection; calling an iterator method runs none
        // of its body, so nothing waits before the first MoveNext.
        var preload = (IEnumerator)typeof(DesignLoadingSceneController).GetMethod("Preload", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loading, null);
        Assert.True(preload.MoveNext());
        var wait = Assert.IsType<WaitForServiceInitialization>(preload.Current);
        // Before Boot the first yield is a wait still pending; Boot alone flips it, and the
        // routine then ends on the next step.
        Assert.True(wait.keepWaiting);
        scene.Boot();
        Assert.False(wait.keepWaiting);
        Assert.False(preload.MoveNext());
    }

    [Fact]
    public void LocalizeXmlReplacesWholeKeysInTextAndAttributes()
    {
        var l10n = new LocalizationService();
        var changed = 0;
        l10n.OnUILanguageChanged += () => changed++;
        // Loading a table raises OnUILanguageChanged once, as the final count checks.
        l10n.Load(Encoding.UTF8.GetBytes("<StringTable><Entry key=\"K\">Text</Entry></StringTable>"));
        var doc = new XmlDocument();
        doc.LoadXml("<a t=\"K\" u=\"K2\"><b>K</b><c>K and more</c></a>");
        l10n.LocalizeXML(doc);
        // Only a text or attribute equal to a whole key is replaced: K2 and 'K and more' are left
        // as they were.
        Assert.Equal("<a t=\"Text\" u=\"K2\"><b>Text</b><c>K and more</c></a>", doc.OuterXml);
        Assert.Equal("NO_SUCH_KEY", l10n.GetLocalizedString("NO_SUCH_KEY"));
        Assert.Equal(1, changed);
    }

    [Fact]
    public void SecureXmlRefusesRulesWhoseSignatureFails()
    {
        using var scene = new TestScene().Boot();
        using var rsa = RSA.Create(1024);
        var key = Convert.ToBase64String(rsa.ExportSubjectPublicKeyInfo());
        // The signature, SHA-256 with PKCS#1 v1.5 padding, covers exactly the bytes '<Roles />',
        // the text placed inside the GameRules root below.
        var hash = Convert.ToBase64String(rsa.SignData(Encoding.UTF8.GetBytes("<Roles />"), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));

        // A rules file signed with the test's key instead of the game's, served from the asset cache.
        var forged = Path.Combine(Application.persistentDataPath, "res", "XMLData", "Forged.xml");
        Directory.CreateDirectory(Path.GetDirectoryName(forged));
        File.WriteAllText(forged, "<GameRules hash=\"" + hash + "\"><Roles /></GameRules>");
        var app = scene.App.GetComponent<ApplicationController>();
        var rules = new Loaded();
        scene.Profile.SecureXMLEnabled = true;
        // With SecureXMLEnabled and the fourth argument true, neither file reaches Load; the same
        // forged file loads once that argument is left out, so that argument decides the refusal.
        app.InitializeService("XMLData/GameRules.xml", rules, false, true);
        app.InitializeService("XMLData/Forged.xml", rules, false, true);
        Assert.Equal(0, rules.Count);
        app.InitializeService("XMLData/Forged.xml", rules, false);
        Assert.Equal(1, rules.Count);
    }

    [Fact]
    public void MissingAssetIsFetchedFromTheAssetUrlIntoTheCache()
    {
        // Port 0 makes the system pick a free port; the probe is stopped at once so HttpListener
        // can bind that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        using var http = new HttpListener();
        http.Prefixes.Add(url);
        http.Start();
        var fetches = 0;
        // The server task answers /Remote/News.txt with 'fetched' and counts each such fetch;
        // every other path gets 404.
        Task.Run(() => {
            while (http.IsListening) {
                var context = http.GetContext();
                if (context.Request.Url.AbsolutePath == "/Remote/News.txt") {
                    fetches++;
                    context.Response.OutputStream.Write(Encoding.UTF8.GetBytes("fetched"));
                } else {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        });
        using var scene = new TestScene();
        // Set before Boot, so start-up already points the asset service at the local server.
        scene.Profile.AssetURL = url;
        scene.Boot();

        string text = null;
        Exception missing = null;
        GlobalServiceLocator.AssetService.GetText("Remote/News.txt").Then(t => text = t);
        GlobalServiceLocator.AssetService.GetBytes("Remote/Missing.txt").Catch(e => missing = e);
        // No frame runs between the requests and these checks, so both loads have settled by the
        // time the calls return.
        Assert.Equal("fetched", text);
        Assert.NotNull(missing);
        Assert.Equal("fetched", File.ReadAllText(Path.Combine(Application.persistentDataPath, "res", "Remote", "News.txt")));
        GlobalServiceLocator.AssetService.GetText("Remote/News.txt").Then(t => text = t + " again");
        Assert.Equal("fetched again", text);
        // The second request is served from the cached file: the server saw one fetch.
        Assert.Equal(1, fetches);
    }

    [Fact]
    public void ChoosingALanguageReloadsTheStringTable()
    {
        using var scene = new TestScene();
        // Language 1 is stored before Boot, so the game starts in the second language, where
        // GUI_YES reads 'Ja'.
        PlayerPrefs.SetInt("Settings.UILanguage", 1);
        scene.Boot();
        // A label destroyed before the change neither hears it nor keeps later labels from it.
        var gone = new GameObject("Gone").AddComponent<TextMeshProUGUI>();
        gone.gameObject.AddComponent<LocalizedTextController>().LocalizationKey = "GUI_YES";
        var label = new GameObject("Label").AddComponent<TextMeshProUGUI>();
        label.gameObject.AddComponent<LocalizedTextController>().LocalizationKey = "GUI_YES";
        var settings = new GameObject("Settings").AddComponent<SettingsController>();
        settings.LanguageDropdown = settings.gameObject.AddComponent<Dropdown>();
        settings.InitializeDropdowns();
        scene.Until(() => label.text == "Ja" && gone.text == "Ja");
        UnityEngine.Object.Destroy(gone.gameObject);
        Assert.Equal(new[] { "English", "Deutsch" }, settings.LanguageDropdown.options.Select(o => o.text));
        Assert.Equal(1, settings.LanguageDropdown.value);

        // Choosing option 0 fires the dropdown's onValueChanged; the labels then turn back to
        // English and 0 is stored under Settings.UILanguage.
        settings.LanguageDropdown.value = 0;
        scene.Until(() => label.text == "Yes");
        Assert.Equal(0, PlayerPrefs.GetInt("Settings.UILanguage", -1));
        Assert.Equal("No", GlobalServiceLocator.LocalizationService.GetLocalizedString("GUI_NO"));
    }
}
