// Module1's string, container and Mat members that the helpers in Module1.cs call, on the same
// 32-bit layouts, with memory from the native library's new.
using System;

 internal unsafe partial class Module1
    {
        /// <summary>
        /// The string's characters: inline below capacity 16, else the buffer at +0.
        /// </summary>
        internal static sbyte* StringData(std.basic_string* self) {
          if (16U <= (uint) *(int*) ((IntPtr) self + 20)) {
            return (sbyte*) *(int*) self;
          }
          return (sbyte*) self;
        }

        /// <summary>
        /// The string's tidy. When built with a separate buffer, its first newsize characters move
        /// inline and the buffer is freed. Either way the string ends with capacity 15, size
        /// newsize and a terminator.
        /// </summary>
        internal static void StringTidy(std.basic_string* self, bool built, uint newsize) {
          if (built && 16U <= (uint) *(int*) ((IntPtr) self + 20)) {
            var buffer = (sbyte*) *(int*) self;
            CharTraitsMove((sbyte*) self, buffer, newsize);
            delete(buffer);
          }
          *(int*) ((IntPtr) self + 20) = 15;
          *(int*) ((IntPtr) self + 16) = (int) newsize;
          *((sbyte*) self + newsize) = 0;
        }

        /// <summary>
        /// Assigns _Count characters from _Ptr. Characters inside this string itself move down in
        /// place; others go into a buffer from StringAllocatorAllocate when 16 or more are needed.
        /// </summary>
        internal static std.basic_string* StringAssign(std.basic_string* self, sbyte* _Ptr, uint _Count) {
          if (!StringInside(self, _Ptr) && (uint) *(int*) ((IntPtr) self + 20) < _Count) {
            var capacity = _Count | 15U;
            var buffer = StringAllocatorAllocate((std.ey*) self, capacity + 1U);
            StringTidy(self, true, 0U);
            *(int*) self = (int) buffer;
            *(int*) ((IntPtr) self + 20) = (int) capacity;
          }
          var data = StringData(self);
          CharTraitsMove(data, _Ptr, _Count);
          *(int*) ((IntPtr) self + 16) = (int) _Count;
          *(data + _Count) = 0;
          return self;
        }

        /// <summary>
        /// Assigns at most _Count characters of _Right from _Roff on.
        /// </summary>
        internal static std.basic_string* StringAssign(std.basic_string* self, std.basic_string* _Right, uint _Roff, uint _Count) {
          var rest = (uint) *(int*) ((IntPtr) _Right + 16) - _Roff;
          return StringAssign(self, StringData(_Right) + _Roff, rest < _Count ? rest : _Count);
        }

        /// <summary>
        /// Adopts _Right's container link.
        /// </summary>
        internal static void IteratorBase12Adopt(std._Iterator_base12* self, std._Iterator_base12* _Right) => *(int*) self = *(int*) _Right;

        /// <summary>
        /// Owns a copy of _Count bytes from _Source: buffer at +0, size at +4.
        /// </summary>
        internal static void BufferAssign(std.et* self, uint _Count, int _Source, uint __unnamed003) {
          var buffer = AllocateChars(_Count, null);
          CharTraitsMove(buffer, (sbyte*) _Source, _Count);
          *(int*) self = (int) buffer;
          *(int*) ((IntPtr) self + 4) = (int) _Count;
        }

        /// <summary>
        /// Buys a 12-byte node; a null link points at the node itself, as in a list's head node.
        /// </summary>
        internal static std.hp* SegmentListValBuyNode(std.hq* self, uint _Next, std.hp* _Prev) {
          var node = SegmentNodeAllocatorAllocate((std.iu*) self, 1U);
          *(int*) node = _Next != 0U ? (int) _Next : (int) node;
          *(int*) ((IntPtr) node + 4) = _Prev != null ? (int) _Prev : (int) node;
          return node;
        }

        internal static std.hu* RegionListValBuyNode(std.hv* self, uint _Next, std.hu* _Prev) => (std.hu*) SegmentListValBuyNode((std.hq*) self, _Next, (std.hp*) _Prev);

        /// <summary>
        /// Frees every node and the head node, and leaves the list empty and headless.
        /// </summary>
        internal static void SegmentListTidy(std.ew* self) {
          var head = (int*) *(int*) self;
          var node = (int*) *head;
          while (node != head) {
            var next = (int*) *node;
            delete(node);
            node = next;
          }
          delete(head);
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
        }

        internal static void RegionListTidy(std.fx* self) => SegmentListTidy((std.ew*) self);

        /// <summary>
        /// An empty deque with its container proxy, which links back to the deque.
        /// </summary>
        internal static void DequeCtor(std.fz* self) {
          var proxy = ContainerProxyCtor(ProxyAllocatorAllocate((std.ke*) self, 1U));
          *(int*) proxy = (int) self;
          *(int*) self = (int) proxy;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) ((IntPtr) self + 8) = 0;
          *(int*) ((IntPtr) self + 12) = 0;
          *(int*) ((IntPtr) self + 16) = 0;
        }

        /// <summary>
        /// Appends at the back, four elements a block. When the blocks in use would outnumber the
        /// map, the map doubles (8 at first) and each block in use moves to the slot that
        /// SegmentDequeGetBlock gives for its elements under the new size; spare blocks are freed.
        /// </summary>
        internal static void DequePushBack(std.fz* self, dd.RasterSegment** _Val) {
          var mapSize = (uint) *(int*) ((IntPtr) self + 8);
          var first = (uint) *(int*) ((IntPtr) self + 12);
          var back = first + (uint) *(int*) ((IntPtr) self + 16);
          if (mapSize <= (back >> 2) - (first >> 2)) {
            var oldMap = (int*) *(int*) ((IntPtr) self + 4);
            var newSize = mapSize == 0U ? 8U : mapSize * 2U;
            var newMap = (int*) SegmentMapAllocatorAllocate((std.jb*) self, newSize);
            var empty = 0;
            FillSegmentMap((dd.RasterSegment***) newMap, newSize, (dd.RasterSegment***) &empty);
            for (var block = first >> 2; block < back + 3U >> 2; block++) {
              newMap[block & newSize - 1U] = oldMap[block & mapSize - 1U];
              oldMap[block & mapSize - 1U] = 0;
            }
            for (var slot = 0U; slot < mapSize; slot++) {
              if (oldMap[slot] != 0) {
                delete((void*) oldMap[slot]);
              }
            }
            delete(oldMap);
            *(int*) ((IntPtr) self + 4) = (int) newMap;
            *(int*) ((IntPtr) self + 8) = (int) newSize;
          }
          var map = (int*) *(int*) ((IntPtr) self + 4);
          var entry = map + SegmentDequeGetBlock((std.il*) self, back);
          if (*entry == 0) {
            *entry = (int) SegmentAllocatorAllocate((std.ho*) self, 4U);
          }
          *(int*) (*entry + (int) (back & 3U) * 4) = *(int*) _Val;
          *(int*) ((IntPtr) self + 16) = *(int*) ((IntPtr) self + 16) + 1;
        }

        /// <summary>
        /// The element that a deque iterator points at: its container link (+0) leads through the
        /// proxy to the deque, and its offset sits at +8.
        /// </summary>
        internal static dd.RasterSegment** SegmentDequeConstIteratorDeref(std.jt* self) {
          var proxy = (int*) *(int*) self;
          var deque = (std.il*) *proxy;
          var offset = (uint) *(int*) ((IntPtr) self + 8);
          var map = (int*) *(int*) ((IntPtr) deque + 4);
          return (dd.RasterSegment**) (map[SegmentDequeGetBlock(deque, offset)] + (int) (offset & 3U) * 4);
        }

        /// <summary>
        /// Tears the region down: its segment list at +40.
        /// </summary>
        internal static void RegionDtor(dd.RegionInfo* self) => SegmentListDtor(RegionGetSegments(self));

        /// <summary>
        /// Releases the matrix data: the last reference frees it from datastart. The data pointers
        /// and the reference count are cleared in every case.
        /// </summary>
        internal static void MatRelease(cv.Mat* self) {
          var refcount = *(int*) ((IntPtr) self + 20);
          if (refcount != 0 && bbo((int*) refcount, -1) == 1) {
            bbm((void*) *(int*) ((IntPtr) self + 24));
          }
          *(int*) ((IntPtr) self + 16) = 0;
          *(int*) ((IntPtr) self + 24) = 0;
          *(int*) ((IntPtr) self + 28) = 0;
          *(int*) ((IntPtr) self + 32) = 0;
          *(int*) ((IntPtr) self + 20) = 0;
        }
    }
