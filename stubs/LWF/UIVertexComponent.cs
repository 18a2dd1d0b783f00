// Stands in for the LWF renderer: the UI vertex renderer component (nothing is drawn).
using UnityEngine;

namespace LWF.UIVertexRenderer
{
    public class UIVertexComponent : Behaviour
    {
        public bool raycastTarget = true;
    }
}
