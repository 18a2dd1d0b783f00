/*
 * Builds every service eagerly in one constructor and wires the dependencies by hand. The network
 * service is created first because the game, user, shop, application, lobby, chat, promotion,
 * friend and cauldron services all receive that same instance. The asset service has to exist
 * before the application service, which takes it. The shared profile and platform config go to the
 * services that take them. Most services that take a logger get their own ServiceLogger, some
 * labelled with Unity rich-text colour tags.
 */
using BMG;
using UnityEngine;

public class StandardServiceLocator : IServiceLocator
{
    public StandardServiceLocator(SharedInfoProfile profile, PlatformConfig config)
    {
        networkService_ = new TOSNetworkService(profile, new ServiceLogger("Network"));
        gameRulesService_ = new GameRulesService();
        gameService_ = new GameService(networkService_, new ServiceLogger("<color=orange>GameService</color>"));
        localizationService_ = new LocalizationService();
        achievementService_ = new AchievementService();
        characterService_ = new CharacterService();
        customizationService_ = new CustomizationService();
        petService_ = new PetService();
        backgroundService_ = new BackgroundService(config);
        houseService_ = new HouseService();
        userService_ = new UserService(networkService_, profile, new ServiceLogger("User"), config);
        shopService_ = new ShopService(networkService_, profile, config, new ServiceLogger("Shop"));
        assetService_ = new AssetService(profile, config, new ServiceLogger("<color=teal>AssetService</color>"));
        applicationService_ = new ApplicationService(profile, assetService_, networkService_);
        lobbyService_ = new LobbyService(networkService_);
        chatService_ = new ChatService(networkService_);
        promotionsService_ = new PromotionService(networkService_);
        friendService_ = new FriendService(networkService_);
        cauldronService_ = new CauldronService(networkService_);
        liveTilesService_ = new LiveTilesService();
        tauntService_ = new TauntService(new ServiceLogger("<color=lightblue>TauntService</color>"));
        facebookService_ = new FacebookService(profile, new ServiceLogger("<color=blue>Facebook</color>"));

        // If we're running on standalone, switch back to the steam services
        if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            // platformService_ is assigned only on Windows and macOS standalone players, so on
            // other platforms this constructor leaves it unassigned.
            platformService_ = new SteamPlatformService();
        }
    }
}
