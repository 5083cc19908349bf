/*
 * Line item of a forecasting snapshot job. The job conversion fills it from a working line item,
 * copying quantity, gen, description, tag, total, FS type and multiplier, and sets both ids to 0.
 */
namespace QUANOTO.EcatCloud.Application.Models
{
  public class ForecastingSnapshotLineItem
  {
    public int Id { get; set; }
    public int SnapshotJobId { get; set; }
    public int? Quantity { get; set; }
    public string Gen { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string Tag { get; set; } = string.Empty;
    public decimal? Total { get; set; }
    public string FsType { get; set; } = string.Empty;
    public string ModelLumpDefinitionId { get; set; } = string.Empty; //ModelLumpDefinitionId
    public decimal? ForecastTotal { get; set; }
    public decimal? Multiplier { get; set; }
  }
}
