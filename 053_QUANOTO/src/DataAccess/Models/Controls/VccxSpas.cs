namespace QUANOTO.DataAccess.Models.Controls
{
    /// <summary>
    /// One row of the catalogue's VccxSpas table: a control special-purpose application (SPA) with
    /// its conditions, descriptions and list price. The properties follow the table's column order.
    /// </summary>
    public class VccxSpas
    {
        public long Id { get; set; }
        public string Gen { get; set; }
        public string FsType { get; set; }
        public string SPA { get; set; }
        public string Title { get; set; }
        public string? Condition1 { get; set; }
        public string? Condition2 { get; set; }
        public string? Condition3 { get; set; }
        public string? Condition4 { get; set; }
        public string? Condition5 { get; set; }
        public string? ExcludedSPAs { get; set; }
        public string? Desc_Brief { get; set; }
        public string? Desc_Detailed { get; set; }
        public string? Desc_Features { get; set; }
        public string? Desc_Parts { get; set; }
        public decimal SPAListPrice { get; set; }
        public string? Parts { get; set; }
        public string? Channels { get; set; }
        public string? F18 { get; set; }
        public string? F19 { get; set; }
        public string? F20 { get; set; }
        public string? F21 { get; set; }
        public string? F22 { get; set; }
    }
}
