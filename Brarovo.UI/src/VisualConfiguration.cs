using System.Collections.Generic;
using Brarovo.Data;

namespace Brarovo.UI
{
    /// <summary>
    /// What the back office shows for the kind of server that it works with: a single restaurant's (RMS),
    /// whose franchise is always all its departments, or a chain's office; the database figures that it hides.
    /// </summary>
    public class VisualConfiguration
    {
        public static readonly VisualConfiguration INSTANCE = new VisualConfiguration();

        public VisualConfiguration()
        {
            NotAllowedParameters = new List<DBInfoParameter>();
        }

        public bool IsRMS { get; set; }

        public bool IsChain { get; set; }

        public ICollection<DBInfoParameter> NotAllowedParameters { get; private set; }
    }

    /// <summary>
    /// How cost corrections are distributed: not at all, automatically each working day, or on a schedule.
    /// </summary>
    public enum CostCorrectionType
    {
        Off = 0,
        DontDistribute = Off,
        Auto = 1,
        WorkDay = Auto,
        Schedule = 2
    }
}
