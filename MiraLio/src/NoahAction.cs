/*
 * Stores one action's identifiers, timestamps, data type, module, parent action, and the ids of
 * other actions it references.
 */
using System;

namespace MiraLio
{
    public class NoahAction
    {
        public string Description { get; set; }

        public DateTime ActionGroup { get; set; }

        public Guid ActionGUID { get; set; }

        public DateTime CreateDate
            { get; set ; }

        /// <summary>
        /// Virtual, so a subclass can override it, unlike the other properties.
        /// </summary>
        public virtual EltetraDataType DataType { get; set; }

        public short DeviceType { get; set; }

        public bool Hidden { get; set; }

        public int Id { get; set; }

        public DateTime LastModifiedDate
        {
            get;set;
        }

        public  EltetraModule NoahModule { get; set; }

        public int ModuleId { get; set; }

        /// <summary>
        /// Refers to another NoahAction; it stays null unless assigned.
        /// </summary>
        public NoahAction Parent { get; set; }

        public int[] ReferencedActions { get; set; }

        public string UserInitials { get; set; }
    }
}
