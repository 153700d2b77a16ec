/*
 * Plain data holder pairing an operator's Guid identifier with a display name.
 */
using System;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos
{
    public class OperUser
    {
        public Guid OperUserId { get; set; }
        public string OperUserName { get; set; }
    }
}
