/// <summary>
/// Server host and port, asset address and flags; TOSNetworkService connects to ServerHost and
/// ServerPort.
/// </summary>
public class SharedInfoProfile
{
    public string ServerHost;
    public int ServerPort;
    public string AssetURL;
    public bool SecureXMLEnabled;
    public bool AutoBugReportingEnabled;
    public string GooglePlayStoreRedeemURL;
    public string Environment;
}
