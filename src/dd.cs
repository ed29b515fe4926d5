// The detector dd with its region records, and BasisVector, as sized structs for the 32-bit
// layout that Module1's region tools read (see the summary on top of Module1).
using System.Runtime.InteropServices;

/// <summary>The detector: its region count sits at +76.</summary>
[StructLayout(LayoutKind.Sequential, Size = 80)]
internal struct dd
{
    /// <summary>
    /// Pixel count 0, centre 4 and 8, size 12 and 16, bounds 20 to 32, source byte 36, result
    /// short 38, segment list 40, position 48 and 52.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 56)] internal struct RegionInfo { }
    /// <summary>Left x 0, right x 4, row y 8, source byte 12.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct RasterSegment { }
}

/// <summary>A unit step: x at 0, y at 4.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BasisVector { }
