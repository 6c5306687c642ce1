/*
 * Groups an array of ContentItem entries with a nullable completion flag and a course id.
 */
namespace fenvozo
{
    public class ContentClassroomItem
    {
        public ContentItem[] contents { get; set; }
        public bool? complete { get; set; }
        public string courseId { get; set; }
    }
}
