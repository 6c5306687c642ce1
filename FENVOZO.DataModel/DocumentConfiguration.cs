/*
 * Serializable settings: a list of file paths plus send, receive and inter-package delay timing
 * values.
 */
using System;
using System.Collections.Generic;


namespace FENVOZO.DataModel
{
    [Serializable]
    public class DocumentConfiguration
    {
        public List<string> FullFilenames { get; set; }

        public int SendTimeout { get; set; }
        public int ReceiveTimeout { get; set; }
        public int InterPackageDelayTime { get; set; }
    }
}
