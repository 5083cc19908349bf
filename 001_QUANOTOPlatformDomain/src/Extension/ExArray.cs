/*
 * Provides an equality search over arrays and a cursor that walks every index tuple of an array of
 * any rank.
 */
namespace QUANOTO.Platform.Domain.Extension;

internal static class ExArray
{
    public static bool Contains<T>(this T[] values, T value) where T: IEquatable<T>
    {
        foreach (T v in values)
        {
            if (v.Equals(value))
                return true;
        }
        return false;
    }
}

internal class ArrayTraverse
{
    public int[] Position;
    private readonly int[] maxLengths;

    public ArrayTraverse(Array array)
    {
        maxLengths = new int[array.Rank];
        for (var i = 0; i < array.Rank; ++i)
        {
            maxLengths[i] = array.GetLength(i) - 1;
        }
        Position = new int[array.Rank];
    }

    /// <summary>
    /// Steps like an odometer with dimension 0 turning fastest: a 2x2 array gives [0,0], [1,0],
    /// [0,1], [1,1], then false, so the caller reads Position before each Step.
    /// </summary>
    public bool Step()
    {
        for (var i = 0; i < Position.Length; ++i)
        {
            if (Position[i] < maxLengths[i])
            {
                Position[i]++;
                for (var j = 0; j < i; j++)
                {
                    Position[j] = 0;
                }
                return true;
            }
        }
        return false;
    }
}
