/*
 * Entity for a file sent in a transmission; it is the row SentFiles.GetBy searches to pair a
 * reply. Column("Transmission") maps TransmissionId to a column named Transmission. Index gives
 * MRN, LRN and VANGuidScenare, the lookup keys, non-unique indexes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZallaDor.Belvirex.DomainClasses
{
    /// <summary>
    /// Odeslaný soubor.
    /// </summary>
    public class SentFile
    {
        public int SentFileId { get; set; }
        [Column("Transmission")]
        public int TransmissionId { get; set; }
        public int EventId { get; set; }
        [MaxLength(260)]
        public string OriginalFilePath { get; set; }
        [MaxLength(260)]
        public string OriginalFileName { get; set; }
        [MaxLength(260)]
        public string TransmittedFileName { get; set; }
        [MaxLength(40), Index]
        public string MRN { get; set; }
        [MaxLength(40), Index]
        public string LRN { get; set; }
        [MaxLength(6)]
        public string MessageType { get; set; }
        [MaxLength(50)]
        public string GRCGuidScenare { get; set; }
        [MaxLength(50), Index]
        public string VANGuidScenare { get; set; }
        /// <summary>
        /// Neither FileName nor FolderPairName has a MaxLength, so validation sets no length limit
        /// on them.
        /// </summary>
        public string FileName { get; set; }
        public string FolderPairName { get; set; }
    }
}
