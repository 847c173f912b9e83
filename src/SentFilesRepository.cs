/*
 * Finds which sent file a received message belongs to. The three-key lookup tries VANGuidScenare
 * first, then MRN, then LRN, the last two only among sent files without a VANGuidScenare yet, and
 * when several rows match it keeps the one with the highest TransmissionId. The second lookup
 * matches by message type and file-name suffix among rows not marked "sparovano", newest first.
 * Both return null and log when nothing matches; the logger is static and shared by all instances.
 */
using System;
using System.Linq;
using System.Data.Entity;
using ZallaDor.Belvirex.DomainClasses;
using System.Collections.Concurrent;
using NLog;

namespace ZallaDor.Belvirex.DataLayer
{
    /// <summary>
    /// Repositář odeslaných souborů.
    /// </summary>
    public class SentFilesRepository : GenericRepository<SentFile>
    {
        public static readonly Logger _Logger = LogManager.GetCurrentClassLogger();

        public SentFilesRepository(DbContext context) : base(context) { }


        /// <summary>
        /// Vrátí odeslané soubory pro danou transmisi.
        /// </summary>
        /// <param name="transmissionId"></param>
        /// <returns></returns>
        public IQueryable<SentFile> GetByTransmissionID(int transmissionId)
        {
            return DBSet.Where(m => m.TransmissionId == transmissionId);

        }

        /// <summary>
        /// Vrátí odeslaný soubor pro přijatou zprávu, pokud soubor není nalezen, vrací null.
        /// </summary>
        /// <param name="lrn"></param>
        /// <param name="mrn"></param>
        /// <param name="vanGuidScenare"></param>
        /// <returns></returns>
        public SentFile GetBy(string lrn, string mrn, string vanGuidScenare)
        {
            _Logger.Trace("Hledám, ke kterému odeslanému souboru patří přijatá zpráva s LRN: {0}, MRN: {1}, VANGuidScenare: {2} ...", lrn, mrn, vanGuidScenare);

            // Every Count() on these queries is a separate database round trip; the query is
            // replaced only when the previous stage found nothing.
            IQueryable<SentFile> foundSentFiles = GetByVANGuidScenare(vanGuidScenare);

            // The MRN stage runs only when the VANGuidScenare stage found nothing and an MRN was
            // supplied; a null or empty vanGuidScenare always finds nothing because that query
            // excludes empty values.
            if (foundSentFiles.Count() == 0 && !string.IsNullOrEmpty(mrn))
            {
                foundSentFiles = GetByMRN(mrn);
            }

            if (foundSentFiles.Count() == 0 && !string.IsNullOrEmpty(lrn))
            {
                foundSentFiles = GetByLRN(lrn);
            }

            if (foundSentFiles.Count() == 0)
            {
                _Logger.Error("Žádný související odeslaný soubor k přijaté zprávě s LRN: {0}, MRN: {1}, VANGuidScenare: {2} ... nebyl nalezen.", lrn, mrn, vanGuidScenare);
                return null;
            }

            if (foundSentFiles.Count() > 1)
            {
                _Logger.Warn("Došlo k situaci, že máme více ({0}) odeslaných souborů se stejným LRN ({1}) nebo MRN ({2}) (z různých složek, např. ostrá a testovací) bez VANGuidScenare (tj. ještě se na ně nevrátila zpráva z GŘC)", foundSentFiles.Count(), foundSentFiles.FirstOrDefault().LRN, foundSentFiles.FirstOrDefault().MRN);
            }

            // Ties are broken by the newest transmission: with matches in transmissions 5 and 9,
            // the file from transmission 9 is returned.
            SentFile foundSentFile = foundSentFiles.OrderByDescending(m => m.TransmissionId).FirstOrDefault();


            _Logger.Trace("Nalezen původně odeslaný soubor s názvem \"{0}\". Název páru složek: {1}, MRN: {2}, LRN: {3}, VANGuidScenare: {4} ", foundSentFile.FileName, foundSentFile.FolderPairName, foundSentFile.MRN, foundSentFile.LRN, foundSentFile.VANGuidScenare);

            return foundSentFile;
        }

        /// <summary>
        /// Vrátí odeslané soubory podle VANGuidScenare.
        /// </summary>
        /// <param name="vanGuidScenare"></param>
        /// <returns></returns>
        private IQueryable<SentFile> GetByVANGuidScenare(string vanGuidScenare)
        {
            _Logger.Trace("Hledám, podle VANGuidScenare ...");
            // Null and empty values are excluded in the query so that an empty key never matches
            // sent files that simply lack one.
            return DBSet.Where(m => m.VANGuidScenare == vanGuidScenare && m.VANGuidScenare != null && m.VANGuidScenare != "");
        }

        /// <summary>
        /// Vrátí odeslané soubory podle LRN, které ještě nemají VANGuidScenare.
        /// </summary>
        /// <param name="lrn"></param>
        /// <returns></returns>
        private IQueryable<SentFile> GetByLRN(string lrn)
        {
            _Logger.Trace("Hledám, podle LRN, ale bez MRN a VANGuidScenare ...");
            // Only files still without VANGuidScenare are candidates, since files that already
            // have one are found by the first stage.
            return DBSet.Where(m => m.LRN == lrn && m.LRN != null && m.LRN != "" && (m.VANGuidScenare == null || m.VANGuidScenare == "") );
        }

        /// <summary>
        /// Vrátí odeslané soubory podle MRN, které ještě nemají VANGuidScenare.
        /// </summary>
        /// <param name="mrn"></param>
        /// <returns></returns>
        private IQueryable<SentFile> GetByMRN(string mrn)
        {
            _Logger.Trace("Hledám, podle MRN, ale bez VANGuidScenare ...");
            return DBSet.Where(m => m.MRN == mrn && m.MRN != null && m.MRN != "" && (m.VANGuidScenare == null || m.VANGuidScenare == ""));
        }

        /// <summary>
        /// Vrátí odeslaný soubor pro přijatou INTRASTAT zprávu, pokud soubor není nalezen, vrací null.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="messageType"></param>
        /// <returns></returns>
        public SentFile GetBy(string fileName, string messageType)
        {
            _Logger.Trace("Hledám, ke kterému odeslanému souboru patří přijatá zpráva INTRASTAT \"{0}\" ...", fileName);

            // Rows whose GRCGuidScenare equals "sparovano" are left out here; the file-name
            // filtering happens in memory below.
            IQueryable<SentFile> potentialSentFiles = DBSet.Where(m => m.MessageType == messageType && m.GRCGuidScenare != "sparovano");

            if (potentialSentFiles.Count() > 0)
            {
                // Enumerating newest SentFileId first means that when several sent files share the
                // name, the most recently stored one is returned.
                foreach (SentFile potentialSentFile in potentialSentFiles.OrderByDescending(m => m.SentFileId))
                {
                    // The comparison is case-insensitive and by suffix, so fileName "abc.xml"
                    // matches a stored "C:\Out\ABC.XML".
                    if (potentialSentFile.FileName != null && potentialSentFile.FileName.ToLower().EndsWith(fileName.ToLower()))
                    {
                        _Logger.Trace("Nalezen původně odeslaný soubor INTRASTATu s názvem \"{0}\". Název páru složek: {1}", fileName, potentialSentFile.FolderPairName);
                        return potentialSentFile;
                    }
                }
            }

            _Logger.Trace("Žádný odeslaný a nespárovaný soubor INTRASTATu s názvem \"{0}\" nebyl nalezen.", fileName);
            return null;


        }
    }
}
