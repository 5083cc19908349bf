/*
 * Bit flags that choose which dimension and annotation kinds a drawing includes. Values combine
 * with bitwise OR. All is its own bit rather than the union of the other flags, and Grams shares
 * Weight's bit, so the two cannot be told apart.
 */
namespace QUANOTO.Platform.Drawing.Enum;

[Flags]
public enum DimensionTypes
{
    NoDimensions             = 0,
    OverallDimensions        = 1,
    SupplementalDimensions   = 2,
    ModuleDimensions         = 4,
    OpeningDimensions        = 8,
    CGDimensions             = 16,
    Notes                    = 32,
    BlockText                = 64,
    DebugText                = 128,
    ShippingSplitDim         = 256,
    ShippingSplitCG          = 512,
    All                      = 65536,
    A_Plus_DP                = 131072,
    Fan_Configuration        = 262144,
    BasePlate                = 524288,
    Weight                   = 1048576,
    Grams                    = Weight
}
