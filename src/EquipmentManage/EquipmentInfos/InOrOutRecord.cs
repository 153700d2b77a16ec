using System;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos
{
    /// <summary>
    /// InOrOutTime is when the item actually moved and CreateTime is when the entry was made, so an
    /// entry can be logged later. EditTime changes only when code assigns it.
    /// </summary>
    public class InOrOutRecord
    {
        public Guid Id { get; set; }

        /// <summary>
        /// 出入状态
        /// </summary>
        public InOutState InOutState { get; set; }

        /// <summary>
        /// 出入时间
        /// </summary>
        public DateTime InOrOutTime { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 编辑时间
        /// </summary>
        public DateTime EditTime { get; set; }
    }
}
