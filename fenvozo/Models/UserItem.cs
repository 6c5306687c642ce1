/*
 * Holds user details as settable properties: a role number, names, credentials, contact fields and
 * an error message string.
 */
using System.Net.Http;

namespace fenvozo
{
    public class UserItem
    {

        public int UserRole { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// HelperSimple.ActiveUser compares this value against server results after lowercasing and
        /// trimming both sides.
        /// </summary>
        public string UserName { get; set; }

        public string Password { get; set; }

        public string DisplayName { get; set; }

        public string EmailValue { get; set; }

        public string Phone { get; set; }

        public string ErrorMessage { get; set; }

    }
}
