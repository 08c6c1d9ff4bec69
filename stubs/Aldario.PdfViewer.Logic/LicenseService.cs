// Stand-in for the maker's licensing, which cannot be had: it always reports the program as not
// licensed. No key is made here, and nothing passes it.
namespace Aldario.PdfViewer.Logic.Services
{
    public enum LicenseStatus
    {
        NotLicensed
    }

    public class LicenseService
    {
        public LicenseStatus GetStatus()
        {
            return LicenseStatus.NotLicensed;
        }
    }
}
