/*
 * Two-valued direction flag; by default numbering In is 0 and Out is 1.
 */
namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos
{
    public enum InOutState
    {
        In,//进段库
        Out//出段库
    }
}
