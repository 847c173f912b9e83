using ZallaDor.Belvirex.DomainClasses;
using System.Linq;
using System.Data.Entity;

namespace ZallaDor.Belvirex.DataLayer
{
    /// <summary>
    /// Repositář nalezených chyb v přijatých souborech.
    /// </summary>
    public class ReceivedFilesErrorsRepository : GenericRepository<ReceivedFileError>
    {
        public ReceivedFilesErrorsRepository(DbContext context) : base(context) { }

        /// <summary>
        /// Vrátí nalezené chyby ke všem souborů transmise (předáme ID transmise).
        /// </summary>
        /// <param name="transmissionId"></param>
        /// <returns></returns>
        public IQueryable<ReceivedFileError> GetByTransmissionID(int transmissionId)
        {
            // The query is deferred; it runs only when enumerated, against the still-open context.
            return DBSet.Where(m => m.TransmissionId == transmissionId);

        }

    }
}
