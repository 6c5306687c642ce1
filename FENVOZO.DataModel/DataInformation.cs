/*
 * Bundles the program list, the cycle tree and the configuration. Only the program list is created
 * by the constructor; the other two start null.
 */
using System.Collections.Generic;


namespace FENVOZO.DataModel
{
    public class DataInformation
    {
        public DataInformation()
        {
            this.ProgramInformations = new List<ProgramInformation>();
        }
        public List<ProgramInformation> ProgramInformations { get; set; }
        public CycleInformation CycleInformation { get; set; }
        public ConfigInformation ConfigurationInformation { get; set; }
    }
}
