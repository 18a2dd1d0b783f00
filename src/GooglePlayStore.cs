using UnityEngine;

namespace Platform
{
    public class GooglePlayStore : IStore
    {
        public MonoBehaviour Owner;
        public string RedeemURL;
        public string Environment;

        public GooglePlayStore(MonoBehaviour owner, string redeemUrl, string environment)
        {
            Owner = owner;
            RedeemURL = redeemUrl;
            Environment = environment;
        }
    }
}
