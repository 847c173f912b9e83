using ZallaDor.Belvirex.DomainClasses;
using System.Linq;
using System.Data.Entity;

namespace ZallaDor.Belvirex.DataLayer
{
    /// <summary>
    /// Repositář přijatých souborů. 
    /// </summary>
    public class ReceivedFilesRepository : GenericRepository<ReceivedFile>
    {
        /// <summary>
        /// Adds only a lookup by transmission to the generic operations.
        /// </summary>
        public ReceivedFilesRepository(DbContext context) : base(context) { }

        /// <summary>
        /// Vrací přijaté soubory pro danou transmisi.
        /// </summary>
        /// <param name="transmissionId"></param>
        /// <returns></returns>
        public IQueryable<ReceivedFile> GetByTransmissionID(int transmissionId)
        {
            // Deferred query; it is evaluated against the shared context when enumerated.
            return DBSet.Where(m => m.TransmissionId == transmissionId);

        }

    }
}
