/*
 * Describes one work note with its course, date range, counts and an array of ContentItem entries.
 */
using System;

namespace fenvozo
{
    public class WorkNoteItem
    {
        public string workNoteTitle { get; set; }
        public string courseDisplayName { get; set; }
        public string workNoteId { get; set; }
        public string courseId { get; set; }
        /// <summary>
        /// The three DateTime fields are non-nullable, so an unset value stays DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public int? contentCount { get; set; }
        /// <summary>
        /// status is object-typed, while statusString is a separate string, and nothing here keeps
        /// the two in step.
        /// </summary>
        public object status { get; set; }
        public DateTime createdDate { get; set; }
        public int? passingPercentage { get; set; }
        public int? assignmentType { get; set; }
        public ContentItem[] contents { get; set; }
        public bool? isResource { get; set; }
        public bool? hasIncorrectSummaryResults { get; set; }
        public bool? newResource { get; set; }
        public string statusString { get; set; }


    }
}
