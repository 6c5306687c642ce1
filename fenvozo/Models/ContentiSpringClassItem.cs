/*
 * Holds two strings, a log id and a content URL, with no logic.
 */
namespace fenvozo
{
    public class ContentiSpringClassItem
    {
        public string logId { get; set; }
        public string contentUrl { get; set; }
    }
}
