using System;

namespace FENVOZO.Framework
{
    /// <summary>
    /// Error of the program's own rules, whose message is shown to the user.
    /// </summary>
    public class FENVOZOException : Exception
    {
        /// <summary>
        /// The message is passed to Exception unchanged and is the text the user reads.
        /// </summary>
        public FENVOZOException(string message)
            : base(message)
        {
        }
    }
}
