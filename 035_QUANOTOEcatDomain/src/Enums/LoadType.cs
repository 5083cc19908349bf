/*
 * Two load cases; FullLoad is 0 and so the default.
 */
namespace QUANOTO.Ecat.Domain.Enums;

public enum LoadType { FullLoad, PartialLoad }
