using System.Numerics;

namespace FenleDor
{
    public static class EnumEx
    {
        /// <summary>
        /// The number of flags set in a flags value.
        /// </summary>
        public static int GetSetFlagCount(int flags)
        {
            return BitOperations.PopCount((uint)flags);
        }
    }
}
