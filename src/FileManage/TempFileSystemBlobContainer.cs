/*
 * An empty marker type bound to the ABP blob container named "temp".
 */
using Volo.Abp.BlobStoring;

namespace Zalvotia.Ics.EquipmentManagement.FileManage
{
    [BlobContainerName("temp")]
    public class TempFileSystemBlobContainer
    {
    }
}
