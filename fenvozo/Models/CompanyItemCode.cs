/*
 * Holds three strings, a host, a registration code and a guid, with no logic.
 */
namespace fenvozo
{
    public class CompanyItemCode
    {
        public string host { get; set; }
        public string registrationCode { get; set; }
        public string guid { get; set; }
    }
}
