/*
 * Three platform names, numbered 0 to 2 in declaration order.
 */
namespace Client
{
    public enum Platform
    {
        ANDROID,
        IOS,
        STEAM
    }
}
