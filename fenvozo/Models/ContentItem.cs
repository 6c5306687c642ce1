/*
 * Plain data holder for one content entry. It mixes nullable, object-typed and non-nullable
 * fields, and nothing here computes one field from another.
 */
using System;

namespace fenvozo
{
    public class ContentItem
    {
        public string contentDisplayName { get; set; }
        /// <summary>
        /// duration is a nullable float kept apart from durationFormat, and nothing here converts
        /// between them.
        /// </summary>
        public float? duration { get; set; }
        public bool? hasResource { get; set; }
        public string contentId { get; set; }
        public string format { get; set; }
        /// <summary>
        /// historyGuid, url, completionDate, passFail and grade are object-typed and may hold any
        /// value or null.
        /// </summary>
        public object historyGuid { get; set; }
        public string status { get; set; }
        public object url { get; set; }
        public object completionDate { get; set; }
        public string courseName { get; set; }
        public string worknoteName { get; set; }
        public object passFail { get; set; }
        public object grade { get; set; }
        public bool? newResource { get; set; }
        public bool? hasIncorrectSummaryResults { get; set; }
        /// <summary>
        /// durationFormat, isComplete and isCompleteView are non-nullable, so they default to
        /// TimeSpan.Zero and false until they are set.
        /// </summary>
        public TimeSpan durationFormat { get; set; }
        public string durationFormatString { get; set; }
        public string urlPlusFormat { get; set; }
        public string contentIdPlusFormat { get; set; }
        public bool isComplete { get; set; }
        public bool isCompleteView { get; set; }
    }
}
