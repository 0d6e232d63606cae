/*
 * A List of SvzSetting that also serves as a single IPpccCmd.
 */
using System.Collections.Generic;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class SvzSettingsList : List<SvzSetting>, IPpccCmd
    {
    }
}
