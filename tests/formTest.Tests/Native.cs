// Test helper: zeroed memory from the native library's new, below 2 GiB as the 32-bit slots need.
namespace formTest.Tests
{
    internal static unsafe class Native
    {
        internal static byte* New(uint size)
        {
            var memory = (byte*) Module1.@new(size);
            for (var i = 0; i < size; i++)
                memory[i] = 0;
            return memory;
        }

        internal static int Address(void* pointer) => checked((int) (long) pointer);

        /// <summary>True when the next block of this size is the given one, as after its free.</summary>
        internal static bool IsFreed(void* block, uint size) => Module1.@new(size) == block;
    }
}
