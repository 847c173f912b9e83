/*
 * One transmission with its start and end times and four child collections. They are virtual,
 * which allows proxy lazy loading, and adding a filled Transmission saves its children too.
 */
using System;
using System.Collections.Generic;

namespace ZallaDor.Belvirex.DomainClasses
{
    /// <summary>
    /// Jedna transmise: odeslané a přijaté soubory a chyby v nich.
    /// </summary>
    public class Transmission
    {
        public int TransmissionId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        public virtual ICollection<SentFile> SentFiles { get; set; }
        public virtual ICollection<SentFileError> SentFilesErrors { get; set; }
        public virtual ICollection<ReceivedFile> ReceivedFiles { get; set; }
        public virtual ICollection<ReceivedFileError> ReceivedFilesErrors { get; set; }
    }
}
