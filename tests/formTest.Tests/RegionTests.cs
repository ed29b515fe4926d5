/*
 * Checks Module1's region helpers on small hand-built images and structs: label clearing, the
 * crossing ratio of a region's top outline, bounds-derived centre and size, the eight-way basis
 * vector, error condition and category comparison, and GUID conversion. Structs are zeroed blocks
 * from Native.New, read back at fixed byte offsets, so those offsets fix the layout the native
 * code must use.
 */
using System;
using Xunit;

namespace formTest.Tests
{
    [Collection("Module1")]
    public unsafe class RegionTests
    {
        [Fact]
        public void ClearRegionLabelClearsOnlyTheLabelAfterTheKey()
        {
            // The expected result zeroes every 1 (indexes 0, 2 and 5) and keeps the 2, the 3 and
            // the existing 0.
            short[] image = { 1, 2, 1, 0, 3, 1 };
            fixed (short* pixels = image)
                Module1.ClearRegionLabel(pixels, 0, 3, 2);
            Assert.Equal(new short[] { 0, 2, 0, 0, 3, 0 }, image);
        }

        /// <summary>
        /// Columns 10, 13, 16 and 19 have their first label pixel on rows 8, 5, 7 and 9: the
        /// differences 3, -2 and -2 change sign once over 3 intervals. With maxX 20 the span is
        /// no multiple of the step and the samples stay the same. With maxX 11 the region is
        /// narrower than the step: one sample, no interval, no crossing. Freed buffers left full
        /// of other values must not reach the result.
        /// </summary>
        [Theory]
        [InlineData(19, 1f / 3f)]
        [InlineData(20, 1f / 3f)]
        [InlineData(11, 0f)]
        public void ComputeCrossingRatioCountsSignChangesOfTheTopOutline(int maxX, float expected)
        {
            // Columns 10, 13, 16 and 19 are filled with label 5 from their top row down to the
            // last row, giving one outline sample per column at step 3.
            const int width = 24, height = 12;
            var image = new short[width * height];
            int[] tops = { 8, 5, 7, 9 };
            for (var i = 0; i < tops.Length; i++)
                for (var row = tops[i]; row < height; row++)
                    image[row * width + 10 + i * 3] = 5;
            var region = (dd.RegionInfo*) Native.New(56);
            // Bounds run from column 10 to maxX and over all 12 rows. The result label 5 is the
            // value the outline search looks for.
            Module1.RegionSetBounds(region, 10, 0, maxX, height - 1);
            Module1.RegionSetResult(region, 5);
            // Two 16-byte buffers are filled with 1000 and handed back, so bbs can return them to
            // the computation still holding those values.
            var stale = new[] { (int*) Module1.bbs(16), (int*) Module1.bbs(16) };
            foreach (var buffer in stale)
            {
                for (var j = 0; j < 4; j++)
                    buffer[j] = 1000;
                Module1.bbu(buffer);
            }
            fixed (short* pixels = image)
                Assert.Equal(expected, Module1.ComputeCrossingRatio(region, pixels, 3, width, 0f), 5);
        }

        [Fact]
        public void RegionSetBoundsDerivesTheCentreAndTheInclusiveSize()
        {
            var region = (dd.RegionInfo*) Native.New(56);
            // Bounds 2..5 by 10..10 give centre x (2+5)/2 = 3.5 and centre y 10, width 5-2+1 = 4
            // and height 10-10+1 = 1, stored at offsets 4, 8, 12 and 16.
            Module1.RegionSetBounds(region, 2, 10, 5, 10);
            Assert.Equal(3.5f, *(float*) ((byte*) region + 4));
            Assert.Equal(10f, *(float*) ((byte*) region + 8));
            Assert.Equal(4, *(int*) ((byte*) region + 12));
            Assert.Equal(1, *(int*) ((byte*) region + 16));
        }

        [Fact]
        public void BasisVectorGoesClockwiseFromUpAndFallsBackToUp()
        {
            // Steps are (dx, dy) with y growing downward: 0 is up, and each next index turns 45
            // degrees clockwise.
            int[,] steps = { { 0, -1 }, { 1, -1 }, { 1, 0 }, { 1, 1 }, { 0, 1 }, { -1, 1 }, { -1, 0 }, { -1, -1 } };
            var vector = (BasisVector*) Native.New(8);
            // Directions -1, 8 and 9 lie outside 0..7 and must give the up step of direction 0.
            for (var d = -1; d <= 9; d++)
            {
                Module1.BasisVectorCtor(vector, d);
                var expected = d >= 0 && d < 8 ? d : 0;
                Assert.Equal(steps[expected, 0], *(int*) vector);
                Assert.Equal(steps[expected, 1], *(int*) ((byte*) vector + 4));
            }
        }

        [Fact]
        public void ErrorConditionsAndCategoriesCompareByCategoryAddressAndValue()
        {
            // Two categories share one 8-byte block 4 bytes apart, which is enough because
            // comparisons use only their addresses.
            var categories = (std.error_category*) Native.New(8);
            var other = (std.error_category*) ((byte*) categories + 4);
            var left = (std.error_condition*) Native.New(8);
            var right = (std.error_condition*) Native.New(8);
            var code = (std.error_code*) Native.New(8);
            Module1.ErrorConditionCtor(left, 7, categories);
            // The default condition for value 7 must equal one built directly from 7 and the same
            // category.
            Module1.ErrorCategoryDefaultCondition(categories, right, 7);
            Assert.True(Module1.ErrorConditionEquals(left, right));
            Module1.ErrorConditionCtor(right, 8, categories);
            Assert.False(Module1.ErrorConditionEquals(left, right));
            // The same value under a different category address is a different condition.
            Module1.ErrorConditionCtor(right, 7, other);
            Assert.False(Module1.ErrorConditionEquals(left, right));
            Assert.True(Module1.ErrorCategoryEquals(categories, categories));
            Assert.False(Module1.ErrorCategoryEquals(categories, other));
            *(int*) code = 7;
            *(int*) ((byte*) code + 4) = Native.Address(categories);
            // Equivalence needs both this category and a matching value; changing either gives
            // false.
            Assert.True(Module1.ErrorCategoryEquivalent(categories, code, 7));
            Assert.False(Module1.ErrorCategoryEquivalent(other, code, 7));
            Assert.False(Module1.ErrorCategoryEquivalent(categories, code, 8));
        }

        [Fact]
        public void ToGuidReadsTheGuidLayout()
        {
            var expected = new Guid("00112233-4455-6677-8899-aabbccddeeff");
            // ToByteArray gives the in-memory GUID layout, so reading it as _GUID must round-trip
            // to the same Guid.
            var bytes = expected.ToByteArray();
            fixed (byte* guid = bytes)
                Assert.Equal(expected, Module1.ToGuid((_GUID*) guid));
        }
    }
}
