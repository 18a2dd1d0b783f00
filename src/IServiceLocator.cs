/// <summary>
/// Abstract holder of one reference per service: subclasses assign the protected fields, the
/// read-only public properties hand them out, and GlobalServiceLocator forwards those properties.
/// Nothing here assigns a field, so any field a subclass leaves unset reads as null. Each property
/// reads its field on every call, so a field replaced later is what every later call returns.
/// </summary>
public abstract class IServiceLocator
{
    /// <summary>
    /// The fields are protected so that derived locators can assign them directly.
    /// </summary>
    protected TOSNetworkService networkService_;
    protected GameRulesService gameRulesService_;
    protected GameService gameService_;
    protected LocalizationService localizationService_;
    protected AchievementService achievementService_;
    protected CharacterService characterService_;
    protected CustomizationService customizationService_;
    protected PetService petService_;
    protected BackgroundService backgroundService_;
    protected HouseService houseService_;
    protected UserService userService_;
    protected ShopService shopService_;
    protected AssetService assetService_;
    protected ApplicationService applicationService_;
    protected LobbyService lobbyService_;
    protected ChatService chatService_;
    protected PromotionService promotionsService_;
    protected IFriendService friendService_;
    protected CauldronService cauldronService_;
    protected LiveTilesService liveTilesService_;
    protected ITauntService tauntService_;
    /// <summary>
    /// facebookService_ and platformService_ have no public property, so only subclasses can reach
    /// them.
    /// </summary>
    protected FacebookService facebookService_;
    protected IPlatformService platformService_;

    /// <summary>
    /// Each property is expression-bodied, so it reads the field live rather than keeping a value
    /// captured at construction.
    /// </summary>
    public TOSNetworkService NetworkService => networkService_;
    public GameRulesService GameRulesService => gameRulesService_;
    public GameService GameService => gameService_;
    public LocalizationService LocalizationService => localizationService_;
    public AchievementService AchievementService => achievementService_;
    public CharacterService CharacterService => characterService_;
    public CustomizationService CustomizationService => customizationService_;
    public PetService PetService => petService_;
    public BackgroundService BackgroundService => backgroundService_;
    public HouseService HouseService => houseService_;
    public UserService UserService => userService_;
    public ShopService ShopService => shopService_;
    public AssetService AssetService => assetService_;
    public ApplicationService ApplicationService => applicationService_;
    public LobbyService LobbyService => lobbyService_;
    public ChatService ChatService => chatService_;
    public PromotionService PromotionsService => promotionsService_;
    public IFriendService FriendService => friendService_;
    public CauldronService CauldronService => cauldronService_;
    public LiveTilesService LiveTilesService => liveTilesService_;
    public ITauntService TauntService => tauntService_;
}
