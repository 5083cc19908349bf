/*
 * Adds a long Id key to every domain entity, and that key is change-notified through
 * EntityBase.Set.
 */
using System.ComponentModel.DataAnnotations;

namespace QUANOTO.DataAccess.Models
{
    public class DomainObject : EntityBase
    {
        #region Fields

        private long _id = 0;

        #endregion

        #region Properties

        [Key]
        public virtual long Id
        {
            get => _id;
            set => Set(ref _id, value);
        }

        #endregion

        #region Methods

        public override int GetHashCode()
        {
            // The long is cast to int without overflow checking by default, so only the low 32
            // bits count: Id 4294967297 hashes to 1, the same as Id 1.
            return (int)Id;
        }

        #endregion
    }
}
