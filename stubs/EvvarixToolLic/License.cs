// Stand-in of the licence library: it always refuses. There is no key, no switch and no setting
// that makes it accept.
namespace EvvarixToolLic
{
    public class License
    {
        public License(string product, string keyFilePath, string user) { }
        public bool IsLicensed => false;
        public DateTime LicenseDate => DateTime.MinValue;
        public List<string> ExceptionMessages { get; } = new List<string>();
    }
}
