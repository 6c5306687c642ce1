/*
 * Keeps the app's values as strings in Application.Current.Properties under fixed keys. Getters
 * return null for a missing key or a null value; setting null removes the key, and passing save as
 * true starts SavePropertiesAsync without waiting for it. The announcement setters also update
 * App._announcement, so the flag and its store agree.
 */
using Xamarin.Forms;

namespace fenvozo.Services
{
    /// <summary>
    /// The app's values kept between runs, in the application's properties. A call that passes
    /// true saves them now. The announcement flag is App._announcement's store.
    /// </summary>
    public class FENVOZOStorage
    {
        public string GetCompanyCode() { return get("CompanyCode"); }
        public string GetCompanyUrl() { return get("CompanyUrl"); }
        public string GetCompanyName() { return get("CompanyName"); }
        public string GetUserName() { return get("UserName"); }
        public string GetAuthenticationToken() { return get("AuthenticationToken"); }
        public string GetAnnouncement() { return get("Announcement"); }

        public void SetCompanyCode(string value, bool save = false) { set("CompanyCode", value, save); }
        public void SetCompanyUrl(string value, bool save = false) { set("CompanyUrl", value, save); }
        public void SetCompanyName(string value, bool save = false) { set("CompanyName", value, save); }
        public void SetUserName(string value, bool save = false) { set("UserName", value, save); }
        public void SetAuthenticationToken(string value, bool save = false) { set("AuthenticationToken", value, save); }
        /// <summary>
        /// Text that is not true or false sets the flag false.
        /// </summary>
        public void SetAnnouncement(string value, bool save = false) { set("Announcement", value, save); bool.TryParse(value, out App._announcement); }

        public void RemoveCompanyName(bool save = false) { set("CompanyName", null, save); }
        public void RemoveUserName(bool save = false) { set("UserName", null, save); }
        public void RemoveAuthenticationToken(bool save = false) { set("AuthenticationToken", null, save); }
        /// <summary>
        /// Clears the flag too, matching what a missing value gives at start.
        /// </summary>
        public void RemoveAnnouncement(bool save = false) { set("Announcement", null, save); App._announcement = false; }
        public void RemoveCompanyLogoUrl(bool save = false) { set("CompanyLogoUrl", null, save); }

        private string get(string key)
        {
            object value;
            // A stored value that is not a string comes back through ToString.
            return Application.Current.Properties.TryGetValue(key, out value) && value != null ? value.ToString() : null;
        }

        private void set(string key, string value, bool save)
        {
            // Removing the key instead of storing null keeps get returning null for cleared
            // values.
            if (value == null)
                Application.Current.Properties.Remove(key);
            else
                Application.Current.Properties[key] = value;

            if (save)
                Application.Current.SavePropertiesAsync();
        }
    }
}
