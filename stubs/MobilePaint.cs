// Stand-in for the painting canvas (MobilePaint): it paints nothing and keeps the chosen colour.
using UnityEngine;

namespace ixbeZa
{
    public class MobilePaint : MonoBehaviour
    {
        public Color32 paintColor;
    }
}
