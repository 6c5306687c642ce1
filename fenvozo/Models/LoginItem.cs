/*
 * Holds an authentication token, user and company strings, a roles array, and object-typed or
 * nullable fields that may stay null.
 */
namespace fenvozo
{
    public class LoginItem
    {
        public string authenticationToken { get; set; }
        public string userDisplayName { get; set; }
        /// <summary>
        /// roles may be null as well as empty.
        /// </summary>
        public string[] roles { get; set; }
        public string companyName { get; set; }
        public string companyId { get; set; }
        public object userImageUrl { get; set; }
        public string userGlyph { get; set; }
        public object loginAction { get; set; }
        public object companyNames { get; set; }
        public bool? techProduction { get; set; }
    }
}
