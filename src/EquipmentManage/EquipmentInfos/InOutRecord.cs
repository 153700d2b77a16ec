/*
 * Holds a current in/out state together with the list of individual in/out records.
 */
using System.Collections.Generic;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos
{
    public class InOutRecord
    {
        public InOutState CurrentInOutState { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null until something assigns it.
        /// </summary>
        public List<InOrOutRecord> InOrOutRecords { get; set; }
    }
}
