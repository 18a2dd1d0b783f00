using UnityEngine;

namespace BMG
{
    public class ServiceLogger : IServiceLogger
    {
        private readonly string name_;

        // Off until a service turns it on, as TauntService does.
        public bool IsEnabled { get; set; }

        public ServiceLogger(string name)
        {
            name_ = name;
        }

        public void LogFormat(string format, params object[] args)
        {
            if (IsEnabled)
            {
                Debug.LogFormat("[" + name_ + "] " + format, args);
            }
        }
    }
}
