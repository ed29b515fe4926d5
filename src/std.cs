// Namespace std: the C++ standard library types that Module1 reads at fixed byte offsets,
// as sized structs for the 32-bit layout (see the summary on top of Module1).
using System.Runtime.InteropServices;

namespace std
{
    // Allocators, iterator tags and the other empty helpers.
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Container_base0 { }
    /// <summary>
    /// Each size is the byte count of the native 32-bit record. A size of 1 is what C++ gives a
    /// class with no members, so arrays and offsets over these records line up with the native
    /// ones.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Iterator_base0 { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Scalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct bidirectional_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ci { }
    /// <summary>
    /// StringAssign hands the string's own address to StringAllocatorAllocate as this type, so the
    /// allocator adds no bytes to the string's 24.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ey { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct fa { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct fg { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct fm { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct fo { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct gt { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct gx { }
    /// <summary>
    /// DequePushBack passes the deque's address as this type to SegmentAllocatorAllocate and asks
    /// for 4 elements for each new block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ho { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ht { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct hz { }
    /// <summary>
    /// SegmentListValBuyNode passes the list's address as this type to
    /// SegmentNodeAllocatorAllocate, for one 12-byte node at a time.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct iu { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct iv { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ja { }
    /// <summary>
    /// DequePushBack passes the deque as this type to SegmentMapAllocatorAllocate for each new map
    /// of 8, 16, 32 and more entries.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct jb { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct jv { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct jx { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct jy { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ke { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct kl { }

    // One word: a container link, a category or lock address, and the one-word iterators.
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Container_base12 { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct error_category { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Lockit { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ay { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct az { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ba { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bc { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bd { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bf { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct fw { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct fy { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hs { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ir { }

    // Two words: container proxies and iterator bases, error codes, buffers (data, size) and lists (head node, size) with their vals and buffers.
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Container_proxy { }
    /// <summary>
    /// IteratorBase12Adopt copies only the first word, the container link, and leaves the second
    /// word as it was.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Iterator_base12 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct error_code { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct error_condition { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct exception_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mb { }
    /// <summary>
    /// BufferAssign writes a fresh copy's address at +0 and the byte count at +4, so a buffer
    /// filled through it holds bytes of its own.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct et { }
    /// <summary>
    /// SegmentListTidy follows the next links from the head's first word until it is back at the
    /// head. It frees the head last and zeroes both words, so a tidied list has no head node at
    /// all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ew { }
    /// <summary>
    /// RegionListTidy and RegionListValBuyNode run the segment list's code by casting, so the
    /// region list and its node types must keep the segment layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct fx { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hq { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hv { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct gf { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct gg { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hw { }

    // Three words: vectors (begin, end, end of capacity), list nodes (next, previous, element), deque iterators (proxy, next iterator, offset) and exceptions.
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct el { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct em { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ga { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fn { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fp { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct hy { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct gw { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ha { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jc { }
    /// <summary>
    /// A node bought with zero links points at itself both ways: 12 bytes, with next at 0 and
    /// previous at 4, like a list's empty head.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct hp { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct hu { }
    /// <summary>
    /// The tests copy the queue's proxy word into +0 and its front offset into +8 before each
    /// dereference.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct js { }
    /// <summary>
    /// SegmentDequeConstIteratorDeref goes from the link to the proxy to the deque, then splits the
    /// offset: offset 6 is slot 6 &amp; 3 = 2 of the block that SegmentDequeGetBlock picks for it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jt { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct exception { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct runtime_error { }

    // Deques (proxy 0, map 4, map size 8, first offset 12, size 16) and system errors.
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct fz { }
    /// <summary>
    /// The tests read this queue's map size at +8 and its front offset at +12, as in the deque
    /// layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct ev { }
    /// <summary>
    /// SegmentDequeGetBlock receives the deque as this type. DequePushBack masks each block number
    /// by the map size: with a map of 8, block 9 sits in slot 1, and after doubling to 16 it moves
    /// to slot 9.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct il { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct hx { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct system_error { }

    // Strings: characters inline at 0 below capacity 16, else a buffer address at 0; size +16, capacity +20.
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct basic_string { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ez { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct fd { }

    /// <summary>
    /// Only a scope for failure, with no size attribute of its own.
    /// </summary>
    internal struct ios_base
    {
        [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct failure { }
    }

    internal struct locale
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct id { }
    }
}
