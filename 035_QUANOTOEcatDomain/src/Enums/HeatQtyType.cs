/*
 * Letters run 0 to 24, skipping I; None is 25 and MBH is 26.
 */
namespace QUANOTO.Ecat.Domain.Enums;

public enum HeatQtyType
{
    A, B, C, D, E, F, G, H, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, None, MBH
}
