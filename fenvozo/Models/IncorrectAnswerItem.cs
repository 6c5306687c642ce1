/*
 * Holds one question string and one answer string, with no validation.
 */
namespace fenvozo
{
    public class IncorrectAnswerItem
    {
        public string question { get; set; }
        public string answer { get; set; }
    }
}
