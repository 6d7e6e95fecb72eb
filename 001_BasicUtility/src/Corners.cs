/*
 * Corner bit flags for a rectangle, with None and masks that combine all four corners or the two
 * corners of each side.
 */
namespace BasicUtility
{
    internal enum Corners
    {
        None = 0,
        NorthWest = 1 << 1,
        NorthEast = 1 << 2,
        SouthEast = 1 << 3,
        SouthWest = 1 << 4,
        All = NorthWest | NorthEast | SouthEast | SouthWest,
        North = NorthWest | NorthEast,
        South = SouthWest | SouthEast,
        East = NorthEast | SouthEast,
        West = NorthWest | SouthWest
    }
}
