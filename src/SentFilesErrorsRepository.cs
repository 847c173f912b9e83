using ZallaDor.Belvirex.DomainClasses;
using System.Linq;
using System.Data.Entity;

namespace ZallaDor.Belvirex.DataLayer
{
    /// <summary>
    /// Repositář všech nalezených chyb v odeslaných souborech.
    /// </summary>
    public class SentFilesErrorsRepository : GenericRepository<SentFileError>
    {
        public SentFilesErrorsRepository(DbContext context) : base(context) { }
       
        /// <summary>
        /// Vrátí nalezené chyby ke všem souborů transmise (předáme ID transmise).
        /// </summary>
        /// <param name="transmissionId"></param>
        /// <returns></returns>
        public IQueryable<SentFileError> GetByTransmissionID(int transmissionId)
        {
            // Deferred query; it runs only when enumerated, so the owning unit of work must still
            // be alive.
            return DBSet.Where(m => m.TransmissionId == transmissionId);

        }
    }
}
