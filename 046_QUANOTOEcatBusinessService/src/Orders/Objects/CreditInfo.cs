namespace QUANOTO.Ecat.Orders.Objects
{
    /// <summary>
    /// Credit information for an equipment order: how the customer relates to the job
    /// (CustJobRelID) and the owner, general contractor, subcontractor and sub-subcontractor.
    /// </summary>
    public class CreditInfo
    {
        public int CustJobRelID { get; set; }

        public string OwnerName { get; set; }
        public string OwnerAddress { get; set; }
        public string OwnerCity { get; set; }
        public string OwnerState { get; set; }
        public string OwnerZip { get; set; }

        public string ContractorName { get; set; }
        public string ContractorAddress { get; set; }
        public string ContractorCity { get; set; }
        public string ContractorState { get; set; }
        public string ContractorZip { get; set; }
        public string ContractorPhone { get; set; }
        public string ContractorEmail { get; set; }

        public string SubcontractorName { get; set; }
        public string SubcontractorAddress { get; set; }
        public string SubcontractorCity { get; set; }
        public string SubcontractorState { get; set; }
        public string SubcontractorZip { get; set; }
        public string SubcontractorPhone { get; set; }
        public string SubcontractorEmail { get; set; }

        public string SubSubcontractorName { get; set; }
        public string SubSubcontractorAddress { get; set; }
        public string SubSubcontractorCity { get; set; }
        public string SubSubcontractorState { get; set; }
        public string SubSubcontractorZip { get; set; }
        public string SubSubcontractorPhone { get; set; }
        public string SubSubcontractorEmail { get; set; }
    }
}
