/*
 * A lobby icon's numeric id, paired with its tile file name.
 */
namespace Services
{
    public class LobbyIcon
    {
        public int Id;
        public string TileFile;
    }
}
