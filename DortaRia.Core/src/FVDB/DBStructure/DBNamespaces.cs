// Namespaces the data layer's files import; they hold no types of their own here.
namespace DortaRia.Common.DB.System
{
}

namespace DortaRia.Common.DB.Core
{
}

namespace DortaRia.Core.FVDB.DTO
{
}

namespace DortaRia.Core.DB.DTO
{
}

namespace DortaRia.Core.Extension
{
}

namespace DortaRia.Core.FVDB.Config
{
}

namespace DortaRia.Core.IOC
{
}

namespace DortaRia.Core.FVServiceContracts
{
}

namespace DortaRia.Core.Work.Concrete
{
}

namespace DortaRia.Core.FVDB.Message.Channel
{
}

namespace DortaRia.Core.FVDB.Trip
{
}

namespace DortaRia.Core.FVDB.TripOptimize
{
}

namespace FV.Mobile.Core.UI.MVVM
{
}

namespace DortaRia.Core.Logic.MessageQhyper
{
    /// <summary>Short message updates from the server; imported by the customer data access.</summary>
    public static class MessageUpdateHandler
    {
    }
}
