/*
 * Stores the profile and logger it is given and has no other members.
 */
using BMG;

public class FacebookService
{
    private SharedInfoProfile profile_;
    private IServiceLogger logger_;

    public FacebookService(SharedInfoProfile profile, IServiceLogger logger)
    {
        profile_ = profile;
        logger_ = logger;
    }
}
