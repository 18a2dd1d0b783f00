/*
 * Boots the application's services when no global service locator exists yet and keeps this object
 * alive across scene loads. Awake builds the platform configuration, Start creates the configured
 * locator type with it and runs the initialization coroutine. That coroutine loads the asset
 * service, then localization and the XML files that need it, then the remaining XML data; it then
 * hands game rules to three services and marks initialization complete. Each XML file is fetched
 * as text, optionally checked against a signature, optionally localized, and loaded into its
 * service. After completion, Update polls the network service every frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using BugReporting;
using Client;
using Localization;
using Platform;
using RSG;
using Services;
using TypeReferences;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class ApplicationController : UIController {

    private const string FILEPATH_TO_XMLDATA_ASSETS = "XMLData/";

    /// <summary>
    /// Picked in the Inspector and limited to IServiceLocator implementations; Start creates it by
    /// reflection with Profile and the platform config, so the type needs a constructor taking
    /// those two arguments.
    /// </summary>
    [TypeReferences.ClassExtends(typeof(IServiceLocator))]
    public ClassTypeReference ServiceLocator;

    public TextAsset versionInfoFile;
    public SharedInfoProfile Profile;
    public GameObject DebugPanelPrefab;

    private GameObject DebugPanel;
    private PlatformConfig platformConfig_;

    private void Awake() {
        // Only the first controller configures anything; a later duplicate removes this component
        // because the locator already exists.
        if (GlobalServiceLocator.Instance == null) {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            DontDestroyOnLoad(gameObject);
            platformConfig_ = new PlatformConfig();
            platformConfig_.AssetCacheDirectory = Path.Combine(Application.persistentDataPath, "res/");
            platformConfig_.LocalAssetDirectory = Path.Combine(Application.streamingAssetsPath, "res/");
            platformConfig_.Store = new GooglePlayStore(this, Profile.GooglePlayStoreRedeemURL, Profile.Environment);
            platformConfig_.LocalAssetsOnly = false;
            platformConfig_.Platform = Client.Platform.ANDROID;
            platformConfig_.NativeTextureExtension = ".ktx";
            platformConfig_.AudioType = AudioType.MPEG;
        }
        else {
            Destroy(this);
        }
    }

    private void Start() {
        // platformConfig_ is set in Awake only under this same condition, and Unity runs Awake
        // before Start, so the config is ready here.
        if (GlobalServiceLocator.Instance == null) {
            var locator = Activator.CreateInstance(ServiceLocator, Profile, platformConfig_) as IServiceLocator;
            GlobalServiceLocator.Init(locator);
            StartCoroutine(InitializeServices());
        }

        Screen.fullScreen = true;
        setSoftInputModeOverlay();
    }

    private IEnumerator InitializeServices() {
        // The version text asset is parsed as JSON before any service loads; the burger menu's
        // version label reads it later.
        GlobalServiceLocator.ApplicationService.VersionInfo = JsonUtility.FromJson<VersionInfo>(versionInfoFile.text);

        GlobalServiceLocator.ApplicationService.AutoBugReportEnabled = Profile.AutoBugReportingEnabled;

        // Initialize extra services that do not depend on localization
        yield return GlobalServiceLocator.AssetService.Initialize();

        // Initialize localization
        yield return InitializeLocalizationDependentServices(GlobalServiceLocator.UserService.Settings.UILanguage);
        // Load extra services that do not depend on localization
        yield return new WaitForPromise(InitializeService(FILEPATH_TO_XMLDATA_ASSETS + "Promotions/Promotions.xml", GlobalServiceLocator.PromotionsService, false));
        yield return new WaitForPromise(InitializeService(FILEPATH_TO_XMLDATA_ASSETS + "Characters.xml", GlobalServiceLocator.CharacterService, false));
        yield return new WaitForPromise(InitializeService(FILEPATH_TO_XMLDATA_ASSETS + "Backgrounds.xml", GlobalServiceLocator.BackgroundService, false));
        yield return new WaitForPromise(InitializeService(FILEPATH_TO_XMLDATA_ASSETS + "Houses.xml", GlobalServiceLocator.HouseService, false));
        yield return new WaitForPromise(InitializeService(FILEPATH_TO_XMLDATA_ASSETS + "Pets.xml", GlobalServiceLocator.PetService, false));
        Debug.Log("Initialization Completed");
        // Game rules are read only after GameRules.xml was loaded in the localized stage; the same
        // rules object goes to the lobby, game and user services.
        GlobalServiceLocator.LobbyService.SetGameRules(GlobalServiceLocator.GameRulesService.GetGameRules());
        GlobalServiceLocator.GameService.SetGameRules(GlobalServiceLocator.GameRulesService.GetGameRules());
        GlobalServiceLocator.UserService.SetGameRules(GlobalServiceLocator.GameRulesService.GetGameRules());

        // Listen for changes on language settings
        GlobalServiceLocator.UserService.OnUILanguageSettingChanged += HandleLanguageSettingChanged;
        GlobalServiceLocator.UserService.OnUserInformationChanged += HandleOnUserInformationChanged;
        // Update starts polling the network only once this flag is set, so it is set after every
        // load and subscription.
        GlobalServiceLocator.ApplicationService.SetServiceInitializationComplete(true);
    }

    /// <summary>
    /// Runs at startup and again on each UI language change, reloading localization and then the
    /// seven localized data files in order for that language.
    /// </summary>
    private IEnumerator InitializeLocalizationDependentServices(int languageId) {
        yield return new WaitForPromise(InitializeLocalizationService(languageId));

        // Load extra services that require localization
        yield return new WaitForPromise(InitializeService(FILEPATH_TO_XMLDATA_ASSETS + "Customization.xml", GlobalServiceLocator.CustomizationService, true));
        yield return new WaitForPromise(InitializeService(FILEPATH_TO_XMLDATA_ASSETS + "Shop.xml", GlobalServiceLocator.ShopService, true));
        yield return new WaitForPromise(InitializeService(FILEPATH_TO_XMLDATA_ASSETS + "GameRules.xml", GlobalServiceLocator.GameRulesService, true, true));
        yield return new WaitForPromise(InitializeService(FILEPATH_TO_XMLDATA_ASSETS + "Achievements.xml", GlobalServiceLocator.AchievementService, true));
        yield return new WaitForPromise(InitializeService(FILEPATH_TO_XMLDATA_ASSETS + "Cauldron.xml", GlobalServiceLocator.CauldronService, true));
        yield return new WaitForPromise(InitializeService(FILEPATH_TO_XMLDATA_ASSETS + "HomeLiveTiles.xml", GlobalServiceLocator.LiveTilesService, true));
        yield return new WaitForPromise(InitializeService(FILEPATH_TO_XMLDATA_ASSETS + "Taunts.xml", GlobalServiceLocator.TauntService, true));
    }

    public IPromise InitializeLocalizationService(int languageId) {
        // The string-table file name is asked for only after the language list is loaded and the
        // language id is set, so the two loads must run in this order.
        return GetBytes(FILEPATH_TO_XMLDATA_ASSETS + "GameLanguage.xml").Then(data => {
            GlobalServiceLocator.LocalizationService.LoadGameLanguages(data);
            GlobalServiceLocator.LocalizationService.SetUILanguageId(languageId);
            return GetBytes(GlobalServiceLocator.LocalizationService.GetStringTableFilename());
        }).Then(result => {
            // An empty byte array counts as a failed download; the exception reaches the Catch
            // below, which only logs, so the returned promise still resolves and loading carries
            // on.
            if (result.Length > 0) {
                GlobalServiceLocator.LocalizationService.Load(result);
            } else {
                throw new Exception("StringTable file is empty (Failed to download?)");
            }
            return Promise.Resolved();
        }).Catch(err => {
            Debug.LogWarningFormat("Failed to Initialize Localization Service : {0}", err.Message);
        });
    }

    /// <summary>
    /// Fetches, parses, optionally verifies, optionally localizes, then loads the document into the
    /// service; secure matters only when the profile enables secure XML. Failures are logged by
    /// Catch, so the returned promise resolves and startup moves to the next file.
    /// </summary>
    public IPromise InitializeService(string filename, ILoaded<XmlDocument> service, bool localize, bool secure = false) {
        var promise = GetText(filename).Then(data => {
            var doc = new XmlDocument();
            doc.LoadXml(data);

            if (Profile.SecureXMLEnabled && secure) {
                // Group 1 is the first element tag not starting with '?', so the XML declaration
                // is skipped; group 2 is everything up to the last closing tag. E.g. for <Rules
                // hash="h">body</Rules> group 2 is body, the text checked against the hash
                // attribute.
                var regex = new Regex("<([^?\\s>]+).*?>(.+)</.+>", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline);
                var matches = regex.Matches(data);
                var hash = doc.DocumentElement?.Attributes?["hash"]?.InnerText;

                var valid = false;
                // No match or no hash attribute leaves valid false, so the file is rejected.
                if (matches.Count > 0 && hash != null) {
                    var xmlData = matches[0].Groups[2].Value;
                    valid = Crypto.PublicKeyVerify(asset_key, xmlData, hash);
                }

                if (valid) {
                    Debug.LogFormat("[ApplicationController] Validated: <b>{0}</b>", filename);
                }
                else {
                    Debug.LogErrorFormat("[ApplicationController] Invalid hash! <b>{0}</b>", filename);
                    // Rejecting skips localization and service.Load, so the service takes no data
                    // from this file; the Catch below logs it.
                    return Promise.Rejected(new Exception());
                }

            }

            if (localize) {
                GlobalServiceLocator.LocalizationService.LocalizeXML(doc);
            }

            service.Load(doc);

            Debug.LogFormat("[ApplicationController] Service Initialized: <b>{0}</b>", filename);
            return Promise.Resolved();
        }).Catch(ex => {
            Debug.LogException(ex);
        });

        return promise;
    }


    private void HandleLanguageSettingChanged(int languageId) {
        // Reruns only the localized stage with the new language; the other data files and the
        // game-rule handoff are not repeated.
        StartCoroutine(InitializeLocalizationDependentServices(languageId));
    }

    private void HandleOnUserInformationChanged(UserInformation info) {
        GlobalServiceLocator.ShopService.SetUsername(info.Username);
    }

    private void Update() {
        if (GlobalServiceLocator.Instance != null && GlobalServiceLocator.ApplicationService.IsServiceInitializationComplete) {
            GlobalServiceLocator.NetworkService.Poll();
        }
    }

    private void OnApplicationPause(bool pause) {

        if (GlobalServiceLocator.Instance != null) {
            if (pause == false) {
                GlobalServiceLocator.ApplicationService.PingServer();
            }
        }

    }

    /// <summary>
    /// Posts the action to the UI thread of the Unity player's current Android activity; the Java
    /// wrappers are disposed once the call is queued.
    /// </summary>
    private static void runOnAndroidUiThread(Action target) {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
            currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(target));
        }
    }

    private static void setSoftInputModeOverlay() {
        runOnAndroidUiThread(setSoftInputModeOverlayInThread);
    }

    /// <summary>
    /// Runs on the UI thread through runOnAndroidUiThread and passes this flag value to the
    /// window's setSoftInputMode.
    /// </summary>
    private static void setSoftInputModeOverlayInThread() {
        var SOFT_INPUT_ADJUST_RESIZE = 0x00000010;
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
        using (var window = currentActivity.Call<AndroidJavaObject>("getWindow")) {
            window.Call("setSoftInputMode", SOFT_INPUT_ADJUST_RESIZE);
        }
    }

    /// <summary>
    /// Key string handed to Crypto.PublicKeyVerify for files loaded with secure set.
    /// </summary>
    private static string asset_key = "MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEApq2XPSUu9fYMUOioY4IBsWA1OWD0AW4hEocDcHdHrCllYygO6Ynpsl2mttKciJUm67B4Z0F2GEk6bzbcjembXlfq5gGj4BI2ydo+LB4jJyHoYlMzAD6eJd2ICOZxrxhsYWW8DHeC1JawKQaVFdRTP+/ra2tUo/qkgXLbbCM0NltzAxpYmb9Oql9yQ5kB6dGrOiP30hCEMWsxNszCGEI5V86wNgruMu8naSj3RhH5nKk7wq0D55SiG2xiv3EXR2EOwSoMXzlKCy/88hIwZhPnAegP7MdwDh51d/WiqqACVWyKNvzupf2UZxNmkfAteiQgXwRiem+xz4/VaQG4zmpfXwIDAQAB";

}
