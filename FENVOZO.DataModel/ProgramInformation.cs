/*
 * Describes one program: its index, an optional quick-run index, an optional name, and the cycle
 * details it uses. The display name is built from these, and Clone gives the copy its own list.
 */
using System;
using System.Collections.Generic;


namespace FENVOZO.DataModel
{
    public class ProgramInformation : ICloneable
    {
        public ProgramInformation()
        {
            this.CycleDetails = new List<CycleInformation.CycleDetail>();
        }
        public int ProgramIndex { get; set; }

        public List<CycleInformation.CycleDetail> CycleDetails { get; set; }

        public string Name
        {
            get
            {
                // With index 4, quick run 2 and ProgramName "Cotton", this yields "Program 4
                // [Quick Run 2] - Cotton". A null or whitespace name leaves just the prefix.
                string m_name = "";
                if (this.QuickRunIndex.HasValue)
                    m_name = string.Format("Program {0} [Quick Run {1}]", this.ProgramIndex, this.QuickRunIndex.Value);
                else
                    m_name = string.Format("Program {0}", this.ProgramIndex);

                if(!string.IsNullOrWhiteSpace(this.ProgramName))
                {
                    m_name = string.Format("{0} - {1}", m_name, this.ProgramName);
                }
                return m_name;
            }
        }

        public Byte? QuickRunIndex { get; set; }

        public string ProgramName { get; set; }

        public Object Clone()
        {
            ProgramInformation m_programInfo = this.MemberwiseClone() as ProgramInformation;
            m_programInfo.CycleDetails = new List<CycleInformation.CycleDetail>();
            // Adds the same CycleDetail references, so the copy has its own list but shares the
            // detail objects. An edit to a detail shows in both programs.
            this.CycleDetails.ForEach((T) => m_programInfo.CycleDetails.Add(T));
            return m_programInfo;
        }

        public ProgramInformation cloneObject()
        {
            return this.Clone() as ProgramInformation;
        }
    }
}
