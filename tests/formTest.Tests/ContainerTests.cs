/*
 * Builds each record by hand in memory from Native.New and runs Module1's string, list, region,
 * queue, buffer and Mat helpers on it, at the byte offsets given in std.cs, dd.cs and cv.cs.
 * Native.IsFreed checks which blocks were freed. The offsets written here must change along with
 * any change to those layouts.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace formTest.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time. ListsFreeEveryNodeAndTheirHead needs
    /// its five allocations to come straight after its frees.
    /// </summary>
    [Collection("Module1")]
    public unsafe class ContainerTests
    {
        private static sbyte* Chars(string text)
        {
            // Allocates Length + 1 bytes, one per character and one past the end. The (sbyte) cast
            // keeps only the low byte, so the helpers get ASCII text.
            var chars = (sbyte*) Native.New((uint) text.Length + 1U);
            for (var i = 0; i < text.Length; i++)
                chars[i] = (sbyte) text[i];
            return chars;
        }

        private static string Text(std.basic_string* text) => new string(Module1.StringData(text), 0, (int) Module1.StringSize(text));

        private static int Capacity(std.basic_string* text) => *(int*) ((byte*) text + 20);

        [Fact]
        public void StringsKeepShortTextInlineAndLongTextInABufferOfTheirOwn()
        {
            const string longText = "a string long enough for a buffer of its own";
            var shortString = Module1.StringCtor((std.basic_string*) Native.New(24), Chars("short"));
            var longString = Module1.StringCtor((std.basic_string*) Native.New(24), Chars(longText));
            var copy = Module1.StringCtor((std.basic_string*) Native.New(24), longString);
            Assert.Equal("short", Text(shortString));
            Assert.Equal(15, Capacity(shortString));
            Assert.True(Module1.StringData(shortString) == (sbyte*) shortString);
            Assert.Equal(longText, Text(longString));
            Assert.True(Capacity(longString) >= longText.Length);
            Assert.Equal(longText, Text(copy));
            Assert.True(Module1.StringData(copy) != Module1.StringData(longString));

            // The source lies inside the string's own characters: the 35 characters from index 9
            // on move down over its start.
            Module1.StringAssign(longString, Module1.StringData(longString) + 9);
            Assert.Equal(longText.Substring(9), Text(longString));
            Module1.StringAssign(shortString, Module1.StringData(shortString) + 2);
            Assert.Equal("ort", Text(shortString));

            var buffer = Module1.StringData(copy);
            Module1.StringDtor(copy);
            Assert.Equal(0U, Module1.StringSize(copy));
            Assert.Equal(15, Capacity(copy));
            // The freed size checked is the text plus its terminator: 44 + 1 = 45 bytes.
            Assert.True(Native.IsFreed(buffer, (uint) longText.Length + 1U));
        }

        [Fact]
        public void ListsFreeEveryNodeAndTheirHead()
        {
            var list = Module1.SegmentListCtor((std.ew*) Native.New(8));
            var regions = Module1.RegionListCtor((std.fx*) Native.New(8));
            var head = (int*) *(int*) list;
            // A new list's head node links to itself both ways, as a node bought with null links
            // does.
            Assert.Equal(Native.Address(head), head[0]);
            Assert.Equal(Native.Address(head), head[1]);
            var nodes = new List<long> { (long) head };
            // Links three nodes in at the back by hand: each points forward to the head and back
            // to the old last node, and that node then points to it.
            for (var i = 0; i < 3; i++)
            {
                var node = (int*) Module1.SegmentNodeAllocatorAllocate(null, 1U);
                node[0] = Native.Address(head);
                node[1] = head[1];
                ((int*) head[1])[0] = Native.Address(node);
                head[1] = Native.Address(node);
                nodes.Add((long) node);
            }
            nodes.Add(*(int*) regions);
            Module1.SegmentListDtor(list);
            Assert.Equal(0L, *(long*) list);
            Module1.RegionListDtor(regions);
            // Five fresh nodes must come back at exactly the five freed addresses, in any order,
            // so both Dtors must have given every node and head back to the node allocator.
            var reused = Enumerable.Range(0, 5).Select(i => (long) Module1.SegmentNodeAllocatorAllocate(null, 1U));
            Assert.Equal(nodes.OrderBy(n => n), reused.OrderBy(n => n));
        }

        [Fact]
        public void RegionDeletingDtorTearsDownTheSegmentsAndFreesOnlyWithBitZero()
        {
            var kept = (dd.RegionInfo*) Native.New(56);
            var freed = (dd.RegionInfo*) Native.New(56);
            Module1.SegmentListCtor(Module1.RegionGetSegments(kept));
            Module1.SegmentListCtor(Module1.RegionGetSegments(freed));
            var head = *(int*) Module1.RegionGetSegments(kept);
            // Flag 0 tears down the list but keeps the region and returns it. Flag 1 also frees
            // the region's 56 bytes.
            Assert.True(Module1.RegionDeletingDtor(kept, 0U) == kept);
            Assert.Equal(0L, *(long*) Module1.RegionGetSegments(kept));
            Assert.True(Native.IsFreed((void*) head, 12));
            Module1.RegionDeletingDtor(freed, 1U);
            Assert.True(Native.IsFreed(freed, 56));
            Assert.False(Native.IsFreed(kept, 56));
        }

        [Fact]
        public void SegmentQueueKeepsItsOrderAcrossBlocksAndMapGrowths()
        {
            var queue = Module1.SegmentQueueCtor((std.ev*) Native.New(20));
            var iterator = (std.js*) Native.New(12);
            *(int*) iterator = *(int*) queue;
            int front = 1, back = 1;
            // Each push copies the word at &back, so the queue holds the numbers themselves rather
            // than addresses.
            for (; back <= 30; back++)
                Module1.SegmentQueuePush(queue, (dd.RasterSegment**) &back);
            for (; front <= 20; front++)
                Module1.SegmentQueuePop(queue);
            for (; back <= 70; back++)
                Module1.SegmentQueuePush(queue, (dd.RasterSegment**) &back);
            // Twenty pops leave the front at offset 20 (block 5), and the pushes then reach offset
            // 69 (block 17). By DequePushBack's rule the map of 8 doubles once, when block 13
            // comes up 8 blocks past block 5. A map of 16 covers the rest.
            Assert.Equal(16, *(int*) ((byte*) queue + 8));
            Assert.Equal(50U, Module1.SegmentQueueSize(queue));
            for (; front < back; front++)
            {
                *(int*) ((byte*) iterator + 8) = *(int*) ((byte*) queue + 12);
                Assert.Equal(front, *(int*) Module1.SegmentDequeIteratorDeref(iterator));
                Module1.SegmentQueuePop(queue);
            }
            Assert.Equal(0U, Module1.SegmentQueueSize(queue));
            Assert.Equal(0, *(int*) ((byte*) queue + 12));
        }

        [Fact]
        public void BufferCopyOwnsACopyOfItsOwn()
        {
            var source = (std.et*) Native.New(8);
            var bytes = Native.New(3);
            bytes[0] = 1;
            bytes[1] = 2;
            bytes[2] = 3;
            *(int*) source = Native.Address(bytes);
            *(int*) ((byte*) source + 4) = 3;
            var copy = Module1.BufferCopy((std.et*) Native.New(8), source);
            bytes[1] = 9;
            var copied = (byte*) *(int*) copy;
            Assert.Equal(3U, Module1.BufferSize(copy));
            Assert.Equal(new byte[] { 1, 2, 3 }, new[] { copied[0], copied[1], copied[2] });
        }

        [Fact]
        public void MatDtorFreesSharedDataWithTheLastReferenceAndASeparateStepArray()
        {
            var data = Native.New(64);
            var counter = (int*) (data + 60);
            *counter = 2;
            var steps = Native.New(8);
            var mats = new[] { (cv.Mat*) Native.New(56), (cv.Mat*) Native.New(56) };
            // Each Mat gets data (+16) and datastart (+24) on the shared block, the shared count
            // at +20, and a step pointer at +44 to its own inline buffer at +48. Only the second
            // Mat's step pointer is then moved to the separate array.
            foreach (var mat in mats)
            {
                Module1.MatCtor(mat);
                Assert.Equal(0, Module1.MatType(mat));
                Assert.Equal(1, Module1.MatChannels(mat));
                *(int*) ((byte*) mat + 16) = *(int*) ((byte*) mat + 24) = Native.Address(data);
                *(int*) ((byte*) mat + 20) = Native.Address(counter);
                *(int*) ((byte*) mat + 44) = Native.Address((byte*) mat + 48);
            }
            *(int*) ((byte*) mats[1] + 44) = Native.Address(steps);
            *(int*) mats[1] = 16;
            // In OpenCV's type word, 16 is depth 0 with (16 >> 3) + 1 = 3 channels.
            Assert.Equal(16, Module1.MatType(mats[1]));
            Assert.Equal(3, Module1.MatChannels(mats[1]));

            // The first release only takes the count from 2 to 1. MatRelease frees only when the
            // decrement reports that the count was 1.
            Module1.MatDtor(mats[0]);
            Assert.Equal(1, *counter);
            Assert.Equal(0L, *(long*) ((byte*) mats[0] + 16));
            Assert.False(Native.IsFreed(data, 64));
            Module1.MatDtor(mats[1]);
            // The test expects the last reference to free the block through datastart, and a step
            // pointer that points away from the inline buffer at +48 to be freed along with it.
            Assert.True(Native.IsFreed(data, 64));
            Assert.True(Native.IsFreed(steps, 8));
        }
    }
}
