// Stand-in for the Google Play store: no billing service here, so every purchase is refused (unpaid).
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

        public bool Purchase(string productId)
        {
            Debug.LogFormat("[GooglePlayStore] Purchase of {0} refused: no billing service", productId);
            return false;
        }
    }
}
