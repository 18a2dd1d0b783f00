namespace Achievements
{
    /// <summary>
    /// Its title and description are the string-table keys GUI_ACHIEVEMENT_TITLE{id} and GUI_ACHIEVEMENT_DESC{id}.
    /// </summary>
    public class Achievement
    {
        public int id;
    }
}
