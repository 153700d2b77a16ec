/*
 * An empty marker type bound to the ABP blob container named "local".
 */
using Volo.Abp.BlobStoring;

namespace Zalvotia.Ics.EquipmentManagement.FileManage
{
    [BlobContainerName("local")]
    public class LocalFileSystemBlobContainer
    {
    }
}
