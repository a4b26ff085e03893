// Stand-in for Unity Standard Assets' BlurOptimized camera effect: a renderer effect, so only a
// plain MonoBehaviour whose `enabled` the scripts switch.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    /// <summary>
    /// Draws no blur, unlike the Standard Assets effect.
    /// </summary>
    public class BlurOptimized : MonoBehaviour
    {
    }
}
