/*
 * Plain data holder with six settable string properties describing one certificate entry, with no
 * behavior or validation.
 */
namespace fenvozo
{
    public class CertificateItem
    {
        public string worknoteName { get; set; }
        public string courseName { get; set; }
        public string contentName { get; set; }
        public string completionDate { get; set; }
        public string certificateUrl { get; set; }
        public string contentId { get; set; }
    }
}
