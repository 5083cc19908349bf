/*
 * Pairs a set of five strings (Gen, FsType, Size, CatCode, Val) with a matching set of the same
 * five fields prefixed Ref, as one DomainObject record. Every value may be null.
 */
using QUANOTO.DataAccess.Models;

namespace QUANOTO.DataAccess.Repository.Models.UnitData;
/// <summary>
/// Holds the data to set the default capacities
/// </summary>
public class SplitCatCodeXRef : DomainObject
{
    public string? Gen { get; set; }
    public string? FsType { get; set; }
    public string? Size { get; set; }
    public string? CatCode { get; set; }
    public string? Val { get; set; }
    public string? RefGen { get; set; }
    public string? RefFsType { get; set; }
    public string? RefSize { get; set; }
    public string? RefCatCode { get; set; }
    public string? RefVal { get; set; }
}
