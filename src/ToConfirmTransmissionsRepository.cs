using ZallaDor.Belvirex.DomainClasses;
using System.Data.Entity;

namespace ZallaDor.Belvirex.DataLayer
{
    /// <summary>
    /// Repositář transmisí, které je potřeba potvrdit pro přijetí.
    /// </summary>
    public class ToConfirmTransmissionsRepository : GenericRepository<ToConfirmTransmission>
    {
        /// <summary>
        /// Adds nothing beyond the generic operations.
        /// </summary>
        public ToConfirmTransmissionsRepository(DbContext context) : base(context) { }


    }
}
