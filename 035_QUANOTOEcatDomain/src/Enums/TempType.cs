/*
 * Five temperature contexts numbered 0 to 4, with Heating first.
 */
namespace QUANOTO.Ecat.Domain.Enums;

public enum TempType { Heating, Cooling, Chiller, Chilled, Ambient }
