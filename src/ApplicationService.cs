/*
 * Holds application-wide state: version info, the auto bug-report switch, the current scene
 * (Scene.Invalid until it is set) and an initialization flag that changes only through
 * SetServiceInitializationComplete. PingServer sends a Ping message with an empty body.
 */
using Services;

public class ApplicationService
{
    private SharedInfoProfile profile_;
    private AssetService assetService_;
    private TOSNetworkService network_;

    public VersionInfo VersionInfo { get; set; }
    public bool AutoBugReportEnabled { get; set; }
    public bool IsServiceInitializationComplete { get; private set; }
    public Scene CurrentScene { get; set; } = Scene.Invalid;

    public ApplicationService(SharedInfoProfile profile, AssetService assetService, TOSNetworkService network)
    {
        profile_ = profile;
        assetService_ = assetService;
        network_ = network;
    }

    public void SetServiceInitializationComplete(bool complete)
    {
        IsServiceInitializationComplete = complete;
    }

    public void PingServer()
    {
        network_.Send("Ping", new object());
    }
}
