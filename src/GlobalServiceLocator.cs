/// <summary>
/// Static access point to the services of one IServiceLocator. Init stores the locator, and each
/// static property forwards to the same-named property of that instance on every read, so a service
/// the locator replaces is seen at once. Reading any service before Init throws
/// NullReferenceException, because Instance is still null.
/// </summary>
public static class GlobalServiceLocator
{
    public static IServiceLocator Instance { get; private set; }

    /// <summary>
    /// This is the only way to set Instance; a second call replaces the locator for every later
    /// lookup, and passing null makes IsReady false.
    /// </summary>
    public static void Init(IServiceLocator locator)
    {
        Instance = locator;
    }

    /// <summary>
    /// Instance is checked first, so the ApplicationService lookup is never made on a null locator;
    /// WaitForServiceInitialization polls this value.
    /// </summary>
    public static bool IsReady => Instance != null && ApplicationService.IsServiceInitializationComplete;

    public static TOSNetworkService NetworkService => Instance.NetworkService;
    public static GameRulesService GameRulesService => Instance.GameRulesService;
    public static GameService GameService => Instance.GameService;
    public static LocalizationService LocalizationService => Instance.LocalizationService;
    public static AchievementService AchievementService => Instance.AchievementService;
    public static CharacterService CharacterService => Instance.CharacterService;
    public static CustomizationService CustomizationService => Instance.CustomizationService;
    public static PetService PetService => Instance.PetService;
    public static BackgroundService BackgroundService => Instance.BackgroundService;
    public static HouseService HouseService => Instance.HouseService;
    public static UserService UserService => Instance.UserService;
    public static ShopService ShopService => Instance.ShopService;
    public static AssetService AssetService => Instance.AssetService;
    public static ApplicationService ApplicationService => Instance.ApplicationService;
    public static LobbyService LobbyService => Instance.LobbyService;
    public static ChatService ChatService => Instance.ChatService;
    public static PromotionService PromotionsService => Instance.PromotionsService;
    public static IFriendService FriendService => Instance.FriendService;
    public static CauldronService CauldronService => Instance.CauldronService;
    public static LiveTilesService LiveTilesService => Instance.LiveTilesService;
    public static ITauntService TauntService => Instance.TauntService;
}
