/*
 * Tests Module1's native helpers through raw memory: reference-counted pointer holders,
 * VideoCapture assignment, buffer reuse in ComputeCrossingRatio and the segment node allocator.
 * Structures are zeroed blocks from Native.New, with fields written at fixed byte offsets. A free
 * is detected by requesting a block of the same size and checking that the same address comes
 * back. The shared "Module1" collection keeps these tests from running in parallel with other
 * classes that touch the same module.
 */
using System;
using System.Linq;
using Xunit;

namespace formTest.Tests
{
    [Collection("Module1")]
    public unsafe class NativeTests
    {
        /// <summary>
        /// Builds an 8-byte holder that points to a 24-byte target in its first 4 bytes and to a
        /// counter set to 1 in its next 4, like the sole owner of an object.
        /// </summary>
        private static cv.ll* NewPtr(out byte* target, out int* counter)
        {
            target = Native.New(24);
            counter = (int*) Native.New(4);
            *counter = 1;
            var ptr = (cv.ll*) Native.New(8);
            *(int*) ptr = Native.Address(target);
            *(int*) ((byte*) ptr + 4) = Native.Address(counter);
            return ptr;
        }

        [Fact]
        public void PtrHoldersShareOneCounterAndTheLastDeletesTheObject()
        {
            var first = NewPtr(out var target, out var counter);
            // A zeroed holder stands for an empty one.
            var second = (cv.ll*) Native.New(8);
            Module1.PtrAssign(second, first);
            Assert.Equal(2, *counter);
            // Releasing one of two holders lowers the count to 1, zeroes all 8 bytes of that
            // holder and leaves the target allocated.
            Module1.PtrRelease(first);
            Assert.Equal(1, *counter);
            Assert.Equal(0L, *(long*) first);
            Assert.False(Native.IsFreed(target, 24));
            // Releasing the last holder frees both the target and the counter.
            Module1.PtrRelease(second);
            Assert.True(Native.IsFreed(target, 24));
            Assert.True(Native.IsFreed(counter, 4));
        }

        [Fact]
        public void VideoCaptureAssignSharesTheInnerPointerAndLetsGoOfItsOwn()
        {
            // The holder sits at byte offset 4 of each 12-byte capture.
            var self = (cv.VideoCapture*) Native.New(12);
            var other = (cv.VideoCapture*) Native.New(12);
            var own = NewPtr(out var ownTarget, out var ownCounter);
            var shared = NewPtr(out var sharedTarget, out var sharedCounter);
            *(long*) ((byte*) self + 4) = *(long*) own;
            *(long*) ((byte*) other + 4) = *(long*) shared;
            // Self now holds the shared target, whose count rises to 2, and its old holder's count
            // falls from 1, so its target and counter are freed.
            Module1.VideoCaptureAssign(self, other);
            Assert.Equal(2, *sharedCounter);
            Assert.Equal(Native.Address(sharedTarget), *(int*) ((byte*) self + 4));
            Assert.True(Native.IsFreed(ownTarget, 24));
            Assert.True(Native.IsFreed(ownCounter, 4));
        }

        [Fact]
        public void ComputeCrossingRatioGivesItsBuffersBackOnEveryRegion()
        {
            // Two 16-byte blocks are taken and given back. After 1000 calls the next two requests
            // must return the same pair, in either order, which holds only if every call returned
            // what it took.
            var blocks = new[] { (long) Module1.bbs(16), (long) Module1.bbs(16) };
            Module1.bbu((void*) blocks[1]);
            Module1.bbu((void*) blocks[0]);
            var image = new short[10 * 4];
            var region = (dd.RegionInfo*) Native.New(56);
            // Bounds 0..9 by 0..3 cover the whole 10 by 4 image.
            Module1.RegionSetBounds(region, 0, 0, 9, 3);
            fixed (short* pixels = image)
                for (var label = 0; label < 1000; label++)
                {
                    // Each round stamps its label into one of the 40 pixels, so every call sees a
                    // region containing its result label.
                    image[label % image.Length] = (short) label;
                    Module1.RegionSetResult(region, (short) label);
                    Module1.ComputeCrossingRatio(region, pixels, 3, 10, 0f);
                }
            var after = new[] { (long) Module1.bbs(16), (long) Module1.bbs(16) };
            Assert.Equal(blocks.OrderBy(b => b), after.OrderBy(b => b));
        }

        [Fact]
        public void NodeAllocatorHandsOutLowMemoryThatDeleteTakesBack()
        {
            // One node must come from a nonzero address below 4 GiB.
            var node = Module1.SegmentNodeAllocatorAllocate(null, 1U);
            Assert.True((ulong) node != 0UL && (ulong) node < 1UL << 32);
            Module1.delete(node);
            // After delete, the same block is handed out again.
            Assert.True(node == Module1.SegmentNodeAllocatorAllocate(null, 1U));
            // A request this large yields null instead of a block.
            Assert.True(Module1.SegmentNodeAllocatorAllocate(null, 357913942U) == null);
        }
    }
}
