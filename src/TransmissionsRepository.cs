using System.Linq;
using System.Data.Entity;
using ZallaDor.Belvirex.DomainClasses;

namespace ZallaDor.Belvirex.DataLayer
{
    /// <summary>
    /// Repositář pro transmise. 
    /// </summary>
    public class TransmissionsRepository : GenericRepository<Transmission>
    {
        public TransmissionsRepository(DbContext context) : base(context) { }

        /// <summary>
        /// Vrátí ID poslední transmise. Pokud záznamy nejsou, vrací -1.
        /// </summary>
        /// <returns></returns>
        public int GetLastTransmissionId()
        {
            // The highest id counts as the last transmission, so this relies on ids growing with
            // creation order.
            Transmission lastTransmission = DBSet.OrderByDescending(m => m.TransmissionId).FirstOrDefault();
            if (lastTransmission != null)
                return lastTransmission.TransmissionId;

            return -1;
        }

        /// <summary>
        /// Vrátí poslední Transmissi, pokud nejsou záznamy, vrací null.
        /// </summary>
        /// <returns></returns>
        public Transmission GetLastTransmission()
        {
            // -1 when the table is empty, which GetTransmission turns into null.
            int lastTransmissionId = GetLastTransmissionId();
            return GetTransmission(lastTransmissionId);
        }

        /// <summary>
        /// Vrátí transmisi dle ID. Pokud transmise s daným ID neexistuje, vrátí null.
        /// </summary>
        /// <param name="transmissionId"></param>
        /// <returns></returns>
        private Transmission GetTransmission(int transmissionId)
        {
            // Negative ids are the "no transmission" marker, so no query is sent.
            if (transmissionId < 0) return null;

            // Eagerly loads all four child collections so the result is usable after the context
            // is gone.
            return DBSet.Where(m => m.TransmissionId == transmissionId).Include(m => m.SentFiles).Include(m => m.SentFilesErrors).Include(m => m.ReceivedFiles).Include(m => m.ReceivedFilesErrors).FirstOrDefault();
        }

        /// <summary>
        /// Vrátí stránku s transmisemi.
        /// </summary>
        /// <param name="pageNo">Poadové číslo stránky od nuly.</param>
        /// <param name="itemsOnPage">Počet položek na stránce</param>
        /// <returns></returns>
        public IQueryable<Transmission> GetTransmissionsPage(int pageNo, int itemsOnPage)
        {
            // Newest first, pages numbered from 0: with 20 items per page, page 2 skips 40 rows
            // and takes rows 41 to 60.
            return DBSet.OrderByDescending(m => m.TransmissionId).Skip(pageNo * itemsOnPage).Take(itemsOnPage).Include(m => m.SentFiles).Include(m => m.SentFilesErrors).Include(m => m.ReceivedFiles).Include(m => m.ReceivedFilesErrors);
        }
    }
}
