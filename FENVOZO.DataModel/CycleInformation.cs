/*
 * Models cycles as a tree. The root holds groups, each group has one CycleType and a list of cycle
 * details, and each detail owns a StepInformation. Clone deep-copies the whole tree: the root
 * clones each group, each group clones its details and points them back at the new group, and each
 * detail clones its step data. The cloneObject helpers only cast Clone's result to the concrete
 * type.
 */
using System;
using System.Collections.Generic;


namespace FENVOZO.DataModel
{
    public class CycleInformation : ICloneable
    {
        public CycleInformation()
        {
            this.Groups = new List<CycleGroup>();
        }
        public List<CycleGroup> Groups { get; set; }
        public object Clone()
        {
            // MemberwiseClone copies the Groups reference, so a new list is put in place before
            // cloning. Without it, both copies would share and mutate one list.
            CycleInformation m_cycleInfo = this.MemberwiseClone() as CycleInformation;
            m_cycleInfo.Groups = new List<CycleInformation.CycleGroup>();
            this.Groups.ForEach((T) => m_cycleInfo.Groups.Add(T.cloneObject()));
            return m_cycleInfo;
        }

        public CycleInformation cloneObject()
        {
            return this.Clone() as CycleInformation;
        }

        /// <summary>
        /// Values start at 1, so a default CycleType of 0 matches no member.
        /// </summary>
        public enum CycleType
        {
            Prewash = 1,
            Wash = 2,
            Spin = 3,
            Rinse = 4,
            Unroll = 5
        }

        public class CycleGroup : ICloneable
        {
            public CycleGroup(CycleType cycleType)
            {
                this.CycleType = cycleType;
                this.Details = new List<CycleDetail>();
            }
            public string Name { get { return this.CycleType.ToString(); } }
            /// <summary>
            /// Fixed at construction, because the setter is private.
            /// </summary>
            public CycleType CycleType { get; private set; }
            public List<CycleDetail> Details { get; set; }
            public object Clone()
            {
                CycleInformation.CycleGroup m_cycleGroup = this.MemberwiseClone() as CycleInformation.CycleGroup;
                m_cycleGroup.Details = new List<CycleDetail>();
                this.Details.ForEach((T) => m_cycleGroup.Details.Add(T.cloneObject()));
                // Cloned details still point at the original group after MemberwiseClone.
                // Repointing them makes their names and parents follow the copy.
                m_cycleGroup.Details.ForEach((T) => T.GroupParent = m_cycleGroup);
                return m_cycleGroup;
            }
            public CycleGroup cloneObject()
            {
                return this.Clone() as CycleInformation.CycleGroup;
            }
        }

        public class CycleDetail : ICloneable
        {
            public CycleDetail(CycleGroup groupParent)
            {
                this.GroupParent = groupParent;
            }
            public CycleGroup GroupParent { get; set; }
            public Int32 CycleIndex { get; set; }
            public Int32 StepCount { get; set; }
            public string CycleName
            {
                // A detail in a Wash group with index 2 and 5 steps reads "Wash 2 (5 steps)". This
                // requires GroupParent to be set.
                get { return string.Format("{0} {1} ({2} steps)", this.GroupParent.CycleType.ToString(), this.CycleIndex, this.StepCount); }
            }
            public string Name
            {
                get { return string.Format("{0} {1}", this.GroupParent.CycleType.ToString(), this.CycleIndex); }
            }
            public StepInformation StepInformation { get; set; }

            public object Clone()
            {
                CycleInformation.CycleDetail m_cycleDetail = this.MemberwiseClone() as CycleInformation.CycleDetail;
                // StepInformation must be non-null before cloning, since cloneObject is called on
                // it directly.
                m_cycleDetail.StepInformation = this.StepInformation.cloneObject();
                return m_cycleDetail;
            }

            public CycleDetail cloneObject()
            {
                return this.Clone() as CycleInformation.CycleDetail;
            }
        }
    }
}
