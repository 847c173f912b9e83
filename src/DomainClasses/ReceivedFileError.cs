/*
 * Entity for an error found in a received file, kept per transmission. Subject may hold 260
 * characters and Body 4000. The MRN, LRN, message-type and scenario fields use ReceivedFile's
 * caps.
 */
using System.ComponentModel.DataAnnotations;

namespace ZallaDor.Belvirex.DomainClasses
{
    /// <summary>
    /// Chyba nalezená v přijatém souboru.
    /// </summary>
    public class ReceivedFileError
    {
        public int ReceivedFileErrorId { get; set; }
        public int TransmissionId { get; set; }
        [MaxLength(260)]
        public string Subject { get; set; }
        [MaxLength(4000)]
        public string Body { get; set; }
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
