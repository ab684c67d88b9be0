/*
 * Plain data holder for one license: who it is issued to, contact details, its type, host identity
 * and a count, with no behavior.
 */
namespace Galmevan.BeeKit.Windows.Forms
{
    public class License
    {
        public string LicenseName;
        public string ActivationCode;
        public string EndUserName;
        public string CompanyName;
        public string Title;
        public string Address;
        public string Country;
        public string Telephone;
        public string Email;
        public LicenseType Type;
        public string HostId;
        public string HostName;
        public int LicenseCount;
    }
}
