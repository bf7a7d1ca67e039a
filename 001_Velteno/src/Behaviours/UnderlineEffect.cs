/*
 * Declares two routing effects that resolve to platform effects registered under the
 * "UnderlineName" group: one for underlining and one for safe-area padding.
 */
using Xamarin.Forms;

namespace Velteno.Behaviours
{
    public class UnderlineEffect : RoutingEffect
    {
        public const string EffectNamespace = "UnderlineName";

        public UnderlineEffect() : base("UnderlineName.UnderlineEffect")
        {
        }
    }

    public class SafeAreaPaddingEffect : RoutingEffect
    {
        public SafeAreaPaddingEffect() : base($"UnderlineName.SafeAreaPaddingEffect")
        {
        }
    }
}
