/// <summary>
/// Time formatting for countdowns.
/// </summary>
public static class TimeUtils {
    /// <summary>
    /// "m:ss" under an hour, "h:mm:ss" from an hour: 65 gives "1:05", 3600 gives "1:00:00".
    /// </summary>
    public static string ConvertToHMS(int seconds) {
        int h = seconds / 3600, m = seconds / 60 % 60, s = seconds % 60;
        return h > 0 ? string.Format("{0}:{1:00}:{2:00}", h, m, s) : string.Format("{0}:{1:00}", m, s);
    }
}
