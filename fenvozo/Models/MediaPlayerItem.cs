/*
 * Holds strings for viewer, fallback and quiz URLs, names, a type and controls, plus a showQuiz
 * flag.
 */
namespace fenvozo
{
    public class MediaPlayerItem
    {
        public string viewerUrl { get; set; }
        public string fallBackUrl { get; set; }
        public string assignmentName { get; set; }
        public string contentName { get; set; }
        /// <summary>
        /// showQuiz is a plain bool, so it stays false unless it is set.
        /// </summary>
        public bool showQuiz { get; set; }
        public string quizUrl { get; set; }
        public string type { get; set; }
        public string videoControls { get; set; }

    }
}
