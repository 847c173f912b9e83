/*
 * Entity for a file received in a transmission. MaxLength caps paths and names at 260, MRN and LRN
 * at 40, MessageType at 6 and the scenario GUIDs at 50. Entity Framework checks these caps on
 * save.
 */
using System.ComponentModel.DataAnnotations;

namespace ZallaDor.Belvirex.DomainClasses
{
    /// <summary>
    /// Přijatý soubor.
    /// </summary>
    public class ReceivedFile
    {
        public int ReceivedFileId { get; set; }
        public int TransmissionId { get; set; }
        public int EventId { get; set; }
        [MaxLength(260)]
        public string OriginalFilePath { get; set; }
        [MaxLength(260)]
        public string OriginalFileName { get; set; }
        [MaxLength(40)]
        public string MRN { get; set; }
        [MaxLength(40)]
        public string LRN { get; set; }
        [MaxLength(6)]
        public string MessageType { get; set; }
        [MaxLength(50)]
        public string GRCGuidScenare { get; set; }
        [MaxLength(50)]
        public string VANGuidScenare { get; set; }
    }
}
