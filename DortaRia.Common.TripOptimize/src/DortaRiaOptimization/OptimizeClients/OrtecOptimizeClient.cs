namespace DortaRia.Common.TripOptimize.DortaRiaOptimization.OptimizeClients
{
    public partial class OrtecOptimizeClient : IOptimizeClient
    {
    }
}
