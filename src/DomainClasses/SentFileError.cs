/*
 * Entity for an error found in a sent file. Like SentFile, it stores TransmissionId in a column
 * named Transmission. Message may hold 4000 characters, and FileName and FileType 260 each.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZallaDor.Belvirex.DomainClasses
{
    /// <summary>
    /// Chyba nalezená v odeslaném souboru.
    /// </summary>
    public class SentFileError
    {
        public int SentFileErrorId { get; set; }
        [Column("Transmission")]
        public int TransmissionId { get; set; }
        [MaxLength(260)]
        public string FileName { get; set; }
        [MaxLength(260)]
        public string FileType { get; set; }
        [MaxLength(40)]
        public string MRN { get; set; }
        [MaxLength(40)]
        public string LRN { get; set; }
        [MaxLength(4000)]
        public string Message { get; set; }
        [MaxLength(6)]
        public string MessageType { get; set; }
    }
}
