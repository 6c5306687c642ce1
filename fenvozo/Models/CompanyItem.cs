/*
 * Two plain data holders: a company record whose configurationSettings array holds
 * ConfigurationSetting entries, each carrying ids, a label, a value and a sequence. Nothing here
 * links or validates them, so callers do any ordering by sequence or lookup by name themselves.
 */
namespace fenvozo
{
    public class CompanyItem
    {
        public string xApiCoId { get; set; }
        public string companyName { get; set; }
        public string legalName { get; set; }
        public string displayName { get; set; }
        /// <summary>
        /// Several members are typed object, so they can hold any value or null, and callers must
        /// check or cast them at runtime.
        /// </summary>
        public object contacts { get; set; }
        public string email { get; set; }
        public object companyNotes { get; set; }
        public string phoneNumber { get; set; }
        /// <summary>
        /// The nullable bools and int let null stand apart from false or zero.
        /// </summary>
        public bool? showOnlyPurchasedProducts { get; set; }
        public object purchasedProducts { get; set; }
        public object addresses { get; set; }
        public object filterProducts { get; set; }
        public bool? autoExpireUser { get; set; }
        public int? status { get; set; }
        public ConfigurationSetting[] configurationSettings { get; set; }
        public object notificationWindowStart { get; set; }
        public object notificatonWindowEnd { get; set; }
        public bool? promptForShowIncorrectSummaryResult { get; set; }
        public string url { get; set; }
        public bool? announcements { get; set; }
    }

    public class ConfigurationSetting
    {
        public string companySettingId { get; set; }
        public string label { get; set; }
        public string value { get; set; }
        /// <summary>
        /// sequence is nullable, and nothing in this class orders settings by it.
        /// </summary>
        public int? sequence { get; set; }
        public string settingId { get; set; }
        public string name { get; set; }
        public string templateType { get; set; }
    }


}
