/*
 * A plain entity row linking a trader id to a transmission id, with two flags.
 */
using System.ComponentModel.DataAnnotations;

namespace ZallaDor.Belvirex.DomainClasses
{
    /// <summary>
    /// Transmise, kterou je potřeba potvrdit pro přijetí.
    /// </summary>
    public class ToConfirmTransmission
    {
        /// <summary>
        /// Needed because this property name fits neither EF's Id nor ClassNameId key convention.
        /// </summary>
        [Key]
        public int TransmissionsToConfirmId { get; set; }
        public int TraderId { get; set; }
        public int TransmissionId { get; set; }
        public bool IgnoreIfExpire { get; set; }
        public bool IgnoreConfirmSuccess { get; set; }
    }
}
