/*
 * Plain state bag for a bolt-assignment flow: the bolt list, the project and hardware group ids
 * and names, the chosen bolt's id, tag, index and object, and a target count.
 */
using System.Collections.Generic;

namespace ElneRa.WinUI.Flows
{
    using BRALEREX.ElneRa.Http.TaggedHardware;

    public class AssignBoltFlowModel
    {
        public List<BoltReadDto> FlowActivities { get; set; } = new();
        /// <summary>
        /// The non-nullable strings start as null because of default!, so they stay null until a
        /// caller sets them.
        /// </summary>
        public string ProjectId { get; set; } = default!;
        public string ProjectName { get; set; } = default!;
        public string HardwareGroupId { get; set; } = default!;
        public string HardwareGroupName { get; set; } = default!;
        public string? BoltId { get; set; }
        public string? BoltTag { get; set; }
        public int SelectedBoltIndex { get; set; }
        public bool HasPreselectedBoltIndex { get; set; }
        public int BoltCountTarget { get; set; }
        /// <summary>
        /// Starts as null, since default! on a reference type yields null.
        /// </summary>
        public BoltReadDto? BoltObject { get; set; } = default!;
    }
}
