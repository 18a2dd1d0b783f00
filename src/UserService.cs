/*
 * Keeps the signed-in user's state. The constructor registers reply handlers with the network
 * service, and Login sends the request. An accepted reply fills UserInfo, Selections and
 * Inventory, then raises the info-changed and login-completed events; a refusal only logs its
 * reason. SetUILanguage stores the chosen language and notifies listeners.
 */
using System;
using BMG;

public class UserService
{
    private TOSNetworkService network_;
    private SharedInfoProfile profile_;
    private IServiceLogger logger_;
    private PlatformConfig config_;
    public GameRules GameRules { get; private set; }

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
        logger_.IsEnabled = true;
        // These registrations replace any handler already held for these names, so only the most
        // recently built UserService receives them; replies arrive during TOSNetworkService.Poll.
        network_.RegisterHandler<LoginReply>("LoginAccepted", HandleLoginAccepted);
        network_.RegisterHandler<LoginReply>("LoginRefused", reply => logger_.LogFormat("Login refused: {0}", reply.Reason));
        network_.RegisterHandler<CurrencyUpdate>("CurrencyUpdated", HandleCurrencyUpdated);
    }

    public void SetGameRules(GameRules rules)
    {
        GameRules = rules;
    }

    public void Login(string username, string password, Client.LoginType loginType, int a, int b)
    {
        // Without a connection, Send drops and logs the request, and no reply handler runs.
        network_.Send("Login", new LoginRequest { UserName = username, Password = password, LoginType = loginType, A = a, B = b });
    }

    private void HandleLoginAccepted(LoginReply reply)
    {
        UserInfo.Username = reply.UserName;
        // Totals are overwritten, not added to.
        UserInfo.CurrencyTotal[CurrencyType.TownPoints] = reply.TownPoints;
        UserInfo.CurrencyTotal[CurrencyType.MeritPoints] = reply.MeritPoints;
        Selections.lobbyIcon = reply.LobbyIcon;
        // Items are added to the existing Inventory, which is not cleared first.
        foreach (var item in reply.AccountItems) {
            Inventory.AddItem(UserItemType.AccountItem, item);
        }
        // Listeners of OnUserInformationChanged run before those of OnLoginCompleted.
        OnUserInformationChanged?.Invoke(UserInfo);
        OnLoginCompleted?.Invoke();
    }

    private void HandleCurrencyUpdated(CurrencyUpdate update)
    {
        // For TownPoints with Amount 120, the total becomes 120 and listeners receive (TownPoints,
        // 120).
        UserInfo.CurrencyTotal[update.Currency] = update.Amount;
        OnCurrencyUpdated?.Invoke(update.Currency, update.Amount);
    }

    /// <summary>Stores the UI language; ApplicationController reloads the localized services.</summary>
    public void SetUILanguage(int languageId)
    {
        Settings.UILanguage = languageId;
        // The settings are saved before the events fire, so PlayerPrefs already holds the new id
        // when listeners run.
        Settings.Save();
        OnUILanguageSettingChanged?.Invoke(languageId);
        OnUserSettingsChanged?.Invoke();
    }
}

public class LoginRequest
{
    public string UserName;
    public string Password;
    public Client.LoginType LoginType;
    public int A;
    public int B;
}

/// <summary>
/// One shape serves both LoginAccepted and LoginRefused replies, and JsonUtility builds it from
/// their JSON.
/// </summary>
public class LoginReply
{
    public string UserName;
    public string Reason;
    public int TownPoints;
    public int MeritPoints;
    public int LobbyIcon;
    public int[] AccountItems = new int[0];
}

public class CurrencyUpdate
{
    public CurrencyType Currency;
    public int Amount;
}
