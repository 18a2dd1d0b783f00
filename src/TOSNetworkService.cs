using BMG;

public class TOSNetworkService
{
    private SharedInfoProfile profile_;
    private IServiceLogger logger_;

    public TOSNetworkService(SharedInfoProfile profile, IServiceLogger logger)
    {
        profile_ = profile;
        logger_ = logger;
    }

    public void Poll()
    {
    }
}
