// Stand-in for the Google Play store: no billing service here, so every purchase is refused (unpaid).
using UnityEngine;

namespace Platform
{
    public class GooglePlayStore : IStore
    {
        public GooglePlayStore(MonoBehaviour owner, string redeemUrl, string environment)
        {
        }
    }
}
