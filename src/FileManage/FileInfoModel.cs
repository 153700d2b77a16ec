/*
 * Describes a file by name, length, type and token, with the name and token required under
 * DataAnnotations validation; the constructors that take arguments also generate the token.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Zalvotia.Ics.EquipmentManagement.FileManage
{
    public class FileInfoModel
    {
        [Required]
        public string FileName { get; set; }

        public long FileLength { get; set; }

        public string FileType { get; set; }

        [Required]
        public string FileToken { get; set; }

        /// <summary>
        /// Leaves FileToken null, so validation fails until a token is assigned.
        /// </summary>
        public FileInfoModel() { }

        public FileInfoModel(string fileName, string fileType)
        {
            FileName = fileName;
            FileType = fileType;
            // The "N" format gives 32 hex digits with no hyphens, and each new instance gets a
            // fresh value.
            FileToken = Guid.NewGuid().ToString("N");
        }

        public FileInfoModel(string fileName, string fileType, long fileLength)
        {
            FileName = fileName;
            FileType = fileType;
            FileLength = fileLength;
            FileToken = Guid.NewGuid().ToString("N");
        }
    }
}
