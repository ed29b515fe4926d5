// Namespace cv and the global CvMat and CvScalar: the OpenCV value types that Module1 reads at
// fixed byte offsets, as sized structs for the 32-bit layout (see the summary on top of Module1).
using System.Runtime.InteropServices;

namespace cv
{
    /// <summary>
    /// Header word 0, data +16, reference count +20, datastart +24, dataend +28, datalimit +32,
    /// allocator +36, size +40, step array +44 with its inline buffer at +48.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    internal struct Mat
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct MSize { }
        [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct MStep { }
    }

    // Scalar, Vec4d and Matx: four doubles.
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct Scalar { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct Vec4d { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct Matx41d { }

    // Sizes, points, Ptr pairs (object, counter), file nodes and sparse matrices: two words.
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Size { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Point2f { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Point { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Size2f { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lk { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ll { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FileNode { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SparseMat { }

    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct Rect { }
    /// <summary>A word, then a Ptr pair: object +4, counter +8.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct VideoCapture { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct MatConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct SparseMatConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct SparseMatIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _InputArray { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _OutputArray { }
    /// <summary>Opaque: only passed by address.</summary>
    internal struct MatExpr { }
}

/// <summary>Opaque: only passed by address.</summary>
internal struct CvMat { }
/// <summary>Four doubles, passed by value.</summary>
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CvScalar { }
