/*
 * Builds pick-lists and detail records for the customer, ship-to, engineer, owner, contractor,
 * subcontractor, prime-contractor and job-location fields of orders. It reads them from the shared
 * in-memory StaticData.OrderInfoHeaders list and from each header's CreditInfo entries. The list
 * methods map each entry into CustomerNameInformation or CustomerNameSelection, drop entries with
 * no name or no location part, and remove duplicates. The lookup methods return the first match by
 * id or name, or a new empty CustomerNameInformation when nothing matches. Separately, the class
 * computes a rep total price for one order and loads order headers by activity date, caching the
 * first successful load in a static field.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Extensions;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Helpers
{
    /// <summary>
    /// Every member is static. The list and lookup methods read StaticData.OrderInfoHeaders on each
    /// call and keep no copy of it, so their results follow whatever list is loaded there at that
    /// moment.
    /// </summary>
    public class OrderInfoHelpers
    {
        /// <summary>
        /// Static cache of headers, shared by all callers. It stays null until
        /// GetOrderHeaderByActivityDate gets a successful repository result, and only that method
        /// assigns it.
        /// </summary>
        static List<OrderHeader> _orderHeaders;
        public static List<CustomerNameInformation> GetCustomerInfoList()
        {
            // A null header list is replaced by an empty one, so this yields an empty list rather
            // than throwing. The filter runs before DistinctBy, so for each name the first header
            // that has a name and at least one of city, state, zip or country wins; later headers
            // with the same name are dropped even if their details differ.
            List<CustomerNameInformation> list = (StaticData.OrderInfoHeaders ?? new List<OrderHeader>()).Select(o => new CustomerNameInformation(o.Id, o.CustomerName, o.CustomerAddress1, o.CustomerAddress2, o.CustomerCity, o.CustomerState, o.CustomerCountry, o.CustomerZip, o.CustomerContactName, o.CustomerTel, o.CustomerFax, o.CustomerEmail)).Where(c => (c.CustomerCity.HasCharacters() || c.CustomerState.HasCharacters() || c.CustomerZip.HasCharacters() || c.CustomerCountry.HasCharacters()) && c.CustomerName.HasCharacters()).DistinctBy(c => c.CustomerName).ToList();

            return list;
        }
        /// <summary>
        /// Same source and filter as GetCustomerInfoList, but it returns only name and location
        /// fields, without id or contact data.
        /// </summary>
        public static List<CustomerNameSelection> GetCustomerNameList()
        {
            List<OrderHeader> list = StaticData.OrderInfoHeaders ?? new List<OrderHeader>();

            CustomerNameSelectionEqualityComparer com = new CustomerNameSelectionEqualityComparer();

            // Here duplicates are removed by CustomerNameSelectionEqualityComparer before the
            // name-and-location filter runs, the reverse of the order used in the Info variants.
            var cList = list.Select(o => new CustomerNameSelection(o.CustomerName, o.CustomerCity, o.CustomerState, o.CustomerCountry, o.CustomerZip)).Distinct(com).Where(c => c.CustomerName.HasCharacters() && (c.CustomerCity.HasCharacters() || c.CustomerState.HasCharacters() || c.CustomerZip.HasCharacters() || c.CustomerCountry.HasCharacters())).ToList();

            return cList;
        }
        
        /// <summary>
        /// Ship-to counterpart of GetCustomerInfoList, built from the Ship* fields, with the four
        /// contact fields set to empty strings.
        /// </summary>
        public static List<CustomerNameInformation> GetShippingInfoList()
        {
            // The null-conditional chain yields null when OrderInfoHeaders is null, and the
            // trailing ?? turns that into an empty list, so callers always get a list.
            List<CustomerNameInformation> list = StaticData.OrderInfoHeaders?.Select(o => new CustomerNameInformation(o.Id, o.ShipName, o.ShipAddress1, o.ShipAddress2, o.ShipCity, o.ShipState, o.ShipCountry, o.ShipZip, string.Empty, string.Empty, string.Empty, string.Empty)).Where(c => c.CustomerName.HasCharacters() && (c.CustomerCity.HasCharacters() || c.CustomerState.HasCharacters() || c.CustomerZip.HasCharacters() || c.CustomerCountry.HasCharacters())).DistinctBy(c => c.CustomerName).ToList() ?? new List<CustomerNameInformation>();

            return list;
        }
        public static List<CustomerNameSelection> GetShippingNameList()
        {
            List<OrderHeader> list = StaticData.OrderInfoHeaders ?? new List<OrderHeader>();

            CustomerNameSelectionEqualityComparer com = new CustomerNameSelectionEqualityComparer();

            // Filters first, then keeps the first entry per ship name via DistinctBy; the comparer
            // created above does not take part in this query.
            var cList = list.Select(o => new CustomerNameSelection(o.ShipName, o.ShipCity, o.ShipState, o.ShipCountry, o.ShipZip)).Where(c => c.CustomerName.HasCharacters() && (c.CustomerCity.HasCharacters() || c.CustomerState.HasCharacters() || c.CustomerZip.HasCharacters() || c.CustomerCountry.HasCharacters())).DistinctBy(c => c.CustomerName).ToList();

            return cList;
        }
        /// <summary>
        /// Engineer counterpart built from the Eng* fields. Its contact fields are empty, and it
        /// keeps the first qualifying entry per engineer name.
        /// </summary>
        public static List<CustomerNameInformation> GetEngineerInfoList()
        {
            List<OrderHeader> list = StaticData.OrderInfoHeaders ?? new List<OrderHeader>();

            CustomerNameInformationEqualityComparer com = new CustomerNameInformationEqualityComparer();

            var cList = list.Select(o => new CustomerNameInformation(o.Id, o.EngName, o.EngAddress1, o.EngAddress2, o.EngCity, o.EngState, o.EngCountry, o.EngZip, string.Empty, string.Empty, string.Empty, string.Empty)).Where(c => c.CustomerName.HasCharacters() && (c.CustomerCity.HasCharacters() || c.CustomerState.HasCharacters() || c.CustomerZip.HasCharacters() || c.CustomerCountry.HasCharacters())).DistinctBy(c => c.CustomerName).ToList();

            return cList;
        }
        public static List<CustomerNameSelection> GetEngineerNameList()
        {
            List<OrderHeader> list = StaticData.OrderInfoHeaders ?? new List<OrderHeader>();

            CustomerNameSelectionEqualityComparer com = new CustomerNameSelectionEqualityComparer();

            var cList = list.Select(o => new CustomerNameSelection(o.EngName, o.EngCity, o.EngState, o.EngCountry, o.EngZip)).Distinct(com).Where(c => c.CustomerName.HasCharacters() && (c.CustomerCity.HasCharacters() || c.CustomerState.HasCharacters() || c.CustomerZip.HasCharacters() || c.CustomerCountry.HasCharacters())).ToList();

            return cList;
        }
        /// <summary>
        /// Flattens every header's CreditInfo entries into owner records. Address2 and country are
        /// always empty here, so an entry qualifies only through owner city, state or zip.
        /// </summary>
        public static List<CustomerNameInformation> GetPropertyInfoList()
        {
            List<OrderHeader> list = StaticData.OrderInfoHeaders ?? new List<OrderHeader>();

            CustomerNameInformationEqualityComparer com = new CustomerNameInformationEqualityComparer();

            var cList = new List<CustomerNameInformation>();

            // The id taken here is the CreditInfo id, not the header id. That matches
            // GetPropertyOwnerInformation(long), which searches CreditInfo ids.
            var tList = list.SelectMany(o => o.CreditInfo.Select(c => new CustomerNameInformation(c.Id, c.OwnerName, c.OwnerAddress, string.Empty, c.OwnerCity, c.OwnerState, string.Empty, c.OwnerZip, string.Empty, c.OwnerPhone, c.OwnerFax, c.OwnerEmail))).Where(c => c.CustomerName.HasCharacters() && (c.CustomerCity.HasCharacters() || c.CustomerState.HasCharacters() || c.CustomerZip.HasCharacters() || c.CustomerCountry.HasCharacters())).DistinctBy(c => c.CustomerName).ToList();

            return tList;
        }
        /// <summary>
        /// Selection-only counterpart of GetPropertyInfoList. Country is passed as an empty string,
        /// so the location test depends on owner city, state and zip.
        /// </summary>
        public static List<CustomerNameSelection> GetPropertyNameList()
        {
            List<OrderHeader> list = StaticData.OrderInfoHeaders ?? new List<OrderHeader>();

            var cList = new List<CustomerNameSelection>();
            var tList = list.SelectMany(o => o.CreditInfo.Select(c => new CustomerNameSelection(c.OwnerName, c.OwnerCity, c.OwnerState, string.Empty, c.OwnerZip))).Where(c => c.CustomerName.HasCharacters() & (c.CustomerCity.HasCharacters() || c.CustomerState.HasCharacters() || c.CustomerZip.HasCharacters() || c.CustomerCountry.HasCharacters())).DistinctBy(c=>c.CustomerName).ToList();

            return tList;
        }
        /// <summary>
        /// Contractor records from all CreditInfo entries, including contact name, phone, fax and
        /// email. Entries are deduplicated by contractor name after filtering.
        /// </summary>
        public static List<CustomerNameInformation> GetContractorInfoList()
        {
            List<OrderHeader> list = StaticData.OrderInfoHeaders ?? new List<OrderHeader>();

            var tList = list.SelectMany(o => o.CreditInfo.Select(c => new CustomerNameInformation(c.Id, c.ContractorName, c.ContractorAddress, string.Empty, c.ContractorCity, c.ContractorState, string.Empty, c.ContractorZip, c.ContractorContactName, c.ContractorPhone, c.ContractorFax, c.ContractorEmail))).Where(c => c.CustomerName.HasCharacters() && (c.CustomerCity.HasCharacters() || c.CustomerState.HasCharacters() || c.CustomerZip.HasCharacters() || c.CustomerCountry.HasCharacters())).DistinctBy(c => c.CustomerName).ToList();

            return tList;
        }
        /// <summary>
        /// Unlike GetContractorInfoList, this applies the comparer-based Distinct before the
        /// name-and-location filter.
        /// </summary>
        public static List<CustomerNameSelection> GetContractorNameList()
        {
            List<OrderHeader> list = StaticData.OrderInfoHeaders ?? new List<OrderHeader>();

            CustomerNameSelectionEqualityComparer com = new CustomerNameSelectionEqualityComparer();

            var tList = list.SelectMany(o => o.CreditInfo.Select(c => new CustomerNameSelection(c.ContractorName, c.ContractorCity, c.ContractorState, string.Empty, c.ContractorZip))).Distinct(com).Where(c => c.CustomerName.HasCharacters() && (c.CustomerCity.HasCharacters() || c.CustomerState.HasCharacters() || c.CustomerZip.HasCharacters() || c.CustomerCountry.HasCharacters())).ToList();

            return tList;
        }
        /// <summary>
        /// Subcontractor counterpart of GetContractorInfoList, built from the SubContractor* fields
        /// of every CreditInfo entry.
        /// </summary>
        public static List<CustomerNameInformation> GetSubContractorInfoList()
        {
            List<OrderHeader> list = StaticData.OrderInfoHeaders ?? new List<OrderHeader>();


            var tList = list.SelectMany(o => o.CreditInfo.Select(c => new CustomerNameInformation(c.Id, c.SubContractorName, c.SubContractorAddress, string.Empty, c.SubContractorCity, c.SubContractorState, string.Empty, c.SubContractorZip, c.SubContractorContactName, c.SubContractorPhone, c.SubContractorFax, c.SubContractorEmail))).Where(c => c.CustomerName.HasCharacters() && (c.CustomerCity.HasCharacters() || c.CustomerState.HasCharacters() || c.CustomerZip.HasCharacters() || c.CustomerCountry.HasCharacters())).DistinctBy(c => c.CustomerName).ToList();

            return tList;
        }
        /// <summary>
        /// Subcontractor selection list. Here too, comparer-based Distinct runs before the filter.
        /// </summary>
        public static List<CustomerNameSelection> GetSubContractorNameList()
        {
            List<OrderHeader> list = StaticData.OrderInfoHeaders ?? new List<OrderHeader>();

            CustomerNameSelectionEqualityComparer com = new CustomerNameSelectionEqualityComparer();


            var tList = list.SelectMany(o => o.CreditInfo.Select(c => new CustomerNameSelection(c.SubContractorName, c.SubContractorCity, c.SubContractorState, string.Empty, c.SubContractorZip))).Distinct(com).Where(c => c.CustomerName.HasCharacters() && (c.CustomerCity.HasCharacters() || c.CustomerState.HasCharacters() || c.CustomerZip.HasCharacters() || c.CustomerCountry.HasCharacters())).ToList();

            return tList;
        }

        /// <summary>
        /// Returns a customer record for the header whose Id equals id. Every path returns an
        /// object, never null, so callers test for an empty result rather than null.
        /// </summary>
        public static CustomerNameInformation GetCustomerInformation(long id)
        {
            // Zero is treated as "no selection" and short-circuits before any search.
            if(id == 0) {
                return new CustomerNameInformation();
            }

            // OrderInfoHeaders being null makes header null here, which falls into the
            // empty-result branch below.
            var header = StaticData.OrderInfoHeaders?.Where(o => o.Id == id).FirstOrDefault();

            if (header == null) {
                return new CustomerNameInformation();
            }

            CustomerNameInformation info = new CustomerNameInformation(header.Id, header.CustomerName, header.CustomerAddress1, header.CustomerAddress2, header.CustomerCity, header.CustomerState, header.CustomerCountry, header.CustomerZip, header.CustomerContactName, header.CustomerTel, header.CustomerFax, header.CustomerEmail);

            return info;
        }
        /// <summary>
        /// Name lookup uses exact, case-sensitive string equality, and the first header with that
        /// customer name supplies all fields.
        /// </summary>
        public static CustomerNameInformation GetCustomerInformation(string customerName)
        {
            if(string.IsNullOrEmpty(customerName)) {
                return new CustomerNameInformation();
            }

            var header = StaticData.OrderInfoHeaders?.Where(o => o.CustomerName == customerName).FirstOrDefault();
            if (header == null) {
                return new CustomerNameInformation();
            }

            CustomerNameInformation info = new CustomerNameInformation(header.Id, header.CustomerName, header.CustomerAddress1, header.CustomerAddress2, header.CustomerCity, header.CustomerState, header.CustomerCountry, header.CustomerZip, header.CustomerContactName, header.CustomerTel, header.CustomerFax, header.CustomerEmail);

            return info;

        }
        /// <summary>
        /// Looks up by header Id and returns the Ship* fields; contact fields are always empty.
        /// </summary>
        public static CustomerNameInformation GetShippingInformation(long id)
        {
            if (id == 0) {
                return new CustomerNameInformation();
            }

            var header = StaticData.OrderInfoHeaders?.Where(o => o.Id == id).FirstOrDefault();
            if (header == null) {
                return new CustomerNameInformation();
            }
            CustomerNameInformation info = new CustomerNameInformation(header.Id, header.ShipName, header.ShipAddress1, header.ShipAddress2, header.ShipCity, header.ShipState, header.ShipCountry, header.ShipZip, string.Empty, string.Empty, string.Empty, string.Empty);

            return info;

        }
        /// <summary>
        /// Matches ShipName exactly against the given name, taking the first header found.
        /// </summary>
        public static CustomerNameInformation GetShippingInformation(string customerName)
        {
            if (string.IsNullOrEmpty(customerName)) {
                return new CustomerNameInformation();
            }

            var header = StaticData.OrderInfoHeaders?.Where(o => o.ShipName == customerName).FirstOrDefault();
            if (header == null) {
                return new CustomerNameInformation();
            }
            CustomerNameInformation info = new CustomerNameInformation(header.Id, header.ShipName, header.ShipAddress1, header.ShipAddress2, header.ShipCity, header.ShipState, header.ShipCountry, header.ShipZip, string.Empty, string.Empty, string.Empty, string.Empty);

            return info;

        }
        /// <summary>
        /// Engineer fields of the header with this Id; contact fields are left empty.
        /// </summary>
        public static CustomerNameInformation GetEngineerInformation(long id)
        {
            if (id == 0) {
                return new CustomerNameInformation();
            }

            var header = StaticData.OrderInfoHeaders?.Where(o => o.Id == id).FirstOrDefault();
            if (header == null) {
                return new CustomerNameInformation();
            }
            CustomerNameInformation info = new CustomerNameInformation(header.Id, header.EngName, header.EngAddress1, header.EngAddress2, header.EngCity, header.EngState, header.EngCountry, header.EngZip, string.Empty, string.Empty, string.Empty, string.Empty);

            return info;

        }
        /// <summary>
        /// Exact match on EngName; the first header in list order wins.
        /// </summary>
        public static CustomerNameInformation GetEngineerInformation(string customerName)
        {
            if (string.IsNullOrEmpty(customerName)) {
                return new CustomerNameInformation();
            }

            var header = StaticData.OrderInfoHeaders?.Where(o => o.EngName == customerName).FirstOrDefault();
            if (header == null) {
                return new CustomerNameInformation();
            }
            CustomerNameInformation info = new CustomerNameInformation(header.Id, header.EngName, header.EngAddress1, header.EngAddress2, header.EngCity, header.EngState, header.EngCountry, header.EngZip, string.Empty, string.Empty, string.Empty, string.Empty);

            return info;

        }
        /// <summary>
        /// Unlike the header lookups, id is matched against CreditInfo ids across all headers, not
        /// against header Ids.
        /// </summary>
        public static CustomerNameInformation GetPropertyOwnerInformation(long id)
        {
            if (id == 0) {
                return new CustomerNameInformation();
            }

            // Null CreditInfo entries are skipped explicitly here before their Id is read.
            var credInfo = StaticData.OrderInfoHeaders?.SelectMany(o => o.CreditInfo.Where(c => c != null && c.Id == id).Select(c => c)).FirstOrDefault();

            if (credInfo == null) {
                return new CustomerNameInformation();
            }
            // Country is left empty, and the contact name comes from PrimeContractorContactName
            // rather than an owner field.
            CustomerNameInformation info = new CustomerNameInformation(credInfo.Id, credInfo.OwnerName, credInfo.OwnerAddress, string.Empty, credInfo.OwnerCity, credInfo.OwnerState, string.Empty, credInfo.OwnerZip, credInfo.PrimeContractorContactName, credInfo.OwnerPhone, credInfo.OwnerFax, credInfo.OwnerEmail);

            return info;

        }
        /// <summary>
        /// Owner name matching here trims both sides and lowercases them, so " Acme " and "acme"
        /// match, unlike the exact matching used by the other name lookups.
        /// </summary>
        public static CustomerNameInformation GetPropertyOwnerInformation(string customerName)
        {
            if (string.IsNullOrEmpty(customerName)) {
                return new CustomerNameInformation();
            }

            // ToLower uses the current culture, so how letters compare case-insensitively follows
            // that culture. Null entries and null owner names compare as not equal and are passed
            // over.
            var credInfo = StaticData.OrderInfoHeaders?.SelectMany(o => o.CreditInfo.Where(c => c?.OwnerName?.Trim().ToLower() == customerName.Trim().ToLower()).Select(c => c)).FirstOrDefault();

            if (credInfo == null) {
                return new CustomerNameInformation();
            }
            // This overload fills country from SuretyCountry, whereas the id overload leaves
            // country empty.
            CustomerNameInformation info = new CustomerNameInformation(credInfo.Id, credInfo.OwnerName, credInfo.OwnerAddress, string.Empty, credInfo.OwnerCity, credInfo.OwnerState, credInfo.SuretyCountry, credInfo.OwnerZip, credInfo.PrimeContractorContactName, credInfo.OwnerPhone, credInfo.OwnerFax, credInfo.OwnerEmail);

            return info;

        }
        /// <summary>
        /// Searches CreditInfo ids across all headers and returns the contractor fields of the
        /// first match.
        /// </summary>
        public static CustomerNameInformation GetContractorInformation(long id)
        {
            if (id == 0) {
                return new CustomerNameInformation();
            }

            var credInfo = StaticData.OrderInfoHeaders?.SelectMany(o => o.CreditInfo.Where(c => c.Id == id).Select(c => c)).FirstOrDefault();

            if (credInfo == null) {
                return new CustomerNameInformation();
            }
            CustomerNameInformation info = new CustomerNameInformation(credInfo.Id, credInfo.ContractorName, credInfo.ContractorAddress, string.Empty, credInfo.ContractorCity, credInfo.ContractorState, string.Empty, credInfo.ContractorZip, credInfo.ContractorContactName, credInfo.ContractorPhone, credInfo.ContractorFax, credInfo.ContractorEmail);

            return info;

        }
        /// <summary>
        /// Exact, case-sensitive match on ContractorName; null or empty input returns an empty
        /// record without searching.
        /// </summary>
        public static CustomerNameInformation GetContractorInformation(string customerName)
        {
            if (!string.IsNullOrEmpty(customerName)) {
                var credInfo = StaticData.OrderInfoHeaders?.SelectMany(o => o.CreditInfo.Where(c => c.ContractorName == customerName).Select(c => c)).FirstOrDefault();

                if (credInfo == null) {
                    return new CustomerNameInformation();
                }
                CustomerNameInformation info = new CustomerNameInformation(credInfo.Id, credInfo.ContractorName, credInfo.ContractorAddress, string.Empty, credInfo.ContractorCity, credInfo.ContractorState, string.Empty, credInfo.ContractorZip, credInfo.ContractorContactName, credInfo.ContractorPhone, credInfo.ContractorFax, credInfo.ContractorEmail);

                return info;
            }
            else {
                return new CustomerNameInformation();
            }
        }
        /// <summary>
        /// Same CreditInfo id search as GetContractorInformation(long), returning the subcontractor
        /// fields instead.
        /// </summary>
        public static CustomerNameInformation GetSubContractorInformation(long id)
        {
            if (id == 0) {
                return new CustomerNameInformation();
            }

            var credInfo = StaticData.OrderInfoHeaders?.SelectMany(o => o.CreditInfo.Where(c => c.Id == id).Select(c => c)).FirstOrDefault();

            if (credInfo == null) {
                return new CustomerNameInformation();
            }
            CustomerNameInformation info = new CustomerNameInformation(credInfo.Id, credInfo.SubContractorName, credInfo.SubContractorAddress, string.Empty, credInfo.SubContractorCity, credInfo.SubContractorState, string.Empty, credInfo.SubContractorZip, credInfo.SubContractorContactName, credInfo.SubContractorPhone, credInfo.SubContractorFax, credInfo.SubContractorEmail);

            return info;

        }
        /// <summary>
        /// Exact match on SubContractorName; the first CreditInfo found across headers, in list
        /// order, is used.
        /// </summary>
        public static CustomerNameInformation GetSubContractorInformation(string customerName)
        {
            if (!string.IsNullOrEmpty(customerName)) {
                var credInfo = StaticData.OrderInfoHeaders?.SelectMany(o => o.CreditInfo.Where(c => c.SubContractorName == customerName).Select(c => c)).FirstOrDefault();

                if (credInfo == null) {
                    return new CustomerNameInformation();
                }
                CustomerNameInformation info = new CustomerNameInformation(credInfo.Id, credInfo.SubContractorName, credInfo.SubContractorAddress, string.Empty, credInfo.SubContractorCity, credInfo.SubContractorState, string.Empty, credInfo.SubContractorZip, credInfo.SubContractorContactName, credInfo.SubContractorPhone, credInfo.SubContractorFax, credInfo.SubContractorEmail);

                return info;
            }
            else {
                return new CustomerNameInformation();
            }
        }
        
        /// <summary>
        /// Returns the prime-contractor fields of the first CreditInfo under the header whose Id is
        /// jobId; jobId of zero or below yields an empty record.
        /// </summary>
        public static CustomerNameInformation GetSubSubContractorInformation(long jobId, string orderGuid)
        {
            if (jobId > 0) {
                // Only the first CreditInfo entry of the matching header is used, even if the
                // header has several.
                var credInfo = StaticData.OrderInfoHeaders.Where(h=>h.Id == jobId).FirstOrDefault()?.CreditInfo?.FirstOrDefault();
                if(credInfo == null) {
                    // When no header or entry is found, a new CreditInfo is built from orderGuid.
                    // Guid.Parse throws if orderGuid is null or not a valid GUID string, so
                    // callers reaching this path must pass one.
                    credInfo = new CreditInfo(Guid.Parse(orderGuid));
                }

                if (credInfo == null) {
                    return new CustomerNameInformation();
                }
                // Country comes from PrimeContractorCountry, so this is the only CreditInfo
                // mapping here that fills every address field except Address2.
                CustomerNameInformation info = new CustomerNameInformation(credInfo.Id, credInfo.PrimeContractorName, credInfo.PrimeContractorAddress, string.Empty, credInfo.PrimeContractorCity, credInfo.PrimeContractorState, credInfo.PrimeContractorCountry, credInfo.PrimeContractorZip, credInfo.PrimeContractorContactName, credInfo.PrimeContractorPhone, credInfo.PrimeContractorFax, credInfo.PrimeContractorEmail);

                return info;
            }
            else {
                return new CustomerNameInformation();
            }
        }
        /// <summary>
        /// Finds the CreditInfo whose OrderGUID string equals orderGuid exactly and returns its
        /// job-location address. The name and contact fields are empty.
        /// </summary>
        public static CustomerNameInformation GetJobLocation(string orderGuid)
        {
            if (string.IsNullOrEmpty(orderGuid)) {
                return new CustomerNameInformation();
            }

            var credInfo = StaticData.OrderInfoHeaders?.SelectMany(o => o.CreditInfo.Where(c => c.OrderGUID == orderGuid).Select(c => c)).FirstOrDefault();

            if (credInfo == null) {
                return new CustomerNameInformation();
            }
            CustomerNameInformation info = new CustomerNameInformation(credInfo.Id, string.Empty, credInfo.JobLocationAddress, string.Empty, credInfo.JobLocationCity, credInfo.JobLocationState, string.Empty, credInfo.JobLocationZip, string.Empty, string.Empty, string.Empty, string.Empty);

            return info;

        }
        /// <summary>
        /// Computes an order's rep total as the sum of three parts: the non-recycled detail lines
        /// (box price), the four net item prices, and the shipping charge. On direct-sell orders it
        /// adds an adjustment on top.
        /// </summary>
        public static decimal CalculateTotalRepPrice(OrderHeader order)
        {
            // When order is null, this starting value is returned unchanged.
            decimal output = 888888;
            if (order != null) {
                decimal _boxPrice = 0;

                // An empty or null ShippingCharge string counts as zero; otherwise it is converted
                // with the ToDecimal extension.
                decimal _boxShipPrice = string.IsNullOrEmpty(order.ShippingCharge) ? 0 : order.ShippingCharge.ToDecimal();

                // Only the first job scenario is priced. First() throws InvalidOperationException
                // if JobScenarios is empty, so an order must have at least one.
                foreach (OrderDetail od in order.JobScenarios.First().OrderDetails) {
                    // Lines with IsRecycled equal to 1 contribute nothing; every other line adds
                    // RepPrice times OrdQty. Example: qty 2 at 50 plus qty 1 at 100 gives a box
                    // price of 200.
                    if (od.IsRecycled != 1)
                        _boxPrice += od.RepPrice * od.OrdQty;
                }

                //calculate if order is direct sell order
                decimal _totalOrderPrice = order.NetItem1_Price + order.NetItem2_Price + order.NetItem3_Price + order.NetItem4_Price;

                // Non-direct-sell orders skip all adjustments and get the plain sum.
                if (order.DirectSell != 0) {
                    // The adjustments are tried in order of priority: a nonzero MarkUp wins over
                    // RepCommission, and both win over RepTotalOrderPrice. Only one of them is
                    // ever applied.
                    if (order.MarkUp != 0) {
                        // The markup fee is the box price scaled by MarkUp / 100, so it applies
                        // only to the detail lines, not to net items or shipping.
                        decimal _markufee = _boxPrice * (order.MarkUp / 100);
                        output = _boxPrice + _markufee + _totalOrderPrice + _boxShipPrice;
                    }
                    else if (order.RepCommission.ToDecimal() != 0) {
                        // RepCommission is a string, converted and added as a flat amount rather
                        // than as a rate.
                        decimal _comfee = order.RepCommission.ToDecimal();
                        output = _boxPrice + _comfee + _totalOrderPrice + _boxShipPrice;
                    }
                    else if (order.RepTotalOrderPrice != decimal.Zero) {
                        // RepTotalOrderPrice acts as a floor that can raise the total but never
                        // lower it. Example: box 200, net items 50 and shipping 15 give 265. A
                        // RepTotalOrderPrice of 300 yields 300, while 250 yields 265.
                        if (order.RepTotalOrderPrice > _boxPrice + _totalOrderPrice + _boxShipPrice) {
                            output = order.RepTotalOrderPrice;
                        }
                        else {
                            output = _boxPrice + _totalOrderPrice + _boxShipPrice;
                        }
                    }
                    else {
                        // A direct-sell order with no markup, commission or rep total falls back
                        // to the plain sum.
                        output = _boxPrice + _totalOrderPrice + _boxShipPrice;
                    }
                }
                else {
                    output = _boxPrice + _totalOrderPrice + _boxShipPrice;
                }
            }

            return output;
        }
        /// <summary>
        /// Returns order headers whose activity falls within the given range. The result is null
        /// when the repository load fails or returns something other than a
        /// List&lt;OrderHeader&gt;.
        /// </summary>
        public static List<OrderHeader>? GetOrderHeaderByActivityDate(long startDate = 0, long endDate = 0)
        {
            List<OrderHeader>? output;

            // If either bound is zero, both bounds are replaced with the defaults from
            // Auxiliary.ReturnStartEndDates, so a single given bound is discarded.
            if (startDate == 0 || endDate == 0) {
                var defaultDates = Auxiliary.ReturnStartEndDates();
                startDate = defaultDates.Item1; endDate = defaultDates.Item2;
            }

            output = null;
            // Only the first successful call hits the repository. Later calls filter the cached
            // list, so they can only return headers that the first load's date range brought in.
            if (_orderHeaders == null) {
                var dbResult = DataService.OrderRepo.GetOrderHeadersByDate(startDate, endDate);
                // A ResultCode above zero is treated as success. Any other code leaves output null
                // and the cache untouched, so the next call queries again.
                if (dbResult.ResultCode > 0) {
                    // The as-cast yields null if Result is not a List<OrderHeader>. In that case
                    // the cache stays null too, and the next call reloads.
                    output = dbResult.Result as List<OrderHeader>;
                    _orderHeaders = output;
                }
                else {
                    // Only an Exception stored in Result is logged; other failure payloads are
                    // dropped silently.
                    if(dbResult.Result is Exception dbEx) {
                        Log.Error(dbEx, "[GetOrderHeaderByActivityDate]");
                    }
                }
            }
            else {
                // Headers without a LastModifiedDate are excluded, and both bounds are inclusive.
                // Example: with bounds 100 and 200, dates 100 and 200 are kept and 201 is not.
                output = _orderHeaders.Where(o => o.LastModifiedDate.HasValue && o.LastModifiedDate.Value >= startDate && o.LastModifiedDate.Value <= endDate).ToList();
            }


            return output;
        }
    }
}
