/*
 * Base for report models that carries a header with address and version text and a footer with
 * last-modified text, and exposes them through flat read-only properties. The constructors either
 * start with defaults or fill the versions and modified info from an order header or from explicit
 * values.
 */
using QUANOTO.DataAccess.Repository.Models.Domain;
using Serilog;
using DomainEnums = QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Ecat.Reporting
{
    public abstract class BaseReportModel
    {
        public string Address => Header.Address;
        public string Version => Header.Version;
        /// <summary>
        /// The null-forgiving reads assume a filled footer; after the parameterless constructor
        /// these return null.
        /// </summary>
        public string LastModifiedBy => Footer.OrderLastModifiedBy!;
        public string LastModifiedDateTime => Footer.OrderLastModifiedDateTime!;

        public ReportHeaderDetail Header { get; set; }
        public ReportFooterDetail Footer { get; set; }

        public BaseReportModel()
        {
            Header = new();
            Footer = new();
        }
        /// <summary>
        /// The date is formatted to text inside ReportFooterDetail, so the footer keeps no
        /// DateTime.
        /// </summary>
        public BaseReportModel(OrderHeaderModel oh)
        {
            Header = new(
                versionApp: oh.AppVersion,
                versionPricing: oh.PriceVersion);
            Footer = new(
                orderLastModifiedBy: oh.LastModifiedBy,
                orderLastModifiedDateTime: oh.LastModifiedDateTime);
        }
        public BaseReportModel(string versionApp, string versionPricing, string orderLastModifiedBy, DateTime orderLastModifiedDateTime)
        {
            Header = new(
                versionApp: versionApp,
                versionPricing: versionPricing);
            Footer = new(
                orderLastModifiedBy: orderLastModifiedBy,
                orderLastModifiedDateTime: orderLastModifiedDateTime);
        }
    }
}
