/*
 * Empty marker type whose attribute supplies the resource name used for localization lookups.
 */
using Volo.Abp.Localization;

namespace Zalvotia.Ics.EquipmentManagement.Localization
{
    [LocalizationResourceName("EquipmentManagement")]
    public class EquipmentManagementResource
    {
    }
}
