/*
 * Models the settings of steps as a tree. Groups are typed by StepGroupType, each group holds
 * details carrying a unit, and each detail holds a list of per-step values pairing a StepIndex
 * with an untyped Value. Clone copies the tree level by level: the root clones each group, each
 * group clones its details and repoints their GroupParent to itself, and each detail clones its
 * values. The bottom level is shallow, because StepDetailValue uses MemberwiseClone. A
 * reference-type Value is therefore shared between copies, while boxed value types behave as
 * separate copies since they cannot be changed in place.
 */
using System;
using System.Collections.Generic;


namespace FENVOZO.DataModel
{
    public class StepInformation : ICloneable
    {
        public StepInformation()
        {
            this.Groups = new List<StepGroup>();
        }

        public List<StepGroup> Groups { get; set; }
        public object Clone()
        {
            StepInformation m_stepInfo = this.MemberwiseClone() as StepInformation;
            // The new list is built before assignment so the copy never shares the original's
            // Groups list.
            List<StepGroup> m_groups = new List<StepGroup>();
            this.Groups.ForEach((T) => m_groups.Add(T.cloneObject()));
            m_stepInfo.Groups = m_groups;
            return m_stepInfo;
        }

        public StepInformation cloneObject()
        {
            return this.Clone() as StepInformation;
        }

        public enum StepGroupType
        {
            Outputs = 0,
            SpecialFunctions = 1,
            EndOfStep = 2,
            Others = 3,
            Motor = 4
        }
        public enum UnitType
        {
            Height = 0,
            Temperature = 1,
            Time = 2,
            Undefined = 3
        }
        public class StepGroup : ICloneable
        {
            public StepGroup(StepGroupType stepGroupType)
            {
                this.Details = new List<StepDetail>();
                this.StepGroupType = stepGroupType;
            }

            public StepGroupType StepGroupType { get; private set; }
            public string Name { get; set; }
            public int SortIndex { get; set; }
            public List<StepDetail> Details { get; set; }
            public object Clone()
            {
                StepInformation.StepGroup m_stepGroup = this.MemberwiseClone() as StepInformation.StepGroup;
                List<StepDetail> m_details = new List<StepDetail>();
                this.Details.ForEach((T) => m_details.Add(T.cloneObject()));
                // Details cloned alone keep the old parent. This step makes every copied detail
                // refer to the copied group.
                m_details.ForEach((T) => T.GroupParent = m_stepGroup);
                m_stepGroup.Details = m_details;
                return m_stepGroup;
            }
            public StepGroup cloneObject()
            {
                return this.Clone() as StepInformation.StepGroup;
            }
        }

        public class StepDetail : ICloneable
        {
            public StepDetail(StepGroup groupParent)
            {
                // Details start with UnitType Undefined, an empty value list and a null UnitName
                // until set.
                this.UnitType = UnitType.Undefined;
                this.Values = new List<StepDetailValue>();
                this.GroupParent = groupParent;
            }
            /// <summary>
            /// Only code in this assembly, such as the group clone, can repoint a detail to another
            /// group.
            /// </summary>
            public StepGroup GroupParent { get; internal set; }
            public string Name { get; set; }
            public int SortIndex { get; set; }
            public string UnitName { get; set; }
            public UnitType UnitType { get; set; }
            public List<StepDetailValue> Values { get; set; }
            public object Clone()
            {
                // Cloning a detail by itself leaves GroupParent on the original group. Only
                // StepGroup.Clone reassigns it.
                StepInformation.StepDetail m_stepDetail = this.MemberwiseClone() as StepInformation.StepDetail;
                List<StepDetailValue> m_newValues = new List<StepDetailValue>();
                this.Values.ForEach((T) => m_newValues.Add(T.cloneObject()));
                m_stepDetail.Values = m_newValues;
                return m_stepDetail;
            }
            public StepDetail cloneObject()
            {
                return this.Clone() as StepInformation.StepDetail;
            }
        }

        public class StepDetailValue : ICloneable
        {
            public Int32 StepIndex { get; set; }
            public Object Value { get; set; }
            public object Clone()
            {
                // Copies StepIndex and the Value reference as they are, with no deeper copy of
                // Value.
                return this.MemberwiseClone();
            }
            public StepDetailValue cloneObject()
            {
                return this.Clone() as StepInformation.StepDetailValue;
            }
        }
    }
}
