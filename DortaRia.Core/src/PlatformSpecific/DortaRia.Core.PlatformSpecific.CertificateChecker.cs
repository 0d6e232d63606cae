/*
 * Declares a single-method contract to check whether an HTTPS certificate is required and
 * accessible.
 */
namespace DortaRia.Core.PlatformSpecific
{
    public interface ICertificateChecker
    {
        void CheckIfHttpsCertificateIsRequiredAndAccessible();
    }
}
