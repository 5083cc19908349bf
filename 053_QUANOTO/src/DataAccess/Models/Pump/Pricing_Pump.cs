/*
 * Holds one pump price row: text fields for FsType, Gen, scope, description and condition, a
 * decimal price and a long key. It is a plain class with explicit backing fields and no base type.
 * Unlike EntityBase subclasses it raises no change events and has no property indexer.
 */
using System.ComponentModel.DataAnnotations;

namespace QUANOTO.DataAccess.Models.Pump
{
    public class Pricing_Pump
    {
        public Pricing_Pump() { }
        /// <summary>
        /// Writes the backing field directly, which has the same effect as setting Id, since the
        /// setter does nothing more.
        /// </summary>
        public Pricing_Pump(long id)
        {
            _id = id;
        }

        #region Properties
        private long _id;
        [Key]
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _fsType;
        public string FsType
        {
            get { return _fsType; }
            set { _fsType = value; }
        }
        private string _gen;
        public string Gen
        {
            get { return _gen; }
            set { _gen = value; }
        }
        private string _pumpScope;
        public string PumpScope
        {
            get { return _pumpScope; }
            set { _pumpScope = value; }
        }
        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// A decimal keeps base-10 amounts exact, unlike a double.
        /// </summary>
        private decimal _price;
        public decimal Price
        {
            get { return _price; }
            set { _price = value; }
        }
        private string _condition;
        public string Condition
        {
            get { return _condition; }
            set { _condition = value; }
        }

        #endregion
    }
}
