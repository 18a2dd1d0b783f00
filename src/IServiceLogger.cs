/*
 * Logging contract made of a settable IsEnabled flag and a formatted log call.
 */
namespace BMG
{
    public interface IServiceLogger
    {
        bool IsEnabled { get; set; }
        void LogFormat(string format, params object[] args);
    }
}
