/*
 * Base event type whose virtual LogCategory defaults to the Ppcc category, which subclasses may
 * override.
 */
using DortaRia.Common.MobileLogging;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events
{
    public class PPCCEvent
    {
        public virtual string LogCategory => DortaRia.Common.MobileLogging.LogCategory.Ppcc;
    }
}
