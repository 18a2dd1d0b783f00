using System;
using BMG;

public class UserService
{
    private TOSNetworkService network_;
    private SharedInfoProfile profile_;
    private IServiceLogger logger_;
    private PlatformConfig config_;
    private GameRules gameRules_;

    public UserSelections Selections { get; private set; } = new UserSelections();
    public UserInformation UserInfo { get; private set; } = new UserInformation();
    public UserSettings Settings { get; private set; } = new UserSettings();
    public UserInventory Inventory { get; private set; } = new UserInventory();
    public string RequestedNewAccountName { get; set; }

    public event Action<UserInformation> OnUserInformationChanged;
    public event Action<CurrencyType, int> OnCurrencyUpdated;
    public event Action<int> OnUILanguageSettingChanged;
    public event Action OnUserSettingsChanged;
    public event Action OnLoginCompleted;

    public UserService(TOSNetworkService network, SharedInfoProfile profile, IServiceLogger logger, PlatformConfig config)
    {
        network_ = network;
        profile_ = profile;
        logger_ = logger;
        config_ = config;
    }

    public void SetGameRules(GameRules rules)
    {
        gameRules_ = rules;
    }

    public void Login(string username, string password, Client.LoginType loginType, int a, int b)
    {
    }

    /// <summary>Stores the UI language; ApplicationController reloads the localized services.</summary>
    public void SetUILanguage(int languageId)
    {
        Settings.UILanguage = languageId;
        Settings.Save();
        OnUILanguageSettingChanged?.Invoke(languageId);
        OnUserSettingsChanged?.Invoke();
    }
}
