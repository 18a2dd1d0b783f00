/*
 * The app's scenes; Invalid comes first, so a default Scene value is Invalid.
 */
namespace Services
{
    public enum Scene
    {
        Invalid,
        Loading,
        Login,
        Home,
        Lobby,
        Game
    }
}
