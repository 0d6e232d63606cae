/*
 * Layout wrapper named "hex": text that parses as an integer becomes at least four uppercase hex
 * digits (255 gives 00FF); other text is unchanged.
 */
using NLog.Config;
using NLog.LayoutRenderers;
using NLog.LayoutRenderers.Wrappers;

namespace DortaRia.Common.StructuredLogging
{
    [LayoutRenderer("hex"), ThreadAgnostic]
    sealed class HexLayoutRenderer : WrapperLayoutRendererBase
    {
        protected override string Transform(string text)
        {
            int input;
            if (!int.TryParse(text, out input))
            {
                return text;
            }

            return input.ToString("X4");
        }
    }
}
