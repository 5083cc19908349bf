/*
 * Holds one special item's text and numeric fields as a flat record with no validation or logic,
 * built only through Create.
 */
using System;

namespace QUANOTO.Ecat.Orders.Data.Objects
{
    public class SpecialInfo
    {
        #region Property 

        public int JobID { get; set; }

        /// <summary>
        /// UnitID is an int here, whereas OrderDetail.UnitID is a string, so matching the two needs
        /// a conversion.
        /// </summary>
        public int UnitID { get; set; }

        public string Desc { get; set; }

        /// <summary>
        /// AddDeduct is a signed decimal, and both positive and negative amounts are stored as
        /// given.
        /// </summary>
        public decimal AddDeduct { get; set; }

        public string SBA { get; set; }

        public string ModuleID { get; set; }

        public string ModuleTP { get; set; }

        public string Saved { get; set; }

        public string TitleType { get; set; }

        public string Model { get; set; }

        public string Status { get; set; }

        public string Site { get; set; }

        public string Disclaimer { get; set; }

        public string UnitType { get; set; }

        public string ControlString { get; set; }

        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// ExpiresOn is not checked against CreatedOn, and unset dates read as DateTime.MinValue.
        /// </summary>
        public DateTime ExpiresOn { get; set; }

        public string CreatedBy { get; set; }

        public string WebEcatCode { get; set; }

        public string Features { get; set; }

        public string Keywords { get; set; }

        public string KeywordCodes { get; set; }

        public string Notes { get; set; }

        public string SoiText { get; set; }

        public string SpaType { get; set; }

        #endregion

        private SpecialInfo()
        {
        }

        public static SpecialInfo Create()
        {
            return new SpecialInfo();
        }
    }
}
