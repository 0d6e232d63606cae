// Namespaces the column enums import; they hold no types.
namespace DortaRia.Common.DB.System
{
}
