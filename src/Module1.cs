/*
 * Connects a Windows Forms program to native image-processing code and holds the low-level state
 * that code relies on. main runs Form1. The extern declarations bind native routines, including
 * several OpenCV C functions, and the small static helpers read and write native structures at
 * fixed byte offsets, keeping addresses in 32-bit words. Region helpers such as ClearRegionLabel
 * and ComputeCrossingRatio work on a row-major short label image and on RegionInfo records, whose
 * bounds and label sit at offsets 20 to 38. Container helpers share one layout: 12-byte list nodes
 * holding next, previous and value words, and arrays of 4-byte entries; their allocators return
 * null for a count of 0 and call bah when a size is too large or allocation fails. Start-up and
 * shut-down code counts domains in domainCount and keeps exit-callback lists behind EncodePointer;
 * _atexit_helper registers nothing unless IsLockInitialized holds, and the _initatexit functions
 * add a lock reference before they set up a list.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.Runtime;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using CrtImplementationDetails;

 internal unsafe partial class Module1
    {
        /// <summary>
        /// Set from 0 to 1 by the first DomainUnload call that passes the initialized test, through
        /// Interlocked.Exchange, so only that call does the unload work; ResetUninitialized sets it
        /// back to 0. FixedAddressValueType on each of these statics keeps the field at one fixed
        /// address.
        /// </summary>
        [FixedAddressValueType]
        internal   static int uninitialized;
        /// <summary>
        /// A Progress.State marker that ResetInitializedVtables returns to Unknown; the other
        /// Progress.State fields below follow the same reset pattern.
        /// </summary>
        [FixedAddressValueType]
        internal   static Progress.State initializedVtables;
        [FixedAddressValueType]
        internal   static bool isDefaultDomain;
        [FixedAddressValueType]
        internal   static Progress.State initializedNative;
        /// <summary>
        /// DomainUnload does nothing while this is 0, whatever the other fields hold;
        /// ResetInitialized sets it to 0.
        /// </summary>
        [FixedAddressValueType]
        internal   static int initialized;
        [FixedAddressValueType]
        internal   static Progress.State initializedPerProcess;
        [FixedAddressValueType]
        internal   static Progress.State initializedPerAppDomain;
        /// <summary>
        /// Capacity of the app-domain exit list, counted in 4-byte entries. _initatexit_app_domain
        /// sets it to 32 to match its 128-byte block, and _atexit_helper raises a count like this
        /// when it grows the block it belongs to.
        /// </summary>
        [FixedAddressValueType]
        internal   static uint __exit_list_size_app_domain;
        /// <summary>
        /// Start of the app-domain exit list, stored only in EncodePointer form, so DecodePointer
        /// must be applied before it is dereferenced. While the list is empty it equals the end
        /// pointer.
        /// </summary>
        [FixedAddressValueType]
        internal   static void** __onexitbegin_app_domain;
        /// <summary>
        /// One past the last registered entry, also stored encoded; the list holds (end - begin) /
        /// 4 entries.
        /// </summary>
        [FixedAddressValueType]
        internal   static void** __onexitend_app_domain;
        /// <summary>
        /// Raw value of the GCHandle for the lock object; GetLockObject turns it back into a handle
        /// and returns null while it is null.
        /// </summary>
        [FixedAddressValueType]
        internal   static void* lockHandle;
        /// <summary>
        /// Number of AddLockReference calls not yet matched by RemoveLockReference. It is reset to
        /// 0 whenever a new lock object is created, so it reads 1 after the first reference.
        /// </summary>
        [FixedAddressValueType]
        internal   static int lockCount;
        /// <summary>
        /// _atexit_helper passes the stored begin and end of an exit list through this before it
        /// reads or resizes the list.
        /// </summary>
        [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
        [SuppressUnmanagedCodeSecurity]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        [SecurityCritical]
        public  static unsafe extern void* DecodePointer(void* Ptr);
        /// <summary>
        /// Exit-list bounds are written back through this after every change, so the stored fields
        /// never hold a plain address.
        /// </summary>
        [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
        [SuppressUnmanagedCodeSecurity]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        [SecurityCritical]
        public  static unsafe extern void* EncodePointer(void* Ptr);
        /// <summary>
        /// Unlike the externs bound to the "native" library name below, this one, _getFiberPtrId
        /// and __security_init_cookie carry no DllImport, only MethodImplOptions.Unmanaged with
        /// PreserveSig.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        internal   static extern int cvRound(double p0);
        /// <summary>
        /// ThisCall entries take the object they act on as p0. IntVectorTidy, FloatVectorTidy,
        /// RegionPtrVectorTidy and RegionPtrVectorClear call bab with the container just before
        /// they free or empty its buffer.
        /// </summary>
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bab(std._Container_base0* p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern std._Container_base12* bac(std._Container_base12* p0);
        /// <summary>
        /// SegmentDequeOrphanAll forwards to bad with its own address and does nothing else.
        /// </summary>
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bad(std._Container_base12* p0);
        /// <summary>
        /// DequeFreeProxy calls bae first, then deletes the block whose address is stored in its
        /// first word.
        /// </summary>
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bae(std._Container_base12* p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern std.locale.id* baf(std.locale.id* p0, uint p1);
        /// <summary>
        /// PtrRelease calls bag on its argument when bbo with -1 returns 1, before the word at +4
        /// goes to bbm.
        /// </summary>
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bag(cv.ll* p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static extern void bah();
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bai(sbyte* p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern cv.Scalar* baj(cv.Scalar* p0, cv._InputArray* p1);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bak(cv._InputArray* p0, cv._OutputArray* p1, int p2, cv._InputArray* p3, cv.Point* p4, double p5, int p6);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern cv.Mat* aez(cv.Mat* p0, CvMat* p1, [MarshalAs(UnmanagedType.U1)] bool p2);
        /// <summary>
        /// cvSet2D and cvSet take CvScalar by value, while the entries built on cv.Scalar, such as
        /// bal and bar, take pointers to it.
        /// </summary>
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void cvSet2D(void* p0, int p1, int p2, CvScalar p3);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void cvSet(void* p0, CvScalar p1, void* p2);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern CvMat* cvCreateMat(int p0, int p1, int p2);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bal(cv._InputArray* p0, cv._OutputArray* p1, int p2, cv._InputArray* p3, cv.Point* p4, int p5, int p6, cv.Scalar* p7);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern cv.MatExpr* bam(cv.MatExpr* p0, int p1, int p2, int p3);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.U1)]
        internal  static  unsafe extern bool ban(std.basic_string* p0, cv._InputArray* p1, std.el* p2);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bao(cv._InputArray* p0, double* p1, double* p2, cv.Point* p3, cv.Point* p4, cv._InputArray* p5);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern double bap(cv._InputArray* p0, cv._OutputArray* p1, double p2, double p3, int p4);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern cv.Mat* baq(cv.Mat* p0, cv.Point2f* p1, double p2, double p3);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bar(cv._InputArray* p0, cv._OutputArray* p1, cv._InputArray* p2, cv.Size* p3, int p4, int p5, cv.Scalar* p6);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern cv.MatExpr* bas(cv.MatExpr* p0, cv.Mat* p1);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern cv._InputArray* bat(cv._InputArray* p0, cv.MatExpr* p1);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bau(cv._InputArray* p0, cv._OutputArray* p1, cv.Size* p2, double p3, double p4, int p5);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static extern int bav(int p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void baw(cv._InputArray* p0, cv._OutputArray* p1, int p2, int p3, double p4, double p5, int p6);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bax(cv._InputArray* p0, cv._OutputArray* p1, double p2, double p3);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern cv.MatExpr* bay(cv.MatExpr* p0, cv.Mat* p1, cv.Mat* p2);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void baz(cv._InputArray* p0, cv._OutputArray* p1, cv.Size* p2, double p3, double p4, int p5);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern cv.MatExpr* bam(cv.MatExpr* p0, cv.Size* p1, int p2);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bba(std.basic_string* p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bbb(std.basic_string* p0, cv._InputArray* p1);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bbc(cv._InputArray* p0, cv._OutputArray* p1, int p2, int p3);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void _splitpath(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern cv.VideoCapture* bbd(cv.VideoCapture* p0, std.basic_string* p1);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static extern void bbe();
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bbf(cv.VideoCapture* p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern cv.VideoCapture* bbd(cv.VideoCapture* p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bbg(cv._InputArray* p0, cv._InputArray* p1, cv._OutputArray* p2, cv._InputArray* p3);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bbh(cv._InputArray* p0, cv._InputArray* p1, cv._OutputArray* p2, cv._InputArray* p3);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern cv._OutputArray* bbi();
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern cv.Mat* aez(cv.Mat* p0, cv.Mat* p1, cv.Rect* p2);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bbj(cv.Mat* p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern cv._InputArray* bat(cv._InputArray* p0, cv.Mat* p1);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern cv._OutputArray* bbk(cv._OutputArray* p0, cv.Mat* p1);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bbl(cv.Mat* p0, cv._OutputArray* p1);
        /// <summary>
        /// Receives blocks to release: MatDtor passes a step array held apart from the object, and
        /// PtrRelease passes the block whose address is in a pointer's second word.
        /// </summary>
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bbm(void* p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bbn(cv.Mat* p0, cv.Mat* p1);
        /// <summary>
        /// Callers here pass the address held in an object's second word together with 1 or -1.
        /// Copies and assignments pass 1, and PtrRelease passes -1 and acts only when the result is
        /// 1.
        /// </summary>
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern int bbo(int* p0, int p1);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void afd(cv.Mat* p0, int p1, int* p2, int p3);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bbp(sbyte* p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern sbyte* bbq(int p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern sbyte* bbr(int p0);
        /// <summary>
        /// Every allocate helper here calls this with a byte count and turns a null result into a
        /// bah call. The two-argument overload further down allocates nothing and only returns its
        /// address argument.
        /// </summary>
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void* @new(uint p0);
        /// <summary>
        /// ComputeCrossingRatio gets its two scratch buffers from bbs with a byte count and passes
        /// both to bbu before it returns.
        /// </summary>
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void* bbs(uint p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void __CxxUnregisterExceptionObject(void* p0, int p1);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static extern int __CxxQueryExceptionSize();
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern int __CxxDetectRethrow(void* p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern int __CxxRegisterExceptionObject(void* p0, void* p1);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern std.exception* bbt(std.exception* p0, std.exception* p1);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bbu(void* p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bbv(std._Lockit* p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern std._Lockit* bbw(std._Lockit* p0, int p1);
        /// <summary>
        /// ExceptionPtrAssign forwards to this with the target first and the source second.
        /// </summary>
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void __ExceptionPtrCopy(void* p0, void* p1);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void delete(void* p0);
        /// <summary>
        /// RuntimeErrorDtor, SystemErrorDtor and IosFailureDtor all tear down through this, passing
        /// their object cast to std.exception*.
        /// </summary>
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void bbx(std.exception* p0);
        /// <summary>
        /// The copy helpers use memmove rather than a plain copy, so the source and destination
        /// ranges may overlap.
        /// </summary>
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern void* memmove(void* p0, void* p1, uint p2);
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        internal   static  unsafe extern void* _getFiberPtrId();
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static extern void _amsg_exit(int p0);
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        internal   static extern void __security_init_cookie();
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static extern void Sleep(uint p0);
        /// <summary>
        /// UninitializeDefaultDomainCallback calls this only when nativeInitializedHere is set.
        /// </summary>
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static extern void _cexit();
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static  unsafe extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
        [DllImport("native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal  static extern void terminate();
        /// <summary>
        /// These float helpers widen the argument to double, call Math.Abs or Math.Sqrt, and narrow
        /// the result back to float. A negative argument to sqrtf or sqrt gives NaN.
        /// </summary>
        internal  static float fabsf(float _X) => (float)Math.Abs((double)_X);
        internal  static float sqrtf(float _X) => (float)Math.Sqrt((double)_X);
        internal  static float abs(float _X) => (float)Math.Abs((double)_X);
        internal  static float sqrt(float _X) => (float)Math.Sqrt((double)_X);
        /// <summary>
        /// Copies _Rhs into self through __ExceptionPtrCopy and returns self, so assignments can be
        /// chained.
        /// </summary>
        [SpecialName]
        internal  static unsafe std.exception_ptr* ExceptionPtrAssign(std.exception_ptr* self, std.exception_ptr* _Rhs) {
          __ExceptionPtrCopy((void*) self, (void*) _Rhs);
          return self;
        }

        /// <summary>
        /// Placement form: it allocates nothing and returns _Where, so construction happens in
        /// memory the caller already holds.
        /// </summary>
        internal static unsafe void* @new(uint __unnamed000, void* _Where) => _Where;
        /// <summary>
        /// Matches the placement form above and frees nothing. The construct helpers call it on
        /// their failure path.
        /// </summary>
        internal static unsafe void delete(void* first, void* second) {
        }

        /// <summary>
        /// Counts the bytes before the first zero, so the input must be zero-terminated. Example:
        /// three letters followed by a zero give 3; a zero in the first byte gives 0 without
        /// entering the loop.
        /// </summary>
        internal static unsafe uint CharTraitsLength(sbyte* _First) {
          sbyte* end;
          uint length;
          if ((int) *_First == 0) {
            length = 0U;
          } else {
            end = _First;
            do {
              end = end + 1;
            }
            while ((int) *end != 0);
            length = (uint) (int) (end - _First);
          }
          return length;
        }

        /// <summary>
        /// A count of 0 returns _First1 without calling memmove. Otherwise memmove copies _Count
        /// bytes from _First2 to _First1, with overlap allowed, and its return value is passed
        /// back.
        /// </summary>
        internal static unsafe sbyte* CharTraitsMove(
          sbyte* _First1,
          sbyte* _First2,
          uint _Count)
        {
          sbyte* result;
          if (_Count == 0U) {
            result = _First1;
          } else {
            result = (sbyte*) memmove((void*) _First1, (void*) _First2, _Count);
          }
          return result;
        }

        internal static unsafe void CharTraitsAssign(sbyte* _Left, sbyte* _Right) => *_Left = *_Right;
        /// <summary>
        /// The base-0 iterator keeps no link to its container: adopting does nothing, and the
        /// container query always returns null.
        /// </summary>
        internal static unsafe void IteratorBase0Adopt(std._Iterator_base0* self, void* parent) {
        }

        internal static unsafe std._Container_base0* IteratorBase0GetContainer(std._Iterator_base0* self) => null;

        /// <summary>
        /// Both 4-byte words start at 0. ProxyAllocatorAllocate sizes proxies at 8 bytes to match
        /// these two words.
        /// </summary>
        internal static unsafe std._Container_proxy* ContainerProxyCtor(std._Container_proxy* self) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          return self;
        }

        /// <summary>
        /// The default form only clears both words; the copying overload below clears them too and
        /// then adopts _Right.
        /// </summary>
        internal static unsafe std._Iterator_base12* IteratorBase12Ctor(std._Iterator_base12* self) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          return self;
        }

        /// <summary>
        /// Both words are cleared before IteratorBase12Adopt runs, so it never sees stale data in
        /// self.
        /// </summary>
        [SpecialName]
        internal static unsafe std._Iterator_base12* IteratorBase12Ctor(std._Iterator_base12* self, std._Iterator_base12* _Right) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          IteratorBase12Adopt(self, _Right);
          return self;
        }

        /// <summary>
        /// The base-12 iterator's destructor and orphan step do no work, so destroying an iterator
        /// changes nothing in its container.
        /// </summary>
        internal static unsafe void IteratorBase12Dtor(std._Iterator_base12* self) {
        }
        internal static unsafe void IteratorBase12Orphan(std._Iterator_base12* self) {
        }
        /// <summary>
        /// Copy assignment leaves self unchanged and returns it; no state is copied here.
        /// </summary>
        [SpecialName]
        internal static unsafe std.ci* CiCopy(std.ci* self, std.ci* other) => self;
        /// <summary>
        /// Tears down only through bbx on the exception base; the runtime_error part adds no work
        /// of its own.
        /// </summary>
        internal static unsafe void RuntimeErrorDtor(std.runtime_error* self) => bbx((std.exception*) self);
        /// <summary>
        /// Categories are equal only when they are the same object, because addresses are compared,
        /// not contents.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool ErrorCategoryEquals(std.error_category* self, std.error_category* _Right) => self == _Right;

        /// <summary>
        /// error_code layout: the int value at +0 and the category address at +4, read back as a
        /// 32-bit word.
        /// </summary>
        internal static unsafe int ErrorCodeValue(std.error_code* self) => *(int*) self;
        internal static unsafe std.error_category* ErrorCodeCategory(std.error_code* self) => (std.error_category*) *(int*) ((IntPtr) self + 4);
        /// <summary>
        /// Same two-word layout as error_code: the value at +0 and the category address at +4.
        /// </summary>
        internal static unsafe std.error_condition* ErrorConditionCtor(
          std.error_condition* self,
          int _Val,
          std.error_category* _Cat)
        {
          *(int*) self = _Val;
          *(int*) ((IntPtr) self + 4) = (int) _Cat;
          return self;
        }

        internal static unsafe int ErrorConditionValue(std.error_condition* self) => *(int*) self;
        internal static unsafe std.error_category* ErrorConditionCategory(std.error_condition* self) => (std.error_category*) *(int*) ((IntPtr) self + 4);
        /// <summary>
        /// Compares category addresses first, then values, and both must match. Example: two
        /// conditions with value 5 in different category objects are not equal.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool ErrorConditionEquals(std.error_condition* self, std.error_condition* _Right) {
          return *(int*) ((IntPtr) self + 4) == *(int*) ((IntPtr) _Right + 4) &&
                      *(int*) self == *(int*) _Right;
        }

        /// <summary>
        /// Builds the category's default condition for _Errval by pairing the value as given with
        /// this category. Example: _Errval 2 gives value 2 with self stored at +4.
        /// </summary>
        internal static unsafe std.error_condition* ErrorCategoryDefaultCondition(
          std.error_category* self,
          std.error_condition* result,
          int _Errval)
        {
          *(int*) result = _Errval;
          *(int*) ((IntPtr) result + 4) = (int) self;
          return result;
        }

        /// <summary>
        /// True only when _Code's category word is this category and its value equals _Errval, so a
        /// code from another category never matches, even with the same number.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool ErrorCategoryEquivalent(std.error_category* self, std.error_code* _Code, int _Errval) {
          return (int) self == *(int*) ((IntPtr) _Code + 4) && *(int*) _Code == _Errval;
        }

        internal static unsafe void SystemErrorDtor(std.system_error* self) => bbx((std.exception*) self);
        internal static unsafe void IosFailureDtor(std.ios_base.failure* self) => bbx((std.exception*) self);
        /// <summary>
        /// Copies all four doubles, at +0, +8, +16 and +24, from other to self.
        /// </summary>
        [SpecialName]
        internal static unsafe cv.Scalar* ScalarCtor(cv.Scalar* self, cv.Scalar* other) {
          *(double*) self = *(double*) other;
          *(double*) ((IntPtr) self + 8) = *(double*) ((IntPtr) other + 8);
          *(double*) ((IntPtr) self + 16) = *(double*) ((IntPtr) other + 16);
          *(double*) ((IntPtr) self + 24) = *(double*) ((IntPtr) other + 24);
          return self;
        }

        [SpecialName]
        internal static unsafe cv.FileNode* FileNodeCopy(cv.FileNode* self, cv.FileNode* node) {
          *(int*) self = *(int*) node;
          *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) node + 4);
          return self;
        }

        /// <summary>
        /// Builds an empty header: the flags word at +0 gets the fixed value written here, and the
        /// nine words from +4 to +36 are zeroed.
        /// </summary>
        internal static unsafe void MatCtor(cv.Mat* self) {
          *(int*) self = 1124007936;
          *(int*) ((IntPtr) self + 12) = 0;
          *(int*) ((IntPtr) self + 8) = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) ((IntPtr) self + 32) = 0;
          *(int*) ((IntPtr) self + 28) = 0;
          *(int*) ((IntPtr) self + 24) = 0;
          *(int*) ((IntPtr) self + 16) = 0;
          *(int*) ((IntPtr) self + 20) = 0;
          *(int*) ((IntPtr) self + 36) = 0;
        }

        /// <summary>
        /// The step array pointer at +44 points to the inline buffer at +48 unless it was allocated
        /// separately. Only a separate array is passed to bbm, and only after MatRelease has run.
        /// </summary>
        internal static unsafe void MatDtor(cv.Mat* self) {
          MatRelease(self);
          uint steps = (uint) *(int*) ((IntPtr) self + 44);
          if ((int) steps != (int) ((IntPtr) self + 48)) {
            bbm((void*) steps);
          }
        }

        /// <summary>
        /// The low 12 bits of the flags word. Example: if those bits hold 16, the result is 16.
        /// </summary>
        internal static unsafe int MatType(cv.Mat* self) => *(int*) self & 4095;
        /// <summary>
        /// Bits 3 to 11 of the flags word, plus one. Example: low bits 16 give (16 &gt;&gt; 3 &amp;
        /// 511) + 1 = 3, and a value below 8 gives 1.
        /// </summary>
        internal static unsafe int MatChannels(cv.Mat* self) => (*(int*) self >> 3 & 511) + 1;
        /// <summary>
        /// Stores the address _p in the first word; no copy of the array is made.
        /// </summary>
        internal static unsafe cv.Mat.MSize* MatSizeCtor(cv.Mat.MSize* self, int* _p) {
          *(int*) self = (int) _p;
          return self;
        }

        /// <summary>
        /// The first MStep word holds the address of an array of 4-byte steps, and the result
        /// points at entry i. Example: base 1000 and i 2 give 1008. i is not range-checked, and the
        /// const overload is the same.
        /// </summary>
        internal static unsafe uint* MatStepAt(cv.Mat.MStep* self, int i) => (uint*) (i * 4 + *(int*) self);
        internal static unsafe uint* MatStepAtConst(cv.Mat.MStep* self, int i) => (uint*) (i * 4 + *(int*) self);
        /// <summary>
        /// Reads the single step value at +4, which is separate from the array whose address sits
        /// at +0.
        /// </summary>
        internal static unsafe uint MatStepValue(cv.Mat.MStep* self) => (uint) *(int*) ((IntPtr) self + 4);
        [SpecialName]
        internal static unsafe cv.MatConstIterator* MatConstIteratorCopy(cv.MatConstIterator* self, cv.MatConstIterator* it) {
          *(int*) self = *(int*) it;
          *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) it + 4);
          *(int*) ((IntPtr) self + 8) = *(int*) ((IntPtr) it + 8);
          *(int*) ((IntPtr) self + 12) = *(int*) ((IntPtr) it + 12);
          *(int*) ((IntPtr) self + 16) = *(int*) ((IntPtr) it + 16);
          return self;
        }

        /// <summary>
        /// Copies both words and, when the second is non-zero, calls bbo on it with 1, so the copy
        /// adds its own count to the shared block.
        /// </summary>
        [SpecialName]
        internal static unsafe cv.SparseMat* SparseMatCopy(cv.SparseMat* self, cv.SparseMat* m) {
          *(int*) self = *(int*) m;
          int header = *(int*) ((IntPtr) m + 4);
          *(int*) ((IntPtr) self + 4) = header;
          if (header != 0) {
            bbo((int*) header, 1);
          }
          return self;
        }

        /// <summary>
        /// Makes the same bbo call as SparseMatCopy, without copying anything; a zero word means no
        /// call.
        /// </summary>
        internal static unsafe void SparseMatAddRef(cv.SparseMat* self) {
          uint header = (uint) *(int*) ((IntPtr) self + 4);
          if (header != 0U) {
            bbo((int*) header, 1);
          }
        }

        [SpecialName]
        internal static unsafe cv.SparseMatConstIterator* SparseMatConstIteratorCopy(
          cv.SparseMatConstIterator* self,
          cv.SparseMatConstIterator* it)
        {
          *(int*) self = *(int*) it;
          *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) it + 4);
          *(int*) ((IntPtr) self + 8) = *(int*) ((IntPtr) it + 8);
          return self;
        }

        [SpecialName]
        internal static unsafe cv.SparseMatIterator* SparseMatIteratorCopy(cv.SparseMatIterator* self, cv.SparseMatIterator* it) {
          *(int*) self = *(int*) it;
          *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) it + 4);
          *(int*) ((IntPtr) self + 8) = *(int*) ((IntPtr) it + 8);
          return self;
        }

        /// <summary>
        /// Sets every component to double.MaxValue through ScalarAll.
        /// </summary>
        internal static unsafe cv.Scalar* ScalarMaxCtor(cv.Scalar* self) {
          ScalarAll(self, double.MaxValue);
          return self;
        }

        /// <summary>
        /// Maps d to an (x, y) offset written at +0 and +4. 0 gives (0, -1), 2 gives (1, 0), 4
        /// gives (0, 1) and 6 gives (-1, 0), and the odd values give the diagonals between them, so
        /// 0 to 7 step once around the eight neighbours. 8 and any other value, negative included,
        /// give (0, -1), the same as 0.
        /// </summary>
        internal static unsafe void BasisVectorCtor(BasisVector* self, int d) {
          switch (d) {
            case 0:
              *(int*) self = 0;
              *(int*) ((IntPtr) self + 4) = -1;
              break;
            case 1:
              *(int*) self = 1;
              *(int*) ((IntPtr) self + 4) = -1;
              break;
            case 2:
              *(int*) self = 1;
              *(int*) ((IntPtr) self + 4) = 0;
              break;
            case 3:
              *(int*) self = 1;
              *(int*) ((IntPtr) self + 4) = 1;
              break;
            case 4:
              *(int*) self = 0;
              *(int*) ((IntPtr) self + 4) = 1;
              break;
            case 5:
              *(int*) self = -1;
              *(int*) ((IntPtr) self + 4) = 1;
              break;
            case 6:
              *(int*) self = -1;
              *(int*) ((IntPtr) self + 4) = 0;
              break;
            case 7:
              *(int*) self = -1;
              *(int*) ((IntPtr) self + 4) = -1;
              break;
            case 8:
              *(int*) self = 0;
              *(int*) ((IntPtr) self + 4) = -1;
              break;
            default:
              *(int*) self = 0;
              *(int*) ((IntPtr) self + 4) = -1;
              break;
          }
        }

        /// <summary>
        /// Each method passes the address of one DestroyStatic method to _atexit_m.
        /// </summary>
        internal static unsafe void RegisterAtExit1() => _atexit_m(&DestroyStatic1);
        internal static unsafe void RegisterAtExit2() => _atexit_m(&DestroyStatic2);
        internal static unsafe void RegisterAtExit3() => _atexit_m(&DestroyStatic3);
        internal static unsafe void RegisterAtExit4() => _atexit_m(&DestroyStatic4);
        /// <summary>
        /// Assigns only the part of self at +4: the words at other + 4 and other + 8 become
        /// target's two words. The incoming word gets bbo with 1 before PtrRelease runs on target's
        /// old one, so when both are the same block the +1 comes before the -1 that could trigger
        /// bag and bbm. The word at +0 of self is left as it was.
        /// </summary>
        internal static unsafe cv.VideoCapture* VideoCaptureAssign(cv.VideoCapture* self, cv.VideoCapture* other) {
          int* refcount;
          var target = (cv.VideoCapture*) ((IntPtr) self + 4);
          refcount = (int*) *(int*) ((IntPtr) other + 4 + 4);
          if (refcount != null) {
            bbo(refcount, 1);
          }
          PtrRelease((cv.ll*) target);
          *(int*) target = *(int*) ((IntPtr) other + 4);
          *(int*) ((IntPtr) target + 4) = (int) refcount;
          return self;
        }

        /// <summary>
        /// Sets to 0 every pixel equal to key + 1 in a width by height image whose rows are width
        /// elements apart. Example: key 4 clears every 5. A height of 0 or less returns at once,
        /// and a width of 0 or less skips every row.
        /// </summary>
        internal static unsafe void ClearRegionLabel(short* result, int key, int width, int height) {
          if (0 >= height) {
            return;
          }

          // Row stride in bytes for 2-byte pixels; adding it moves from the start of one row to
          // the start of the next.
          var rowBytes = width * 2;
          var row = result;
          var rowsLeft = height;
          do {
            if (0 < width) {
              var label = key + 1;
              var pixel = row;
              var columnsLeft = width;
              do {
                if ((int) *pixel == label) {
                  *pixel = 0;
                }
                pixel = pixel + 1;
                columnsLeft--;
              }
              while ((uint) columnsLeft > 0U);
            }
            row = (short*) ((byte*) row + rowBytes);
            rowsLeft--;
          }
          while ((uint) rowsLeft > 0U);
        }

        /// <summary>
        /// Measures how often the top outline of region ri changes direction, sampling every step
        /// columns. For each sampled column it finds the first row, scanning down from minY, that
        /// holds the region's label. It then differences neighbouring samples and counts each place
        /// where two adjacent differences have opposite signs. The count is divided by span / step,
        /// and a region narrower than step gives 0.
        /// step must be positive. res must be a row-major short label image whose rows are width
        /// elements apart.
        /// </summary>
        internal static unsafe float ComputeCrossingRatio(
          dd.RegionInfo* ri,
          short* res,
          int step,
          int width,
          float threshold)
        {
          var crossings = 0;
          // Bounds and label are read from the same RegionInfo offsets that RegionSetBounds and
          // RegionSetResult write.
          int minX = *(int*) ((IntPtr) ri + 20);
          int minY = *(int*) ((IntPtr) ri + 24);
          int maxX = *(int*) ((IntPtr) ri + 28);
          int maxY = *(int*) ((IntPtr) ri + 32);
          int label = *(short*) ((IntPtr) ri + 38);
          int span = maxX - minX;
          // Enough entries for the sampled columns minX, minX + step, and so on up to maxX.
          // Example: minX 0, maxX 9 and step 3 give span 9 and (10 / 3) + 1 = 4 entries, for
          // columns 0, 3, 6 and 9.
          var columnCount = (uint) ((span + 1) / step + 1);
          uint topsBytes;
          // A count above 1073741823 would overflow when multiplied by 4, so the byte size is
          // clamped to uint.MaxValue instead.
          if (columnCount <= 1073741823U) {
            topsBytes = columnCount << 2;
          } else {
            topsBytes = uint.MaxValue;
          }
          int* tops = (int*) bbs(topsBytes);
          // Number of intervals between samples, and also the divisor of the result. Example: span
          // 9 and step 3 give 3.
          int intervals = span / step;
          int diffsBytes;
          // diffs gets intervals + 1 entries under the same clamp; -1 becomes uint.MaxValue bytes
          // once cast.
          if ((uint) (intervals + 1) <= 1073741823U) {
            diffsBytes = intervals + 1 << 2;
          } else {
            diffsBytes = -1;
          }
          int* diffs = (int*) bbs((uint) diffsBytes);
          int column = minX;
          if (minX <= maxX) {
            int* top = tops;
            do {
              int row = minY;
              if (minY <= maxY) {
                // Address of (column, minY) in the label image; each step down adds width
                // elements.
                short* pixel = res + (minY * width + column);
                var found = false;
                // Each row without the label writes 0 to the column's entry before moving down. If
                // no row matches, the entry stays 0; a found row replaces it with the row number.
                do {
                  if ((int) *pixel == label) {
                    found = true;
                    break;
                  }
                  *top = 0;
                  ++row;
                  pixel = pixel + width;
                }
                while (row <= maxY);
                if (found) {
                  *top = row;
                }
              }
              // The next sample is step columns to the right; the loop ends once the column passes
              // maxX.
              column = step + column;
              ++top;
            }
            while (column <= maxX);
          }
          // Each difference is the earlier top minus the next one. Example: tops 8, 5 and 7 give
          // differences 3 and -2. There is one difference per interval between neighbouring
          // samples, and one sign test per pair of neighbouring differences.
          int offset = 0;
          // Trace for span 9 and step 3: the loop writes at offsets 0, 3 and 6 and stops when
          // offset + step passes 9, giving 3 differences.
          if (step <= span) {
            int* current = tops;
            int* diff = diffs;
            do {
              *diff = *current - *(current + 1);
              offset = step + offset;
              ++current;
              ++diff;
            }
            while (offset + step <= span);
          }
          int position = 0;
          // A product below zero means opposite signs, so a zero difference never counts as a
          // crossing. With span 9 and step 3 the tests run at positions 0 and 3, covering 2 pairs.
          // Example: differences 3, -2 and 0 give one crossing.
          if (step * 2 <= span) {
            int* diff = diffs;
            do {
              if (*diff * *(diff + 1) < 0) {
                ++crossings;
              }
              position = step + position;
              ++diff;
            }
            while (position + step * 2 <= span);
          }
          bbu(tops);
          bbu(diffs);
          // Example: one crossing over span 9 at step 3 gives 1 / 3, about 0.333. A region
          // narrower than step has no interval and no crossing, and gives 0.
          return intervals > 0 ? (float) crossings / (float) intervals : 0f;
        }

        /// <summary>
        /// STAThread puts the thread in a single-threaded apartment, as Windows Forms needs.
        /// SetCompatibleTextRenderingDefault must be called before the first window is created, so
        /// both settings come before Application.Run, which blocks until Form1 closes; 0 is
        /// returned after that.
        /// </summary>
        [STAThread]
        internal static int main(string[] args) {
          Application.EnableVisualStyles();
          Application.SetCompatibleTextRenderingDefault(false);
          Application.Run(new formTest.Form1());
          return 0;
        }

        /// <summary>
        /// Clears the size word at +16 and the capacity word at +20 before StringTidy, so the tidy
        /// sees an empty string. It then assigns all of _Right, starting at position 0 with count
        /// uint.MaxValue.
        /// </summary>
        [SpecialName]
        internal static unsafe std.basic_string* StringCtor(std.basic_string* self, std.basic_string* _Right) {
          *(int*) ((IntPtr) self + 16) = 0;
          *(int*) ((IntPtr) self + 20) = 0;
          StringTidy(self, false, 0U);
          StringAssign(self, _Right, 0U, uint.MaxValue);
          return self;
        }

        /// <summary>
        /// _Ptr must be zero-terminated. Its length is counted up to the first zero and that count
        /// is passed to StringAssign, so an empty string passes 0.
        /// </summary>
        internal static unsafe std.basic_string* StringCtor(std.basic_string* self, sbyte* _Ptr) {
          *(int*) ((IntPtr) self + 16) = 0;
          *(int*) ((IntPtr) self + 20) = 0;
          StringTidy(self, false, 0U);
          sbyte* end;
          uint length;
          if ((int) *_Ptr == 0) {
            length = 0U;
          } else {
            end = _Ptr;
            do {
              end = end + 1;
            }
            while ((int) *end != 0);
            length = (uint) (int) (end - _Ptr);
          }
          StringAssign(self, _Ptr, length);
          return self;
        }

        /// <summary>
        /// Tears down through StringTidy with true and 0; the constructors call it with false
        /// first.
        /// </summary>
        internal static unsafe void StringDtor(std.basic_string* self) => StringTidy(self, true, 0U);
        /// <summary>
        /// Zeroes the three words. IntVectorTidy acts only when the first word is non-zero, so
        /// destroying a fresh object frees nothing.
        /// </summary>
        internal static unsafe std.el* IntVectorCtor(std.el* self) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) ((IntPtr) self + 8) = 0;
          return self;
        }

        internal static unsafe void IntVectorDtor(std.el* self) => IntVectorTidy(self);
        /// <summary>
        /// Same start state as IntVectorCtor, paired with FloatVectorTidy.
        /// </summary>
        internal static unsafe std.em* FloatVectorCtor(std.em* self) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) ((IntPtr) self + 8) = 0;
          return self;
        }

        internal static unsafe void FloatVectorDtor(std.em* self) => FloatVectorTidy(self);
        /// <summary>
        /// Both words are cleared before BufferAssign runs, so the copy starts from an empty buffer
        /// rather than whatever self held.
        /// </summary>
        [SpecialName]
        internal static unsafe std.et* BufferCopy(std.et* self, std.et* _Right) {
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) self = 0;
          // Passes the count at +4 of _Right and its data word at +0 on to BufferAssign.
          BufferAssign(self, (uint) *(int*) ((IntPtr) _Right + 4), *(int*) _Right, 1U);
          return self;
        }

        /// <summary>
        /// Reads the count at +4, the same word BufferCopy takes from _Right.
        /// </summary>
        internal static unsafe uint BufferSize(std.et* self) => (uint) *(int*) ((IntPtr) self + 4);
        /// <summary>
        /// Reads the int at +76 of the object.
        /// </summary>
        internal static unsafe int DetectorCount(dd* self) => *(int*) ((IntPtr) self + 76);
        /// <summary>
        /// RegionInfo fields used in this file: pixel count at +0, centre floats at +4 and +8, size
        /// at +12 and +16, bounds at +20 to +32, a source byte at +36, the result short at +38, the
        /// segment list at +40 and position floats at +48 and +52. These getters read the bounds
        /// minimum first, then maximum, x before y.
        /// </summary>
        internal static unsafe void RegionGetMin(dd.RegionInfo* self, int* x, int* y) {
          *x = *(int*) ((IntPtr) self + 20);
          *y = *(int*) ((IntPtr) self + 24);
        }

        internal static unsafe void RegionGetMax(dd.RegionInfo* self, int* x, int* y) {
          *x = *(int*) ((IntPtr) self + 28);
          *y = *(int*) ((IntPtr) self + 32);
        }

        /// <summary>
        /// The short at +38 that ComputeCrossingRatio compares pixels with and that RegionSetResult
        /// writes.
        /// </summary>
        internal static unsafe short RegionGetResult(dd.RegionInfo* self) => *(short*) ((IntPtr) self + 38);
        /// <summary>
        /// RegionDtor always runs. Bit 0 of flags decides whether the storage is freed as well.
        /// Without that bit the object is only torn down, and the caller keeps ownership of the
        /// memory.
        /// </summary>
        internal static unsafe void* RegionDeletingDtor(dd.RegionInfo* self, uint flags) {
          RegionDtor(self);
          if ((flags & 1U) != 0U) {
            delete(self);
          }
          return self;
        }

        /// <summary>
        /// Same length rule as the constructor taking a char pointer. The return value is whatever
        /// the StringAssign overload that takes a count returns.
        /// </summary>
        internal static unsafe std.basic_string* StringAssign(std.basic_string* self, sbyte* _Ptr) {
          sbyte* end;
          uint length;
          if ((int) *_Ptr == 0) {
            length = 0U;
          } else {
            end = _Ptr;
            do {
              end = end + 1;
            }
            while ((int) *end != 0);
            length = (uint) (int) (end - _Ptr);
          }
          return StringAssign(self, _Ptr, length);
        }

        /// <summary>
        /// Length in bytes at +16; StringInside uses it to mark the end of the valid range.
        /// </summary>
        internal static unsafe uint StringSize(std.basic_string* self) => (uint) *(int*) ((IntPtr) self + 16);
        /// <summary>
        /// Allocator objects carry no state in this code, so most allocator constructors, copies
        /// and rebinds only return self or result.
        /// </summary>
        internal static unsafe std.ey* StringAllocatorCtor(std.ey* self) => self;
        /// <summary>
        /// Clears the size and capacity words at +16 and +20; the allocator argument is not used.
        /// </summary>
        internal static unsafe std.ez* StringValCtor(std.ez* self, std.ey* allocator) {
          *(int*) ((IntPtr) self + 16) = 0;
          *(int*) ((IntPtr) self + 20) = 0;
          return self;
        }

        internal static unsafe std.fa* StringValGetAllocator(std.ez* self, std.fa* result) => result;
        internal static unsafe std.fa* CharAllocatorSelectCopy(std.fa* self, std.fa* result) => result;
        /// <summary>
        /// When the first word is non-zero, calls bab, deletes that buffer and zeroes all three
        /// words, which leaves the object as IntVectorCtor made it. A first word of 0 means there
        /// is nothing to free, and nothing changes.
        /// </summary>
        internal static unsafe void IntVectorTidy(std.el* self) {
          if (*(int*) self != 0) {
            bab((std._Container_base0*) self);
            delete((void*) *(int*) self);
            *(int*) self = 0;
            *(int*) ((IntPtr) self + 4) = 0;
            *(int*) ((IntPtr) self + 8) = 0;
          }
        }

        internal static unsafe std.fm* IntAllocatorCtor(std.fm* self) => self;
        internal static unsafe std.fn* IntVectorValCtor(std.fn* self, std.fm* allocator) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) ((IntPtr) self + 8) = 0;
          return self;
        }

        /// <summary>
        /// Same steps as IntVectorTidy, applied to the float version.
        /// </summary>
        internal static unsafe void FloatVectorTidy(std.em* self) {
          if (*(int*) self != 0) {
            bab((std._Container_base0*) self);
            delete((void*) *(int*) self);
            *(int*) self = 0;
            *(int*) ((IntPtr) self + 4) = 0;
            *(int*) ((IntPtr) self + 8) = 0;
          }
        }

        internal static unsafe std.fo* FloatAllocatorCtor(std.fo* self) => self;
        internal static unsafe std.fp* FloatVectorValCtor(std.fp* self, std.fo* allocator) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) ((IntPtr) self + 8) = 0;
          return self;
        }

        /// <summary>
        /// The buffer at +0 is deleted only when _Constructed is true and the buffer is non-zero.
        /// Both words always end at 0, so a second call frees nothing.
        /// </summary>
        internal static unsafe void BufferTidy(std.et* self, [MarshalAs(UnmanagedType.U1)] bool _Constructed) {
          if (_Constructed) {
            uint buffer = (uint) *(int*) self;
            if (buffer != 0U) {
              delete((void*) buffer);
            }
          }
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) self = 0;
        }

        /// <summary>
        /// Both words are zeroed before SegmentListValBuyNode runs. The head node it returns is
        /// stored at +0, and the element count lives at +4.
        /// </summary>
        internal static unsafe std.ew* SegmentListCtor(std.ew* self) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) self = (int) SegmentListValBuyNode((std.hq*) self, 0U, null);
          return self;
        }

        /// <summary>
        /// The element count is kept at +4, next to the head node at +0.
        /// </summary>
        internal static unsafe uint SegmentListSize(std.ew* self) => (uint) *(int*) ((IntPtr) self + 4);
        /// <summary>
        /// Same steps as SegmentListCtor, with the head node taken from RegionListValBuyNode.
        /// </summary>
        internal static unsafe std.fx* RegionListCtor(std.fx* self) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) self = (int) RegionListValBuyNode((std.hv*) self, 0U, null);
          return self;
        }

        /// <summary>
        /// The iterator takes the word at +0 of the list as its node.
        /// </summary>
        internal static unsafe std.fy* RegionListBegin(std.fx* self, std.fy* result) {
          *(int*) result = *(int*) self;
          return result;
        }

        /// <summary>
        /// The queue's storage is the deque that DequeCtor builds at the same address.
        /// </summary>
        internal static unsafe std.ev* SegmentQueueCtor(std.ev* self) {
          DequeCtor((std.fz*) self);
          return self;
        }

        /// <summary>
        /// Begin, end and capacity-end words at +0, +4 and +8 all start at 0, so size and capacity
        /// both read 0 until a buffer is attached.
        /// </summary>
        internal static unsafe std.ga* RegionPtrVectorCtor(std.ga* self) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) ((IntPtr) self + 8) = 0;
          return self;
        }

        internal static unsafe void RegionPtrVectorDtor(std.ga* self) => RegionPtrVectorTidy(self);
        /// <summary>
        /// Begin and end iterators are the raw words at +0 and +4, with no checking.
        /// </summary>
        internal static unsafe std.ba* RegionPtrVectorBegin(std.ga* self, std.ba* result) {
          *(int*) result = *(int*) self;
          return result;
        }

        internal static unsafe std.ba* RegionPtrVectorEnd(std.ga* self, std.ba* result) {
          *(int*) result = *(int*) ((IntPtr) self + 4);
          return result;
        }

        /// <summary>
        /// Adds _Pos * 4 bytes to the begin word. _Pos is not range-checked, so it must be below
        /// RegionPtrVectorSize. Example: _Pos 3 gives begin + 12.
        /// </summary>
        internal static unsafe dd.RegionInfo** RegionPtrVectorAt(
          std.ga* self,
          uint _Pos)
        {
          return (dd.RegionInfo**) ((int) (_Pos * 4U) + *(int*) self);
        }

        internal static unsafe dd.RegionInfo** RegionPtrVectorAtConst(
          std.ga* self,
          uint _Pos)
        {
          return (dd.RegionInfo**) ((int) (_Pos * 4U) + *(int*) self);
        }

        /// <summary>
        /// Calls bab, then sets end equal to begin. Size becomes 0 while the buffer and capacity
        /// stay, and the regions the entries pointed to are not freed.
        /// </summary>
        internal static unsafe void RegionPtrVectorClear(std.ga* self) {
          bab((std._Container_base0*) self);
          *(int*) ((IntPtr) self + 4) = *(int*) self;
        }

        internal static unsafe void RegionSetResult(dd.RegionInfo* self, short n_result) => *(short*) ((IntPtr) self + 38) = n_result;
        internal static unsafe int RegionGetPixelCount(dd.RegionInfo* self) => *(int*) self;
        /// <summary>
        /// List nodes hold next at +0, previous at +4 and the value at +8; dereferencing returns
        /// the address of that value word.
        /// </summary>
        internal static unsafe dd.RegionInfo** RegionListIteratorDeref(std.fy* self) => (dd.RegionInfo**) (*(int*) self + 8);
        /// <summary>
        /// Iterators compare by node address only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool RegionListConstIteratorNotEquals(std.ay* self, std.ay* _Right) => *(int*) self != *(int*) _Right;
        internal static unsafe dd.RasterSegment** SegmentListIteratorDeref(std.fw* self) => (dd.RasterSegment**) (*(int*) self + 8);
        /// <summary>
        /// Deletes only the node whose address is in the first word; no other node is visited here.
        /// </summary>
        internal static unsafe void SegmentListBufferDtor(std.gf* self) => delete((void*) *(int*) self);
        internal static unsafe void RegionListBufferDtor(std.gg* self) => delete((void*) *(int*) self);
        /// <summary>
        /// Unlike RegionDeletingDtor, this has no teardown step: bit 0 of flags alone decides
        /// whether the storage is freed, and self is returned either way.
        /// </summary>
        internal static unsafe void* SegmentDeletingDtor(dd.RasterSegment* self, uint flags) {
          if ((flags & 1U) != 0U) {
            delete(self);
          }
          return self;
        }

        internal static unsafe std.fa* CharAllocatorCtor(std.fa* self) => self;
        internal static unsafe std.fa* CharAllocatorCtor(std.fa* self, std.ey* _Right) => self;
        /// <summary>
        /// Deallocate helpers free with delete and ignore the count argument.
        /// </summary>
        internal static unsafe void CharAllocatorDeallocate(std.fa* self, sbyte* _Ptr, uint _Count) => delete(_Ptr);
        internal static unsafe std.ey* StringAllocatorRebind(std.ey* self, std.ey* _Al) => self;
        internal static unsafe std.fd* StringStorageCtor(std.fd* self) {
          *(int*) ((IntPtr) self + 16) = 0;
          *(int*) ((IntPtr) self + 20) = 0;
          return self;
        }

        /// <summary>
        /// Ints need no destruction, so destroying a range does nothing; the other empty destroy
        /// and construct-free helpers below work the same way.
        /// </summary>
        internal static unsafe void IntVectorDestroy(std.el* self, int* _First, int* _Last) {
        }

        internal static unsafe std.gt* IntVectorValGetAllocator(std.fn* self, std.gt* result) => result;
        internal static unsafe void IntAllocatorDeallocate(std.gt* self, int* _Ptr, uint _Count) => delete(_Ptr);
        internal static unsafe std.gw* ClearTriple(std.gw* self) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) ((IntPtr) self + 8) = 0;
          return self;
        }

        internal static unsafe void FloatVectorDestroy(std.em* self, float* _First, float* _Last) {
        }

        internal static unsafe std.gx* FloatVectorValGetAllocator(std.fp* self, std.gx* result) => result;
        internal static unsafe void FloatAllocatorDeallocate(std.gx* self, float* _Ptr, uint _Count) => delete(_Ptr);
        internal static unsafe std.ha* ClearTriple(std.ha* self) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) ((IntPtr) self + 8) = 0;
          return self;
        }

        internal static unsafe std.fw* SegmentListBegin(std.ew* self, std.fw* result) {
          *(int*) result = *(int*) self;
          return result;
        }

        internal static unsafe void SegmentListDtor(std.ew* self) => SegmentListTidy(self);
        internal static unsafe std.gf* SegmentListBufferCtor(std.gf* self, std.ho* _Al) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) self = (int) SegmentListValBuyNode((std.hq*) self, 0U, null);
          return self;
        }

        internal static unsafe void SegmentListBufferFreeNode(std.gf* self, std.hp* _Pnode) => delete(_Pnode);
        internal static unsafe std.ho* SegmentAllocatorCtor(std.ho* self) => self;
        /// <summary>
        /// Deletes the head node whose address is held in the first word.
        /// </summary>
        internal static unsafe void SegmentListValDtor(std.hq* self) => delete((void*) *(int*) self);
        /// <summary>
        /// Next is the node's first word and previous its second, so these helpers return the node
        /// address and node + 4.
        /// </summary>
        internal static unsafe std.hp** SegmentNodeNext(std.hp* _Pnode) => (std.hp**) _Pnode;
        internal static unsafe std.hp** SegmentNodePrev(std.hp* _Pnode) => (std.hp**) ((IntPtr) _Pnode + 4);
        internal static unsafe std.hs* RegionListBeginConst(std.fx* self, std.hs* result) {
          *(int*) result = *(int*) self;
          return result;
        }

        internal static unsafe void RegionListDtor(std.fx* self) => RegionListTidy(self);
        internal static unsafe std.gg* RegionListBufferCtor(std.gg* self, std.ht* _Al) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) self = (int) RegionListValBuyNode((std.hv*) self, 0U, null);
          return self;
        }

        internal static unsafe void RegionListBufferFreeNode(std.gg* self, std.hu* _Pnode) => delete(_Pnode);
        internal static unsafe std.ht* RegionAllocatorCtor(std.ht* self) => self;
        internal static unsafe void RegionListValDtor(std.hv* self) => delete((void*) *(int*) self);
        internal static unsafe std.hu** RegionNodeNext(std.hu* _Pnode) => (std.hu**) _Pnode;
        internal static unsafe std.hu** RegionNodePrev(std.hu* _Pnode) => (std.hu**) ((IntPtr) _Pnode + 4);
        /// <summary>
        /// The count is at +16 of the deque, the same word DequeSize reads.
        /// </summary>
        internal static unsafe uint SegmentQueueSize(std.ev* self) => (uint) *(int*) ((IntPtr) self + 16);
        /// <summary>
        /// Push adds at the back and pop removes from the front, so segments leave in the order
        /// they were pushed.
        /// </summary>
        internal static unsafe void SegmentQueuePush(std.ev* self, dd.RasterSegment** _Val) => DequePushBack((std.fz*) self, _Val);
        internal static unsafe void SegmentQueuePop(std.ev* self) => DequePopFront((std.fz*) self);
        /// <summary>
        /// End minus begin in bytes, divided by 4. Example: begin 1000 and end 1012 give 3 entries.
        /// </summary>
        internal static unsafe uint RegionPtrVectorSize(std.ga* self) => (uint) (*(int*) ((IntPtr) self + 4) - *(int*) self >> 2);
        internal static unsafe void RegionPtrVectorDestroy(std.ga* self, dd.RegionInfo** _First, dd.RegionInfo** _Last) {
        }

        /// <summary>
        /// Same steps as IntVectorTidy for the region-pointer vector; the regions the entries point
        /// to are not freed.
        /// </summary>
        internal static unsafe void RegionPtrVectorTidy(std.ga* self) {
          if (*(int*) self != 0) {
            bab((std._Container_base0*) self);
            delete((void*) *(int*) self);
            *(int*) self = 0;
            *(int*) ((IntPtr) self + 4) = 0;
            *(int*) ((IntPtr) self + 8) = 0;
          }
        }

        internal static unsafe std.hy* RegionPtrVectorValCtor(std.hy* self, std.ht* allocator) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) ((IntPtr) self + 8) = 0;
          return self;
        }

        internal static unsafe std.hz* RegionPtrVectorValGetAllocator(std.hy* self, std.hz* result) => result;
        internal static unsafe void RegionSetPixelCount(dd.RegionInfo* self, int n_num_of_pixels) => *(int*) self = n_num_of_pixels;
        /// <summary>
        /// Stores the bounds, then derives the centre and size from them. Example: x from 2 to 5
        /// and y from 0 to 0 give centre (3.5, 0) and size 4 by 1, because both ends are counted.
        /// </summary>
        internal static unsafe void RegionSetBounds(dd.RegionInfo* self, int n_min_x, int n_min_y, int n_max_x, int n_max_y) {
          *(int*) ((IntPtr) self + 20) = n_min_x;
          *(int*) ((IntPtr) self + 24) = n_min_y;
          *(int*) ((IntPtr) self + 28) = n_max_x;
          *(int*) ((IntPtr) self + 32) = n_max_y;
          *(float*) ((IntPtr) self + 4) = (float) (n_min_x + n_max_x) * 0.5f;
          *(float*) ((IntPtr) self + 8) = (float) (n_min_y + n_max_y) * 0.5f;
          *(int*) ((IntPtr) self + 12) = n_max_x - n_min_x + 1;
          *(int*) ((IntPtr) self + 16) = n_max_y - n_min_y + 1;
        }

        /// <summary>
        /// Writes +48 and +52, which are kept apart from the centre at +4 and +8 that
        /// RegionSetBounds fills.
        /// </summary>
        internal static unsafe void RegionSetPosition(dd.RegionInfo* self, float x, float y) {
          *(float*) ((IntPtr) self + 48) = x;
          *(float*) ((IntPtr) self + 52) = y;
        }

        internal static unsafe void RegionSetSourceValue(dd.RegionInfo* self, byte n_source_value) => *(byte*) ((IntPtr) self + 36) = n_source_value;
        /// <summary>
        /// Returns the address of the list stored inside the region at +40, not a copy, so changes
        /// made through it change the region.
        /// </summary>
        internal static unsafe std.ew* RegionGetSegments(dd.RegionInfo* self) => (std.ew*) ((IntPtr) self + 40);
        /// <summary>
        /// Iterator constructors keep only the node address and ignore the list argument.
        /// </summary>
        internal static unsafe std.fy* RegionListIteratorCtor(std.fy* self, std.hu* _Pnode, std.hw* _Plist) {
          *(int*) self = (int) _Pnode;
          return self;
        }

        internal static unsafe dd.RegionInfo** RegionListConstIteratorDeref(std.ay* self) => (dd.RegionInfo**) (*(int*) self + 8);
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool RegionListConstIteratorEquals(std.ay* self, std.ay* _Right) => *(int*) self == *(int*) _Right;
        internal static unsafe std.fw* SegmentListIteratorCtor(std.fw* self) {
          *(int*) self = 0;
          return self;
        }

        internal static unsafe std.fw* SegmentListIteratorCtor(std.fw* self, std.hp* _Pnode, std.hr* _Plist) {
          *(int*) self = (int) _Pnode;
          return self;
        }

        internal static unsafe dd.RasterSegment** SegmentListConstIteratorDeref(std.az* self) => (dd.RasterSegment**) (*(int*) self + 8);
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool SegmentListConstIteratorNotEquals(std.az* self, std.az* _Right) => *(int*) self != *(int*) _Right;
        internal static unsafe std.hp* SegmentListUncheckedNode(std.bf* self) => (std.hp*) *(int*) self;
        internal static unsafe std.ba* RegionPtrIteratorCtor(
          std.ba* self,
          dd.RegionInfo** _Parg,
          std._Container_base0* _Pvector)
        {
          *(int*) self = (int) _Parg;
          return self;
        }

        /// <summary>
        /// Segment layout: left x at +0, right x at +4, row y at +8 and the source byte at +12; the
        /// getters below read the same offsets.
        /// </summary>
        internal static unsafe dd.RasterSegment* SegmentCtor(
          dd.RasterSegment* self,
          int n_left_x,
          int n_right_x,
          int n_y,
          byte n_source_value)
        {
          *(int*) self = n_left_x;
          *(int*) ((IntPtr) self + 4) = n_right_x;
          *(int*) ((IntPtr) self + 8) = n_y;
          *(byte*) ((IntPtr) self + 12) = n_source_value;
          return self;
        }

        internal static unsafe void SegmentDtor(dd.RasterSegment* self) {
        }

        internal static unsafe int SegmentLeftX(dd.RasterSegment* self) => *(int*) self;
        internal static unsafe int SegmentRightX(dd.RasterSegment* self) => *(int*) ((IntPtr) self + 4);
        internal static unsafe int SegmentY(dd.RasterSegment* self) => *(int*) ((IntPtr) self + 8);
        internal static unsafe byte SegmentSourceValue(dd.RasterSegment* self) => *(byte*) ((IntPtr) self + 12);
        internal static unsafe void SegmentDequeOrphanAll(std.il* self) => bad((std._Container_base12*) self);
        /// <summary>
        /// One less than uint.MaxValue, whereas the char allocators report uint.MaxValue.
        /// </summary>
        internal static unsafe uint StringMaxSize(std.basic_string* self) => uint.MaxValue - 1U;
        /// <summary>
        /// With a capacity word of 16 or more, the data sits in a separate block whose address is
        /// at +0; below 16 it sits inside the object from +0. The result is true only when _Ptr
        /// lies in [data, data + size). Example: size 5 accepts data + 4 and rejects data + 5. A
        /// null _Ptr gives false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool StringInside(std.basic_string* self, sbyte* _Ptr) {
          if (_Ptr != (sbyte*) null) {
            sbyte* data;
            var capacity = (uint) *(int*) ((IntPtr) self + 20);
            if (16U <= capacity) {
              data = (sbyte*) *(int*) self;
            } else {
              data = (sbyte*) self;
            }
            if (_Ptr >= data) {
              if (data + *(int*) ((IntPtr) self + 16) > _Ptr) {
                return true;
              }
            }
          }
          return false;
        }

        internal static unsafe std.ey* StringAllocatorSelectCopy(std.ey* self, std.ey* result) => result;
        [SpecialName]
        internal static unsafe std.ey* StringAllocatorCtor(std.ey* self, std.ey* other) => self;
        internal static unsafe void StringAllocatorDeallocate(std.ey* self, sbyte* _Ptr, uint __unnamed001) => delete(_Ptr);
        [SpecialName]
        internal static unsafe std.fg* AllocatorCopy(std.fg* self, std.fg* other) => self;
        internal static unsafe void IntAllocatorFree(std.fm* self, int* _Ptr, uint __unnamed001) => delete(_Ptr);
        internal static unsafe std.gt* IntAllocatorRebind(std.gt* self) => self;
        internal static unsafe void FloatAllocatorFree(std.fo* self, float* _Ptr, uint __unnamed001) => delete(_Ptr);
        internal static unsafe std.gx* FloatAllocatorRebind(std.gx* self) => self;
        internal static unsafe std.az* SegmentListBegin(std.ew* self, std.az* result) {
          *(int*) result = *(int*) self;
          return result;
        }

        internal static unsafe std.ir* SegmentListBeginUnchecked(std.ew* self, std.ir* result) {
          *(int*) result = *(int*) self;
          return result;
        }

        internal static unsafe std.hq* SegmentListValCtor(std.hq* self, std.ho* allocator) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) self = (int) SegmentListValBuyNode(self, 0U, null);
          return self;
        }

        internal static unsafe void SegmentListValFreeNode(std.hq* self, std.hp* _Pnode) => delete(_Pnode);
        internal static unsafe std.iu* SegmentListValGetNodeAllocator(std.hq* self, std.iu* result) => result;
        internal static unsafe void SegmentPtrAllocatorDeallocate(std.iv* self, dd.RasterSegment** _Ptr, uint _Count) => delete(_Ptr);
        internal static unsafe std.iu* SegmentNodeAllocatorSelectCopy(std.iu* self, std.iu* result) => result;
        internal static unsafe void SegmentNodeAllocatorDeallocate(std.iu* self, std.hp* _Ptr, uint _Count) => delete(_Ptr);
        internal static unsafe dd.RasterSegment** SegmentNodeValue(std.hp* _Pnode) => (dd.RasterSegment**) ((IntPtr) _Pnode + 8);
        internal static unsafe std.hv* RegionListValCtor(std.hv* self, std.ht* allocator) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) self = (int) RegionListValBuyNode(self, 0U, null);
          return self;
        }

        internal static unsafe void RegionListValFreeNode(std.hv* self, std.hu* _Pnode) => delete(_Pnode);
        internal static unsafe std.ja* RegionListValGetNodeAllocator(std.hv* self, std.ja* result) => result;
        internal static unsafe std.hz* RegionPtrAllocatorCtor(std.hz* self) => self;
        internal static unsafe void RegionPtrAllocatorDeallocate(std.hz* self, dd.RegionInfo** _Ptr, uint _Count) => delete(_Ptr);
        internal static unsafe void RegionNodeAllocatorDeallocate(std.ja* self, std.hu* _Ptr, uint _Count) => delete(_Ptr);
        internal static unsafe dd.RegionInfo** RegionNodeValue(std.hu* _Pnode) => (dd.RegionInfo**) ((IntPtr) _Pnode + 8);
        /// <summary>
        /// Size is the word at +16, and an empty deque has it at 0.
        /// </summary>
        internal static unsafe uint DequeSize(std.fz* self) => (uint) *(int*) ((IntPtr) self + 16);
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool DequeEmpty(std.fz* self) => *(int*) ((IntPtr) self + 16) == 0;
        /// <summary>
        /// Lowers the size at +16 and moves the start offset at +12 forward by one, or resets the
        /// offset to 0 when the deque becomes empty. Example: size 3 and offset 5 become 2 and 6.
        /// An empty deque is left unchanged.
        /// </summary>
        internal static unsafe void DequePopFront(std.fz* self) {
          uint newSize;
          uint size = (uint) *(int*) ((IntPtr) self + 16);
          if (size != 0U) {
            newSize = size - 1U;
            *(int*) ((IntPtr) self + 16) = (int) newSize;
            if (newSize == 0U) {
              *(int*) ((IntPtr) self + 12) = 0;
            } else {
              *(int*) ((IntPtr) self + 12) = *(int*) ((IntPtr) self + 12) + 1;
            }
          }
        }

        /// <summary>
        /// Popping from the back changes only the size, because the front offset stays where it is;
        /// the offset still goes to 0 once the deque is empty.
        /// </summary>
        internal static unsafe void DequePopBack(std.fz* self) {
          uint newSize;
          uint size = (uint) *(int*) ((IntPtr) self + 16);
          if (size != 0U) {
            newSize = size - 1U;
            *(int*) ((IntPtr) self + 16) = (int) newSize;
            if (newSize == 0U) {
              *(int*) ((IntPtr) self + 12) = 0;
            }
          }
        }

        /// <summary>
        /// Calls bae, deletes the block whose address is in the first word and clears that word.
        /// </summary>
        internal static unsafe void DequeFreeProxy(std.hx* self) {
          bae((std._Container_base12*) self);
          delete((void*) *(int*) self);
          *(int*) self = 0;
        }

        internal static unsafe std.iv* DequeGetAllocator(std.hx* self, std.iv* result) => result;
        internal static unsafe void SegmentMapAllocatorDeallocate(std.jb* self, dd.RasterSegment*** _Ptr, uint _Count) => delete(_Ptr);
        /// <summary>
        /// Entries between the end at +4 and the capacity end at +8, divided by 4.
        /// </summary>
        internal static unsafe uint RegionPtrVectorUnusedCapacity(std.ga* self) => (uint) (*(int*) ((IntPtr) self + 8) - *(int*) ((IntPtr) self + 4) >> 2);
        internal static unsafe uint RegionPtrVectorMaxSize(std.ga* self) => 1073741823U;
        /// <summary>
        /// Returns the larger of _Count and one and a half times the current capacity. Example:
        /// capacity 10 gives 15, so _Count 12 returns 15 and _Count 20 returns 20. When adding half
        /// would pass 1073741823, grown is 0 and _Count is returned as is.
        /// </summary>
        internal static unsafe uint RegionPtrVectorGrowTo(std.ga* self, uint _Count) {
          uint capacity = (uint) (*(int*) ((IntPtr) self + 8) - *(int*) self >> 2);
          uint half = capacity >> 1;
          uint grown;
          if (1073741823U - half < capacity) {
            grown = 0U;
          } else {
            grown = half + capacity;
          }
          uint result;
          if (grown >= _Count) {
            result = grown;
          } else {
            result = _Count;
          }
          return result;
        }

        internal static unsafe std.jc* ClearTriple(std.jc* self) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) ((IntPtr) self + 8) = 0;
          return self;
        }

        /// <summary>
        /// RegionSetCenter, RegionSetSize, RegionSetMin and RegionSetMax write their fields
        /// directly. Unlike RegionSetBounds they derive nothing, so the centre and size do not
        /// follow later changes to the bounds.
        /// </summary>
        internal static unsafe void RegionSetCenter(dd.RegionInfo* self, float x, float y) {
          *(float*) ((IntPtr) self + 4) = x;
          *(float*) ((IntPtr) self + 8) = y;
        }

        internal static unsafe void RegionSetSize(dd.RegionInfo* self, int x, int y) {
          *(int*) ((IntPtr) self + 12) = x;
          *(int*) ((IntPtr) self + 16) = y;
        }

        internal static unsafe void RegionSetMin(dd.RegionInfo* self, int x, int y) {
          *(int*) ((IntPtr) self + 20) = x;
          *(int*) ((IntPtr) self + 24) = y;
        }

        internal static unsafe void RegionSetMax(dd.RegionInfo* self, int x, int y) {
          *(int*) ((IntPtr) self + 28) = x;
          *(int*) ((IntPtr) self + 32) = y;
        }

        internal static unsafe std.ay* RegionListConstIteratorCtor(std.ay* self, std.hu* _Pnode, std.hw* _Plist) {
          *(int*) self = (int) _Pnode;
          return self;
        }

        internal static unsafe std.hu* RegionListUncheckedNode(std.bc* self) => (std.hu*) *(int*) self;
        internal static unsafe std.az* SegmentListConstIteratorCtor(std.az* self) {
          *(int*) self = 0;
          return self;
        }

        internal static unsafe std.az* SegmentListConstIteratorCtor(std.az* self, std.hp* _Pnode, std.hr* _Plist) {
          *(int*) self = (int) _Pnode;
          return self;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool SegmentListConstIteratorEquals(std.az* self, std.az* _Right) => *(int*) self == *(int*) _Right;
        /// <summary>
        /// Moves by _Off entries of 4 bytes each. Example: _Off -2 subtracts 8.
        /// </summary>
        internal static unsafe std.ba* RegionPtrIteratorAdvance(std.ba* self, int _Off) {
          *(int*) self = *(int*) self + (_Off << 2);
          return self;
        }

        internal static unsafe std.bd* RegionPtrConstIteratorCtor(
          std.bd* self,
          dd.RegionInfo** _Parg,
          std._Container_base0* _Pvector)
        {
          *(int*) self = (int) _Parg;
          return self;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool RegionPtrConstIteratorEquals(std.bd* self, std.bd* _Right) => *(int*) self == *(int*) _Right;
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool RegionPtrConstIteratorNotEquals(std.bd* self, std.bd* _Right) => *(int*) self != *(int*) _Right;
        internal static unsafe std.hs* RegionListConstIteratorInit(std.hs* self, std.hu* _Pnode, std.hw* _Plist) {
          *(int*) self = (int) _Pnode;
          return self;
        }

        internal static unsafe void SegmentDequeIteratorDtor(std.js* self) {
        }

        internal static unsafe void SegmentDequeConstIteratorDtor(std.jt* self) {
        }

        internal static unsafe sbyte* CharAllocatorAllocate(std.fa* self, uint _Count) {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= uint.MaxValue) {
              memory = @new(_Count);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (sbyte*) memory;
        }

        internal static unsafe uint CharAllocatorMaxSize(std.fa* self) => uint.MaxValue;
        internal static unsafe void SegmentAllocatorDeallocate(std.ho* self, dd.RasterSegment** _Ptr, uint __unnamed001) => delete(_Ptr);
        internal static unsafe std.hp* SegmentListValBuyHead(std.hq* self) => SegmentListValBuyNode(self, 0U, null);
        internal static unsafe std.iv* SegmentPtrAllocatorCtor(std.iv* self) => self;
        /// <summary>
        /// Entries are 4 bytes, so counts above 1073741823 are refused before the shift; 1073741823
        /// is the largest count whose byte size fits in 32 bits. A refused count leaves memory null
        /// and takes the bah path.
        /// </summary>
        internal static unsafe dd.RasterSegment** SegmentPtrAllocatorAllocate(
          std.iv* self,
          uint _Count)
        {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 1073741823U) {
              memory = @new(_Count << 2);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (dd.RasterSegment**) memory;
        }

        internal static unsafe std.iu* SegmentNodeAllocatorCtor(std.iu* self) => self;
        internal static unsafe std.iu* SegmentNodeAllocatorCtor(std.iu* self, std.jv* _Right) => self;
        internal static unsafe void SegmentNodeAllocFree(std.jv* self, std.hp* _Ptr, uint __unnamed001) => delete(_Ptr);
        internal static unsafe std.jv* SegmentNodeAllocRebind(std.jv* self, std.jv* _Al) => self;
        internal static unsafe std.hr* ClearPair(std.hr* self) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          return self;
        }

        internal static unsafe void RegionAllocatorDeallocate(std.ht* self, dd.RegionInfo** _Ptr, uint __unnamed001) => delete(_Ptr);
        internal static unsafe std.hu* RegionListValBuyHead(std.hv* self) => RegionListValBuyNode(self, 0U, null);
        internal static unsafe dd.RegionInfo** RegionPtrAllocatorAllocate(
          std.hz* self,
          uint _Count)
        {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 1073741823U) {
              memory = @new(_Count << 2);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (dd.RegionInfo**) memory;
        }

        internal static unsafe uint RegionPtrAllocatorMaxSize(std.hz* self) => 1073741823U;
        internal static unsafe std.ja* RegionNodeAllocatorCtor(std.ja* self) => self;
        internal static unsafe void RegionNodeAllocFree(std.jx* self, std.hu* _Ptr, uint __unnamed001) => delete(_Ptr);
        internal static unsafe std.hw* ClearPair(std.hw* self) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          return self;
        }

        internal static unsafe void SegmentMapAllocatorFree(std.jy* self, dd.RasterSegment*** _Ptr, uint __unnamed001) => delete(_Ptr);
        /// <summary>
        /// Block index for a position: _Off &gt;&gt; 2 puts four entries in each block, and the
        /// result is masked with the map size at +8 minus 1. Example: map size 8 and _Off 13 give 3
        /// &amp; 7 = 3, and _Off 37 gives 9 &amp; 7 = 1, wrapping round. The mask acts as a
        /// remainder only when the map size is a power of two.
        /// </summary>
        internal static unsafe uint SegmentDequeGetBlock(std.il* self, uint _Off) => (uint) *(int*) ((IntPtr) self + 8) - 1U &
                                                                 _Off >> 2;
        /// <summary>
        /// (capacity end - begin) / 4, the same value RegionPtrVectorGrowTo starts from.
        /// </summary>
        internal static unsafe uint RegionPtrVectorCapacity(std.ga* self) => (uint) (*(int*) ((IntPtr) self + 8) - *(int*) self >> 2);
        internal static unsafe std.bc* RegionListUncheckedIteratorCtor(std.bc* self, std.hu* _Pnode, std.hw* _Plist) {
          *(int*) self = (int) _Pnode;
          return self;
        }

        internal static unsafe std.bf* SegmentListUncheckedIteratorCtor(std.bf* self) {
          *(int*) self = 0;
          return self;
        }

        internal static unsafe std.bf* SegmentListUncheckedIteratorCtor(std.bf* self, std.hp* _Pnode, std.hr* _Plist) {
          *(int*) self = (int) _Pnode;
          return self;
        }

        internal static unsafe std.bd* RegionPtrConstIteratorAdvance(std.bd* self, int _Off) {
          *(int*) self = *(int*) self + (_Off << 2);
          return self;
        }

        internal static unsafe void RegionPtrConstIteratorCompat(std.bd* self, std.bd* other) {
        }

        internal static unsafe std.ir* SegmentListUncheckedConstIteratorCtor(std.ir* self, std.hp* _Pnode, std.hr* _Plist) {
          *(int*) self = (int) _Pnode;
          return self;
        }

        internal static unsafe dd.RasterSegment** SegmentDequeIteratorDeref(std.js* self) => SegmentDequeConstIteratorDeref((std.jt*) self);
        internal static unsafe std.ke* ProxyAllocatorCtor(std.ke* self) => self;
        internal static unsafe void ProxyAllocatorDeallocate(
          std.ke* self,
          std._Container_proxy* _Ptr,
          uint _Count)
        {
          delete(_Ptr);
        }

        internal static unsafe sbyte* StringAllocatorAllocate(
          std.ey* self,
          uint _Count)
        {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= uint.MaxValue) {
              memory = @new(_Count);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (sbyte*) memory;
        }

        internal static unsafe uint StringAllocatorMaxSize(std.ey* _Al) => uint.MaxValue;
        internal static unsafe dd.RasterSegment** SegmentAllocatorAllocate(std.ho* self, uint _Count) {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 1073741823U) {
              memory = @new(_Count << 2);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (dd.RasterSegment**) memory;
        }

        internal static unsafe std.jv* SegmentNodeAllocSelectCopy(std.jv* self, std.jv* result) => result;
        internal static unsafe std.jv* SegmentNodeAllocCtor(std.jv* self) => self;
        [SpecialName]
        internal static unsafe std.jv* SegmentNodeAllocCtor(std.jv* self, std.jv* other) => self;
        internal static unsafe dd.RegionInfo** RegionAllocatorAllocate(std.ht* self, uint _Count) {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 1073741823U) {
              memory = @new(_Count << 2);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (dd.RegionInfo**) memory;
        }

        internal static unsafe uint RegionAllocatorMaxSize(std.ht* _Al) => 1073741823U;
        internal static unsafe std.jx* RegionNodeAllocCtor(std.jx* self) => self;
        internal static unsafe uint DequeMaxSize(std.fz* self) => 1073741823U;
        internal static unsafe dd.RasterSegment*** SegmentMapAllocatorAllocate(
          std.jb* self,
          uint _Count)
        {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 1073741823U) {
              memory = @new(_Count << 2);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (dd.RasterSegment***) memory;
        }

        /// <summary>
        /// Proxies are two 4-byte words, 8 bytes each, so 536870911 is the largest count whose byte
        /// size fits in 32 bits.
        /// </summary>
        internal static unsafe std._Container_proxy* ProxyAllocatorAllocate(std.ke* self, uint _Count) {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 536870911U) {
              memory = @new(_Count << 3);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (std._Container_proxy*) memory;
        }

        internal static unsafe std.kl* ProxyAllocCtor(std.kl* self) => self;
        internal static unsafe void ProxyAllocFree(
          std.kl* self,
          std._Container_proxy* _Ptr,
          uint __unnamed001)
        {
          delete(_Ptr);
        }

        internal static unsafe uint StringAllocatorMaxSizeConst(std.ey* self) => uint.MaxValue;
        internal static unsafe uint SegmentPtrAllocatorMaxSize(std.iv* self) => 1073741823U;
        /// <summary>
        /// Nodes are 12 bytes: next, previous and value. 357913941 is 4294967295 / 12 rounded down,
        /// the largest count whose byte size fits; 357913941 * 12 is 4294967292.
        /// </summary>
        internal static unsafe std.hp* SegmentNodeAllocatorAllocate(std.iu* self, uint _Count) {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 357913941U) {
              memory = @new(_Count * 12U);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (std.hp*) memory;
        }

        internal static unsafe uint RegionAllocatorMaxSizeConst(std.ht* self) => 1073741823U;
        internal static unsafe std.hu* RegionNodeAllocatorAllocate(std.ja* self, uint _Count) {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 357913941U) {
              memory = @new(_Count * 12U);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (std.hu*) memory;
        }

        internal static unsafe dd.RasterSegment*** SegmentMapAllocAllocate(std.jy* self, uint _Count) {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 1073741823U) {
              memory = @new(_Count << 2);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (dd.RasterSegment***) memory;
        }

        internal static unsafe std._Container_proxy* ProxyAllocAllocate(std.kl* self, uint _Count) {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 536870911U) {
              memory = @new(_Count << 3);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (std._Container_proxy*) memory;
        }

        internal static unsafe uint SegmentAllocatorMaxSize(std.ho* _Al) => 1073741823U;
        internal static unsafe std.hp* SegmentNodeAllocAllocate(std.jv* self, uint _Count) {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 357913941U) {
              memory = @new(_Count * 12U);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (std.hp*) memory;
        }

        internal static unsafe std.hu* RegionNodeAllocAllocate(std.jx* self, uint _Count) {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 357913941U) {
              memory = @new(_Count * 12U);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (std.hu*) memory;
        }

        internal static unsafe uint SegmentAllocatorMaxSizeConst(std.ho* self) => 1073741823U;
        [SpecialName]
        internal static unsafe cv.Point2f* Point2fCtor(cv.Point2f* self, cv.Point2f* pt) {
          *(float*) self = *(float*) pt;
          *(float*) ((IntPtr) self + 4) = *(float*) ((IntPtr) pt + 4);
          return self;
        }

        internal static unsafe cv.Point2f* Point2fCtor(cv.Point2f* self, float _x, float _y) {
          *(float*) self = _x;
          *(float*) ((IntPtr) self + 4) = _y;
          return self;
        }

        [SpecialName]
        internal static unsafe cv.Size2f* Size2fCopy(cv.Size2f* self, cv.Size2f* sz) {
          *(float*) self = *(float*) sz;
          *(float*) ((IntPtr) self + 4) = *(float*) ((IntPtr) sz + 4);
          return self;
        }

        [SpecialName]
        internal static unsafe cv.Size* SizeCtor(cv.Size* self, cv.Size* sz) {
          *(int*) self = *(int*) sz;
          *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) sz + 4);
          return self;
        }

        internal static unsafe cv.Size* SizeCtor(cv.Size* self, int _width, int _height) {
          *(int*) self = _width;
          *(int*) ((IntPtr) self + 4) = _height;
          return self;
        }

        internal static unsafe cv.Size* SizeCtor(cv.Size* self) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          return self;
        }

        [SpecialName]
        internal static unsafe cv.Vec4d* Vec4dCtor(cv.Vec4d* self, cv.Vec4d* v) {
          *(double*) self = *(double*) v;
          *(double*) ((IntPtr) self + 8) = *(double*) ((IntPtr) v + 8);
          *(double*) ((IntPtr) self + 16) = *(double*) ((IntPtr) v + 16);
          *(double*) ((IntPtr) self + 24) = *(double*) ((IntPtr) v + 24);
          return self;
        }

        internal static unsafe cv.Scalar* ScalarCtor(cv.Scalar* self) {
          *(double*) ((IntPtr) self + 24) = 0.0;
          *(double*) ((IntPtr) self + 16) = 0.0;
          *(double*) ((IntPtr) self + 8) = 0.0;
          *(double*) self = 0.0;
          return self;
        }

        internal static unsafe cv.Scalar* ScalarAll(cv.Scalar* self, double v0) {
          *(double*) self = v0;
          *(double*) ((IntPtr) self + 8) = v0;
          *(double*) ((IntPtr) self + 16) = v0;
          *(double*) ((IntPtr) self + 24) = v0;
          return self;
        }

        [SpecialName]
        internal static unsafe cv.Point* PointCtor(cv.Point* self, cv.Point* pt) {
          *(int*) self = *(int*) pt;
          *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) pt + 4);
          return self;
        }

        internal static unsafe cv.Point* PointCtor(cv.Point* self, int _x, int _y) {
          *(int*) self = _x;
          *(int*) ((IntPtr) self + 4) = _y;
          return self;
        }

        internal static unsafe cv.Point* PointCtor(cv.Point* self) {
          *(int*) self = 0;
          *(int*) ((IntPtr) self + 4) = 0;
          return self;
        }

        internal static unsafe cv.Point* PointAssign(cv.Point* self, cv.Point* pt) {
          *(int*) self = *(int*) pt;
          *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) pt + 4);
          return self;
        }

        /// <summary>
        /// x, y, width and height are stored at +0, +4, +8 and +12.
        /// </summary>
        internal static unsafe cv.Rect* RectCtor(cv.Rect* self, int _x, int _y, int _width, int _height) {
          *(int*) self = _x;
          *(int*) ((IntPtr) self + 4) = _y;
          *(int*) ((IntPtr) self + 8) = _width;
          *(int*) ((IntPtr) self + 12) = _height;
          return self;
        }

        /// <summary>
        /// Copies both words. When the word at +4 is non-zero, bbo adds 1 to it, so the copy and
        /// the source both count in that block.
        /// </summary>
        [SpecialName]
        internal static unsafe cv.lk* PtrCopy(cv.lk* self, cv.lk* ptr) {
          *(int*) self = *(int*) ptr;
          int refcount = *(int*) ((IntPtr) ptr + 4);
          *(int*) ((IntPtr) self + 4) = refcount;
          if (refcount != 0) {
            bbo((int*) refcount, 1);
          }
          return self;
        }

        /// <summary>
        /// The incoming word gets bbo with 1 before PtrRelease runs on the old one. When both name
        /// the same block, the +1 therefore comes before the -1 that could make PtrRelease call bag
        /// and bbm.
        /// </summary>
        internal static unsafe cv.ll* PtrAssign(cv.ll* self, cv.ll* ptr) {
          int* refcount = (int*) *(int*) ((IntPtr) ptr + 4);
          if (refcount != null) {
            bbo(refcount, 1);
          }
          PtrRelease(self);
          *(int*) self = *(int*) ptr;
          *(int*) ((IntPtr) self + 4) = (int) refcount;
          return self;
        }

        /// <summary>
        /// Construct pattern shared below: when _Ptr is non-null, one 4-byte word is copied from
        /// _V0. The finally calls the two-argument delete only if that copy did not finish, and
        /// that delete frees nothing.
        /// </summary>
        internal static unsafe void CharAllocatorConstruct(std.fa* self, sbyte** _Ptr, sbyte** _V0) {
          sbyte** target = _Ptr;
          var constructed = false;
          try {
            if (_Ptr != null) {
              *(int*) _Ptr = *(int*) _V0;
            }
            constructed = true;
          }
          finally {
            if (!constructed) {
              delete(target, _Ptr);
            }
          }
        }

        internal static unsafe void CharAllocatorDestroy(std.fa* self, sbyte** _Ptr) {
        }

        internal static unsafe sbyte* CharPtrForward(sbyte* _Val) => _Val;
        /// <summary>
        /// Same pattern as SegmentPtrAllocatorAllocate for 4-byte unsigned values; the second
        /// argument is not used.
        /// </summary>
        internal static unsafe uint* AllocateUInts(uint _Count, uint* __unnamed001) {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 1073741823U) {
              memory = @new(_Count << 2);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (uint*) memory;
        }

        internal static unsafe void ConstructUInt(uint* _Ptr, uint* _Val) {
          uint* target;
          var place = (void*) _Ptr;
          target = _Ptr;
          var constructed = false;
          try {
            if (_Ptr != null) {
              *(int*) _Ptr = *(int*) _Val;
            }
            constructed = true;
          }
          finally {
            if (!constructed) {
              delete(target, place);
            }
          }
        }

        internal static unsafe void DestroyUInt(uint* _Ptr) {
        }

        internal static unsafe void DestroyIntRange(
          int* _First,
          int* _Last,
          std.gt* _Al)
        {
        }

        internal static unsafe void DestroyFloatRange(
          float* _First,
          float* _Last,
          std.gx* _Al)
        {
        }

        internal static unsafe std.ho* SegmentAllocatorFromNode(std.ho* self, std.jv* other) => self;
        internal static unsafe std.hp** SegmentNodePtrForward(std.hp** _Val) => _Val;
        internal static unsafe void SegmentNodeAllocatorDestroy(std.iu* self, std.hp** _Ptr) {
        }

        internal static unsafe dd.RasterSegment** SegmentPtrForward(dd.RasterSegment** _Val) => _Val;
        internal static unsafe void SegmentNodeAllocatorDestroyValue(
          std.iu* self,
          dd.RasterSegment** _Ptr)
        {
        }

        internal static unsafe std.hu** RegionNodePtrForward(std.hu** _Val) => _Val;
        internal static unsafe void RegionNodeAllocatorDestroy(std.ja* self, std.hu** _Ptr) {
        }

        internal static unsafe dd.RegionInfo** RegionPtrForward(dd.RegionInfo** _Val) => _Val;
        internal static unsafe void RegionNodeAllocatorDestroyValue(
          std.ja* self,
          dd.RegionInfo** _Ptr)
        {
        }

        internal static unsafe std.jb* SegmentMapAllocatorFrom(std.jb* self, std.iv* _Right) => self;
        internal static unsafe void SegmentPtrAllocatorDestroyMap(
          std.iv* self,
          dd.RasterSegment*** _Ptr)
        {
        }

        /// <summary>
        /// Copies the whole 4-byte entries in [_First, _Last) to _Dest through memmove and returns
        /// one past the last entry written. Example: 3 entries move 12 bytes and return _Dest + 12.
        /// An empty range moves nothing and returns _Dest.
        /// </summary>
        internal static unsafe dd.RegionInfo** CopyRegionPtrs(
          dd.RegionInfo** _First,
          dd.RegionInfo** _Last,
          dd.RegionInfo** _Dest)
        {
          var byteCount = (uint) (int) ((((byte*) _Last - (byte*) _First >> 2) * 4L));
          memmove(_Dest, _First, byteCount);
          return (dd.RegionInfo**) ((byte*) _Dest + (int) byteCount);
        }

        internal static unsafe void DestroyRegionPtrRange(
          dd.RegionInfo** _First,
          dd.RegionInfo** _Last,
          std.hz* _Al)
        {
        }

        internal static unsafe void SegmentPtrAllocatorDestroy(std.iv* self, dd.RasterSegment** _Ptr) {
        }

        /// <summary>
        /// A null _Ptr does nothing; otherwise one word is copied from _V0, with no try and finally
        /// around it.
        /// </summary>
        internal static unsafe void SegmentPtrAllocatorConstruct(
          std.iv* self,
          dd.RasterSegment** _Ptr,
          dd.RasterSegment** _V0)
        {
          if (_Ptr == null) {
            return;
          }

          *(int*) _Ptr = *(int*) _V0;
        }

        internal static unsafe void ProxyAllocatorDestroy(std.ke* self, std._Container_proxy* _Ptr) {
        }

        /// <summary>
        /// Uses the same byte count as CopyRegionPtrs, but returns the address memmove gives back
        /// plus that count.
        /// </summary>
        internal static unsafe dd.RegionInfo** RegionPtrVectorMove(
          std.ga* self,
          dd.RegionInfo** _First,
          dd.RegionInfo** _Last,
          dd.RegionInfo** _Ptr)
        {
          var byteCount = (uint) (int) ((((byte*) _Last - (byte*) _First >> 2) * 4L));
          return (dd.RegionInfo**) ((byte*) memmove(_Ptr, _First, byteCount) + (int) byteCount);
        }

        internal static unsafe dd.RasterSegment*** CopySegmentMap(
          dd.RasterSegment*** _First,
          dd.RasterSegment*** _Last,
          dd.RasterSegment*** _Dest,
          std.jb* _Al)
        {
          var byteCount = (uint) (int) ((((byte*) _Last - (byte*) _First >> 2) * 4L));
          return (dd.RasterSegment***) ((byte*) memmove((void*) _Dest, (void*) _First, byteCount) + (int) byteCount);
        }

        internal static unsafe void DestroySegmentMapRange(
          dd.RasterSegment*** _First,
          dd.RasterSegment*** _Last,
          std.jb* _Al)
        {
        }

        internal static unsafe sbyte* AllocateChars(
          uint _Count,
          sbyte* __unnamed001)
        {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= uint.MaxValue) {
              memory = @new(_Count);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (sbyte*) memory;
        }

        internal static unsafe dd.RasterSegment** AllocateSegmentPtrs(
          uint _Count,
          dd.RasterSegment** __unnamed001)
        {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 1073741823U) {
              memory = @new(_Count << 2);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (dd.RasterSegment**) memory;
        }

        internal static unsafe void SegmentNodeAllocatorConstruct(
          std.iu* self,
          std.hp** _Ptr,
          std.hp** _V0)
        {
          std.hp** target = _Ptr;
          var constructed = false;
          try {
            if (_Ptr != null) {
              *(int*) _Ptr = *(int*) _V0;
            }
            constructed = true;
          }
          finally {
            if (!constructed) {
              delete(target, _Ptr);
            }
          }
        }

        internal static unsafe dd.RegionInfo** AllocateRegionPtrs(
          uint _Count,
          dd.RegionInfo** __unnamed001)
        {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 1073741823U) {
              memory = @new(_Count << 2);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (dd.RegionInfo**) memory;
        }

        internal static unsafe void RegionNodeAllocatorConstruct(std.ja* self, std.hu** _Ptr, std.hu** _V0) {
          std.hu** target = _Ptr;
          var constructed = false;
          try {
            if (_Ptr != null) {
              *(int*) _Ptr = *(int*) _V0;
            }
            constructed = true;
          }
          finally {
            if (!constructed) {
              delete(target, _Ptr);
            }
          }
        }

        internal static unsafe dd.RasterSegment*** AllocateSegmentMap(uint _Count, dd.RasterSegment*** __unnamed001) {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 1073741823U) {
              memory = @new(_Count << 2);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (dd.RasterSegment***) memory;
        }

        internal static unsafe std._Container_proxy* AllocateProxies(
          uint _Count,
          std._Container_proxy* __unnamed001)
        {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 536870911U) {
              memory = @new(_Count << 3);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (std._Container_proxy*) memory;
        }

        internal static unsafe std.hp* AllocateSegmentNodes(uint _Count, std.hp* __unnamed001) {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 357913941U) {
              memory = @new(_Count * 12U);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (std.hp*) memory;
        }

        internal static unsafe std.hu* AllocateRegionNodes(
          uint _Count,
          std.hu* __unnamed001)
        {
          void* memory = null;
          if (_Count != 0U) {
            if (_Count <= 357913941U) {
              memory = @new(_Count * 12U);
            }
            if (memory == null) {
              bah();
              return null;
            }
          }
          return (std.hu*) memory;
        }

        internal static unsafe std.bf* SegmentListConstIteratorUnchecked(std.az* self, std.bf* result) {
          *(int*) result = *(int*) self;
          return result;
        }

        /// <summary>
        /// Difference of two iterator addresses in 4-byte entries. Example: 1012 and 1000 give 3.
        /// </summary>
        internal static unsafe int RegionPtrIteratorDistance(std.ba* self, std.bd* _Right) => *(int*) self - *(int*) _Right >> 2;
        /// <summary>
        /// Node-based containers cap their size at 357913941, the largest count of 12-byte nodes
        /// whose size fits in 32 bits.
        /// </summary>
        internal static unsafe uint SegmentListMaxSize(std.ew* self) => 357913941U;
        internal static unsafe uint RegionListMaxSize(std.fx* self) => 357913941U;
        internal static unsafe int RegionPtrConstIteratorDistance(std.bd* self, std.bd* _Right) => *(int*) self - *(int*) _Right >> 2;
        internal static unsafe uint SegmentNodeAllocatorMaxSize(std.iu* self) => 357913941U;
        internal static unsafe uint RegionNodeAllocatorMaxSize(std.ja* self) => 357913941U;
        internal static unsafe uint SegmentNodeAllocMaxSize(std.jv* _Al) => 357913941U;
        internal static unsafe uint RegionNodeAllocMaxSize(std.jx* _Al) => 357913941U;
        internal static unsafe uint SegmentNodeAllocMaxSizeConst(std.jv* self) => 357913941U;
        internal static unsafe uint RegionNodeAllocMaxSizeConst(std.jx* self) => 357913941U;
        internal static unsafe cv.Vec4d* Vec4dCtor(cv.Vec4d* self) {
          *(double*) self = 0.0;
          *(double*) ((IntPtr) self + 8) = 0.0;
          *(double*) ((IntPtr) self + 16) = 0.0;
          *(double*) ((IntPtr) self + 24) = 0.0;
          return self;
        }

        /// <summary>
        /// Copies four consecutive doubles from vals, which must hold at least four.
        /// </summary>
        internal static unsafe cv.Matx41d* MatxCtor(cv.Matx41d* self, double* vals) {
          *(double*) self = *vals;
          *(double*) ((IntPtr) self + 8) = *(double*) ((IntPtr) vals + 8);
          *(double*) ((IntPtr) self + 16) = *(double*) ((IntPtr) vals + 16);
          *(double*) ((IntPtr) self + 24) = *(double*) ((IntPtr) vals + 24);
          return self;
        }

        internal static unsafe cv.Scalar* ScalarCtor(
          cv.Scalar* self,
          double v0,
          double v1,
          double v2,
          double v3)
        {
          *(double*) self = v0;
          *(double*) ((IntPtr) self + 8) = v1;
          *(double*) ((IntPtr) self + 16) = v2;
          *(double*) ((IntPtr) self + 24) = v3;
          return self;
        }

        /// <summary>
        /// Adds to the block the way PtrCopy does, without copying; a zero word makes no call.
        /// </summary>
        internal static unsafe void PtrAddRef(cv.lk* self) {
          uint refcount = (uint) *(int*) ((IntPtr) self + 4);
          if (refcount != 0U) {
            bbo((int*) refcount, 1);
          }
        }

        /// <summary>
        /// When the word at +4 is non-zero and bbo with -1 returns 1, bag runs on self and bbm
        /// frees that block. Both words are cleared in every case, so a second release finds a zero
        /// word and makes no call.
        /// </summary>
        internal static unsafe void PtrRelease(cv.ll* self) {
          uint refcount = (uint) *(int*) ((IntPtr) self + 4);
          if (refcount != 0U && bbo((int*) refcount, -1) == 1) {
            bag(self);
            bbm((void*) *(int*) ((IntPtr) self + 4));
          }
          *(int*) ((IntPtr) self + 4) = 0;
          *(int*) self = 0;
        }

        internal static unsafe sbyte** CharPtrPtrForward(sbyte** _Arg) => _Arg;
        internal static unsafe void StringAllocatorConstruct(std.ey* _Al, sbyte** _Ptr, sbyte** _V0) {
          sbyte** target = _Ptr;
          var constructed = false;
          try {
            if (_Ptr != null) {
              *(int*) _Ptr = *(int*) _V0;
            }
            constructed = true;
          }
          finally {
            if (!constructed) {
              delete(target, _Ptr);
            }
          }
        }

        internal static unsafe void StringAllocatorDestroy(std.ey* _Al, sbyte** _Ptr) {
        }

        internal static unsafe uint* UIntPtrForward(uint* _Arg) => _Arg;
        internal static unsafe dd.RegionInfo** RegionPtrArg(dd.RegionInfo** _Arg) => _Arg;
        internal static unsafe dd.RegionInfo** RegionPtrValueType(dd.RegionInfo** value) => null;
        internal static unsafe std._Scalar_ptr_iterator_tag RegionPtrCategory(dd.RegionInfo** first, dd.RegionInfo** last) => default(std._Scalar_ptr_iterator_tag);

        internal static unsafe std._Scalar_ptr_iterator_tag IntPtrCategory(int* first, int* last) => default(std._Scalar_ptr_iterator_tag);

        internal static unsafe void DestroyIntRange(
          int* _First,
          int* _Last,
          std.gt* _Al,
          std._Scalar_ptr_iterator_tag __unnamed003)
        {
        }

        internal static unsafe std._Scalar_ptr_iterator_tag FloatPtrCategory(float* first, float* last) => default(std._Scalar_ptr_iterator_tag);

        internal static unsafe void DestroyFloatRange(
          float* _First,
          float* _Last,
          std.gx* _Al,
          std._Scalar_ptr_iterator_tag __unnamed003)
        {
        }

        internal static unsafe std.bidirectional_iterator_tag* SegmentIteratorCategory(std.bidirectional_iterator_tag* self, std.az* iterator) => self;
        internal static unsafe dd.RasterSegment** SegmentPtrArg(dd.RasterSegment** _Arg) => _Arg;
        internal static unsafe void SegmentNodeAllocDestroy(std.jv* _Al, std.hp** _Ptr) {
        }

        internal static unsafe void SegmentNodeAllocDestroyValue(
          std.jv* _Al,
          dd.RasterSegment** _Ptr)
        {
        }

        internal static unsafe void RegionNodeAllocDestroy(std.jx* _Al, std.hu** _Ptr) {
        }

        internal static unsafe void RegionNodeAllocDestroyValue(
          std.jx* _Al,
          dd.RegionInfo** _Ptr)
        {
        }

        internal static unsafe std.jy* SegmentMapAllocatorFromSegment(std.jy* self, std.ho* other) => self;
        internal static unsafe void SegmentAllocatorDestroyMap(std.ho* _Al, dd.RasterSegment*** _Ptr) {
        }

        internal static unsafe dd.RegionInfo** CopyRegionPtrs(
          dd.RegionInfo** _First,
          dd.RegionInfo** _Last,
          dd.RegionInfo** _Dest,
          std._Scalar_ptr_iterator_tag __unnamed003)
        {
          var byteCount = (uint) (int) ((((byte*) _Last - (byte*) _First >> 2) * 4L));
          memmove(_Dest, _First, byteCount);
          return (dd.RegionInfo**) ((byte*) _Dest + (int) byteCount);
        }

        internal static unsafe void DestroyRegionPtrRange(
          dd.RegionInfo** _First,
          dd.RegionInfo** _Last,
          std.hz* _Al,
          std._Scalar_ptr_iterator_tag __unnamed003)
        {
        }

        internal static unsafe void SegmentAllocatorDestroy(std.ho* _Al, dd.RasterSegment** _Ptr) {
        }

        internal static unsafe void SegmentAllocatorConstruct(
          std.ho* _Al,
          dd.RasterSegment** _Ptr,
          dd.RasterSegment** _V0)
        {
          if (_Ptr == null) {
            return;
          }

          *(int*) _Ptr = *(int*) _V0;
        }

        internal static unsafe void ProxyAllocDestroy(std.kl* _Al, std._Container_proxy* _Ptr) {
        }

        internal static unsafe dd.RegionInfo** UninitializedCopyRegionPtrs(
          dd.RegionInfo** _First,
          dd.RegionInfo** _Last,
          dd.RegionInfo** _Dest,
          std.hz* _Al)
        {
          var byteCount = (uint) (int) ((((byte*) _Last - (byte*) _First >> 2) * 4L));
          return (dd.RegionInfo**) ((byte*) memmove(_Dest, _First, byteCount) + (int) byteCount);
        }

        internal static unsafe std._Scalar_ptr_iterator_tag SegmentMapCategory(dd.RasterSegment*** first, dd.RasterSegment*** last) => default(std._Scalar_ptr_iterator_tag);

        internal static unsafe dd.RasterSegment*** CopySegmentMapTagged(
          dd.RasterSegment*** _First,
          dd.RasterSegment*** _Last,
          dd.RasterSegment*** _Dest,
          std.jb* __unnamed003,
          std._Scalar_ptr_iterator_tag __unnamed004)
        {
          var byteCount = (uint) (int) ((((byte*) _Last - (byte*) _First >> 2) * 4L));
          return (dd.RasterSegment***) ((byte*) memmove(_Dest, _First, byteCount) + (int) byteCount);
        }

        internal static unsafe dd.RasterSegment*** SegmentMapValueType(dd.RasterSegment*** value) => null;
        internal static unsafe void DestroySegmentMapRange(
          dd.RasterSegment*** _First,
          dd.RasterSegment*** _Last,
          std.jb* _Al,
          std._Scalar_ptr_iterator_tag __unnamed003)
        {
        }

        internal static unsafe std._Container_proxy* ProxyForward(std._Container_proxy* _Arg) => _Arg;
        internal static unsafe std.hp** SegmentNodePtrArg(std.hp** _Arg) => _Arg;
        internal static unsafe void SegmentNodeAllocConstruct(std.jv* _Al, std.hp** _Ptr, std.hp** _V0) {
          std.hp** target = _Ptr;
          var constructed = false;
          try {
            if (_Ptr != null) {
              *(int*) _Ptr = *(int*) _V0;
            }
            constructed = true;
          }
          finally {
            if (!constructed) {
              delete(target, _Ptr);
            }
          }
        }

        internal static unsafe std.hu** RegionNodePtrArg(std.hu** _Arg) => _Arg;
        internal static unsafe void RegionNodeAllocConstruct(std.jx* _Al, std.hu** _Ptr, std.hu** _V0) {
          std.hu** target = _Ptr;
          var constructed = false;
          try {
            if (_Ptr != null) {
              *(int*) _Ptr = *(int*) _V0;
            }
            constructed = true;
          }
          finally {
            if (!constructed) {
              delete(target, _Ptr);
            }
          }
        }

        internal static unsafe void SegmentAllocatorConstructValue(
          std.ho* self,
          dd.RasterSegment** _Ptr,
          dd.RasterSegment** _Val)
        {
          if (_Ptr == null) {
            return;
          }

          *(int*) _Ptr = *(int*) _Val;
        }

        internal static unsafe dd.RegionInfo** RegionPtrIteratorDeref(std.ba* self) => (dd.RegionInfo**) *(int*) self;
        internal static unsafe cv.Matx41d* MatxCtor(cv.Matx41d* self) {
          *(double*) self = 0.0;
          *(double*) ((IntPtr) self + 8) = 0.0;
          *(double*) ((IntPtr) self + 16) = 0.0;
          *(double*) ((IntPtr) self + 24) = 0.0;
          return self;
        }

        internal static unsafe std.mb* RegionPtrPairCopy(std.mb* self, std.mb* _Right, void** __unnamed001) {
          *(int*) self = *(int*) _Right;
          *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) _Right + 4);
          return self;
        }

        internal static unsafe void StringAllocConstruct(std.ey* self, sbyte** _Ptr, sbyte** _V0) {
          sbyte** target = _Ptr;
          var constructed = false;
          try {
            if (_Ptr != null) {
              *(int*) _Ptr = *(int*) _V0;
            }
            constructed = true;
          }
          finally {
            if (!constructed) {
              delete(target, _Ptr);
            }
          }
        }

        internal static unsafe void StringAllocDestroy(std.ey* self, sbyte** _Ptr) {
        }

        internal static unsafe void RegionNodeAllocatorConstructValue(
          std.ja* self,
          dd.RegionInfo** _Ptr,
          dd.RegionInfo** _V0)
        {
          dd.RegionInfo** target = _Ptr;
          var constructed = false;
          try {
            if (_Ptr != null) {
              *(int*) _Ptr = *(int*) _V0;
            }
            constructed = true;
          }
          finally {
            if (!constructed) {
              delete(target, _Ptr);
            }
          }
        }

        /// <summary>
        /// Writes _Count copies of *_Val from _Dest on and returns the address after the last one;
        /// a count of 0 returns _Dest unchanged.
        /// </summary>
        internal static unsafe dd.RegionInfo** FillRegionPtrs(
          dd.RegionInfo** _Dest,
          uint _Count,
          dd.RegionInfo** _Val)
        {
          while (0U < _Count) {
            *(int*) _Dest = *(int*) _Val;
            --_Count;
            _Dest = (dd.RegionInfo**) ((byte*) _Dest + 4);
          }
          return _Dest;
        }

        internal static unsafe void SegmentNodeAllocatorConstructValue(std.iu* self, dd.RasterSegment** _Ptr, dd.RasterSegment** _V0) {
          dd.RasterSegment** target = _Ptr;
          var constructed = false;
          try {
            if (_Ptr != null) {
              *(int*) _Ptr = *(int*) _V0;
            }
            constructed = true;
          }
          finally {
            if (!constructed) {
              delete(target, _Ptr);
            }
          }
        }

        internal static unsafe void SegmentNodeAllocDestroyNode(std.jv* self, std.hp** _Ptr) {
        }

        internal static unsafe void SegmentNodeAllocDestroySegment(
          std.jv* self,
          dd.RasterSegment** _Ptr)
        {
        }

        internal static unsafe void RegionNodeAllocDestroyNode(std.jx* self, std.hu** _Ptr) {
        }

        internal static unsafe void RegionNodeAllocDestroyRegion(
          std.jx* self,
          dd.RegionInfo** _Ptr)
        {
        }

        internal static unsafe void SegmentAllocatorDestroyMapEntry(std.ho* self, dd.RasterSegment*** _Ptr) {
        }

        internal static unsafe void SegmentAllocatorDestroyValue(std.ho* self, dd.RasterSegment** _Ptr) {
        }

        internal static unsafe void ProxyAllocDestroyValue(std.kl* self, std._Container_proxy* _Ptr) {
        }

        internal static unsafe dd.RegionInfo** UninitializedCopyRegionPtrsTagged(
          dd.RegionInfo** _First,
          dd.RegionInfo** _Last,
          dd.RegionInfo** _Dest,
          std.hz* __unnamed003,
          dd.RegionInfo** __unnamed004,
          std._Scalar_ptr_iterator_tag __unnamed005)
        {
          var byteCount = (uint) (int) ((((byte*) _Last - (byte*) _First >> 2) * 4L));
          return (dd.RegionInfo**) ((byte*) memmove(_Dest, _First, byteCount) + (int) byteCount);
        }

        internal static unsafe dd.RasterSegment*** FillSegmentMap(
          dd.RasterSegment*** _Dest,
          uint _Count,
          dd.RasterSegment*** _Val)
        {
          while (0U < _Count) {
            *(int*) _Dest = *(int*) _Val;
            --_Count;
            _Dest = (dd.RasterSegment***) ((byte*) _Dest + 4);
          }
          return _Dest;
        }

        internal static unsafe void SegmentNodeAllocConstructNode(std.jv* self, std.hp** _Ptr, std.hp** _V0) {
          std.hp** target = _Ptr;
          var constructed = false;
          try {
            if (_Ptr != null) {
              *(int*) _Ptr = *(int*) _V0;
            }
            constructed = true;
          }
          finally {
            if (!constructed) {
              delete(target, _Ptr);
            }
          }
        }

        internal static unsafe void RegionNodeAllocConstructNode(std.jx* self, std.hu** _Ptr, std.hu** _V0) {
          std.hu** target = _Ptr;
          var constructed = false;
          try {
            if (_Ptr != null) {
              *(int*) _Ptr = *(int*) _V0;
            }
            constructed = true;
          }
          finally {
            if (!constructed) {
              delete(target, _Ptr);
            }
          }
        }

        /// <summary>
        /// Swaps the two pointers through one temporary; the regions themselves are not touched.
        /// </summary>
        internal static unsafe void SwapRegionPtrs(dd.RegionInfo** _Left, dd.RegionInfo** _Right) {
          var temp = (dd.RegionInfo*) *(int*) _Left;
          *(int*) _Left = *(int*) _Right;
          *(int*) _Right = (int) temp;
        }

        internal static unsafe std.mb* RegionPtrPairCtor(
          std.mb* self,
          dd.RegionInfo*** _Val1,
          dd.RegionInfo*** _Val2,
          void** __unnamed002)
        {
          *(int*) self = *(int*) _Val1;
          *(int*) ((IntPtr) self + 4) = *(int*) _Val2;
          return self;
        }

        internal static unsafe dd.RegionInfo*** RegionPtrPtrArg(dd.RegionInfo*** _Arg) => _Arg;
        internal static unsafe dd.RegionInfo** RegionPtrSource(dd.RegionInfo** _Src) => _Src;
        internal static unsafe int* RegionPtrDifferenceType(dd.RegionInfo** value) => null;
        internal static unsafe void RegionNodeAllocConstructValue(std.jx* _Al, dd.RegionInfo** _Ptr, dd.RegionInfo** _V0) {
          dd.RegionInfo** target = _Ptr;
          var constructed = false;
          try {
            if (_Ptr != null) {
              *(int*) _Ptr = *(int*) _V0;
            }
            constructed = true;
          }
          finally {
            if (!constructed) {
              delete(target, _Ptr);
            }
          }
        }

        internal static unsafe void SegmentNodeAllocConstructValue(std.jv* _Al, dd.RasterSegment** _Ptr, dd.RasterSegment** _V0) {
          dd.RasterSegment** target = _Ptr;
          var constructed = false;
          try {
            if (_Ptr != null) {
              *(int*) _Ptr = *(int*) _V0;
            }
            constructed = true;
          }
          finally {
            if (!constructed) {
              delete(target, _Ptr);
            }
          }
        }

        internal static unsafe void SwapRegionPtrsUnchecked(dd.RegionInfo** _Left, dd.RegionInfo** _Right) {
          var temp = (dd.RegionInfo*) *(int*) _Left;
          *(int*) _Left = *(int*) _Right;
          *(int*) _Right = (int) temp;
        }

        internal static unsafe dd.RegionInfo*** RegionPtrPtrForward(dd.RegionInfo*** _Arg) => _Arg;
        internal static unsafe dd.RegionInfo** RegionPtrMove(dd.RegionInfo** _Arg) => _Arg;
        /// <summary>
        /// _Dest marks the end of the target range: the entries are copied so that they end just
        /// before it, and the start of that range is returned. Example: 3 entries and _Dest 1012
        /// copy 12 bytes to 1000 and return 1000. Because memmove is used, overlapping ranges are
        /// copied correctly.
        /// </summary>
        internal static unsafe dd.RegionInfo** CopyRegionPtrsBackward(
          dd.RegionInfo** _First,
          dd.RegionInfo** _Last,
          dd.RegionInfo** _Dest)
        {
          var byteCount = (uint) (int) ((((byte*) _Last - (byte*) _First >> 2) * 4L));
          var regionInfoPtr = (dd.RegionInfo**) ((byte*) _Dest - (int) byteCount);
          memmove(regionInfoPtr, _First, byteCount);
          return regionInfoPtr;
        }

        internal static unsafe void RegionNodeAllocConstructRegion(std.jx* self, dd.RegionInfo** _Ptr, dd.RegionInfo** _V0) {
          dd.RegionInfo** target = _Ptr;
          var constructed = false;
          try {
            if (_Ptr != null) {
              *(int*) _Ptr = *(int*) _V0;
            }
            constructed = true;
          }
          finally {
            if (!constructed) {
              delete(target, _Ptr);
            }
          }
        }

        internal static unsafe void SegmentNodeAllocConstructSegment(std.jv* self, dd.RasterSegment** _Ptr, dd.RasterSegment** _V0) {
          dd.RasterSegment** target = _Ptr;
          var constructed = false;
          try {
            if (_Ptr != null) {
              *(int*) _Ptr = *(int*) _V0;
            }
            constructed = true;
          }
          finally {
            if (!constructed) {
              delete(target, _Ptr);
            }
          }
        }

        internal static unsafe dd.RegionInfo** CopyRegionPtrsBackward(
          dd.RegionInfo** _First,
          dd.RegionInfo** _Last,
          dd.RegionInfo** _Dest,
          std._Scalar_ptr_iterator_tag __unnamed003)
        {
          var byteCount = (uint) (int) ((((byte*) _Last - (byte*) _First >> 2) * 4L));
          var regionInfoPtr = (dd.RegionInfo**) ((byte*) _Dest - (int) byteCount);
          memmove(regionInfoPtr, _First, byteCount);
          return regionInfoPtr;
        }

        /// <summary>
        /// True unless __native_dllmain_reason is uint.MaxValue. The values 1 and 0 tested below
        /// are the Windows process-attach and process-detach reason codes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool IsInDllMain() => __native_dllmain_reason != uint.MaxValue;
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool IsProcessAttach() => __native_dllmain_reason == 1U;
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool IsProcessDetach() => __native_dllmain_reason == 0U;
        /// <summary>
        /// True outside DllMain, and also inside it for any reason other than process attach or
        /// detach. Example: reason 2 gives true, while reason 1 gives false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool IsOutsideLoaderLock() {
          if (!IsInDllMain())
            return true;
          return !IsProcessAttach() && !IsProcessDetach();
        }

        /// <summary>
        /// Both exceptions go into one ModuleLoadExceptionHandlerException, so the failure that
        /// started cleanup is kept alongside the later one.
        /// </summary>
        internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
        {
          throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
        }

        internal static void ThrowModuleLoadException(string errorMessage)
        {
          throw new ModuleLoadException(errorMessage);
        }

        internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
        {
          throw new ModuleLoadException(errorMessage, innerException);
        }

        internal static void RegisterModuleUninitializer(EventHandler handler)
        {
          ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
        }

        /// <summary>
        /// Reads the 16-byte native layout in the order the Guid constructor takes it: a uint at
        /// +0, ushorts at +4 and +6, then the eight bytes at +8 to +15.
        /// </summary>
        [SecuritySafeCritical]
        internal static unsafe Guid ToGuid(_GUID* guid) {
          var result = new Guid(*(uint*) guid, *(ushort*) ((IntPtr) guid + 4), *(ushort*) ((IntPtr) guid + 6), *(byte*) ((IntPtr) guid + 8),
            *(byte*) ((IntPtr) guid + 9), *(byte*) ((IntPtr) guid + 10), *(byte*) ((IntPtr) guid + 11), *(byte*) ((IntPtr) guid + 12), *(byte*) ((IntPtr) guid + 13),
            *(byte*) ((IntPtr) guid + 14), *(byte*) ((IntPtr) guid + 15));
          return result;
        }

        /// <summary>
        /// Ignores the cookie and returns 0; GC.KeepAlive is given a boxed int.MaxValue.
        /// </summary>
        [SecuritySafeCritical]
        internal static unsafe int EmptyCookieCallback(void* cookie) {
          GC.KeepAlive(int.MaxValue);
          return 0;
        }

        /// <summary>
        /// True when IsDefaultDomain() holds and perProcessInitialized is false. Also true when
        /// CanInitializeNative() holds, nativeInitialized is false and native start-up is still
        /// __uninitialized.
        /// </summary>
        [SecuritySafeCritical]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool NeedsInitialization() {
          return (IsDefaultDomain() && !perProcessInitialized) || (CanInitializeNative() && !nativeInitialized && __native_startup_state == __enative_startup_state.__uninitialized);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool IsEntered() {
          return entered;
        }

        internal static void ResetInitialized() {
          initialized = 0;
        }
        internal static void ResetUninitialized() {
          uninitialized = 0;
        }
        internal static void ResetIsDefaultDomain() {
          isDefaultDomain = false;
        }
        /// <summary>
        /// Progress.State fields go back to Unknown, while the int and bool fields above go to 0 or
        /// false.
        /// </summary>
        internal static void ResetInitializedPerProcess() {
          initializedPerProcess = Progress.State.Unknown;
        }
        internal static void ResetInitializedNative() {
          initializedNative = Progress.State.Unknown;
        }
        internal static void ResetInitializedPerAppDomain() {
          initializedPerAppDomain = Progress.State.Unknown;
        }
        internal static void ResetInitializedVtables() {
          initializedVtables = Progress.State.Unknown;
        }

        /// <summary>
        /// The message is set before InitializePerProcessAndNative runs, so a failure inside it is
        /// reported with this text.
        /// </summary>
        [SecurityCritical]
        internal static unsafe void InitializeDefaultAppDomain(LanguageSupport* self) {
          GcRootSet((gcroot*) self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
          InitializePerProcessAndNative();
        }

        /// <summary>
        /// The message is set first, so a failure while registering DomainUnload is reported with
        /// this text.
        /// </summary>
        [SecurityCritical]
        [DebuggerStepThrough]
        internal static unsafe void InitializeUninitializer(LanguageSupport* self) {
          GcRootSet((gcroot*) self, "The C++ module failed to load during registration for the unload events.\n");
          RegisterModuleUninitializer(new EventHandler(DomainUnload));
        }

        [SecurityCritical]
        internal static void RunAppDomainExitCallbacks() {
          _app_exit_callback();
        }

        /// <summary>
        /// Order matters here. Exit callbacks run first. _cexit runs only when
        /// nativeInitializedHere is set, and the start-up state goes back to __uninitialized.
        /// Clearing perProcessInitialized and nativeInitialized lets NeedsInitialization report
        /// true again later. Always returns 0.
        /// </summary>
        [SecurityCritical]
        internal static unsafe int UninitializeDefaultDomainCallback(void* cookie) {
          _exit_callback();
          perProcessInitialized = false;
          if (nativeInitializedHere) {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            nativeInitializedHere = false;
          }
          nativeInitialized = false;
          return 0;
        }

        [PrePrepareMethod]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        [SecurityCritical]
        internal static void DomainUnload(object source, EventArgs arguments) {
          bool lastDomain;

          // Interlocked.Exchange sets uninitialized to 1 and returns the old value in one step.
          // Only the first caller after start-up gets past this test, even when several threads
          // unload at once.
          if (initialized == 0 || Interlocked.Exchange(ref uninitialized, 1) != 0) {
            return;
          }
          // domainCount counts the domains that started the module. The domain that brings it to 0
          // is the last one, and only that domain runs UninitializeDefaultDomain, after its own
          // exit callbacks.
          if (Interlocked.Decrement(ref domainCount) != 0) {
            lastDomain = false;
          } else {
            lastDomain = true;
          }
          // Exit callbacks run in every domain that gets this far, whether or not it is the last.
          RunAppDomainExitCallbacks();
          if (lastDomain) {
            UninitializeDefaultDomain();
          }
        }

        /// <summary>
        /// Called on the failure path of LanguageSupportInitialize to undo the domainCount
        /// increment. Any exception raised while cleaning up is rethrown together with
        /// innerException.
        /// </summary>
        [SecurityCritical]
        [DebuggerStepThrough]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        internal static unsafe void Cleanup(LanguageSupport* self, Exception innerException) {
          try {
            bool lastDomain;
            if (Interlocked.Decrement(ref domainCount) == 0) {
              lastDomain = true;
            } else {
              lastDomain = false;
            }
            RunAppDomainExitCallbacks();
            if (lastDomain) {
              UninitializeDefaultDomain();
            }
          } catch (Exception nestedException) {
            ThrowNestedModuleLoadException(innerException, nestedException);
          }
        }

        /// <summary>
        /// The gcroot handle in self holds the load-failure message that LanguageSupportInitialize
        /// reports.
        /// </summary>
        [SecurityCritical]
        internal static unsafe LanguageSupport* LanguageSupportCtor(LanguageSupport* self) {
          GcRootCtor((gcroot*) self);
          return self;
        }

        [SecurityCritical]
        internal static unsafe void LanguageSupportDtor(LanguageSupport* self) {
          GcRootDtor((gcroot*) self);
        }

        [SecurityCritical]
        [DebuggerStepThrough]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        internal static unsafe void LanguageSupportInitialize(LanguageSupport* self) {
          // flag becomes true only once domainCount has been incremented, and it tells the catch
          // block whether Cleanup is owed.
          bool flag = false;
          RuntimeHelpers.PrepareConstrainedRegions();
          try {
            // Default message. Stages such as InitializeDefaultAppDomain replace it before their
            // own work, so a failure reports the text set last.
            GcRootSet((gcroot*) self, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment sits in the finally of an empty try inside a constrained region. A
            // thread abort therefore cannot land between the increment and setting flag. Cleanup
            // decrements domainCount, so it must run only when this increment happened, or the
            // count goes out of balance.
            try {
            }
            finally {
              Interlocked.Increment(ref domainCount);
              flag = true;
            }
            InitializeStages(self);
          }
          catch (Exception ex) {
            if (flag) {
              Cleanup(self, ex);
            }
            // The message comes from the gcroot, so it names the step that was running, and ex
            // becomes the inner exception.
            ThrowModuleLoadException(GcRootGet((gcroot*) self), ex);
          }
        }

        /// <summary>
        /// GCHandle.Alloc(null) gives a handle with no target yet. Its value is stored as a 32-bit
        /// word at self, and GcRootDtor must free it once.
        /// </summary>
        [SecuritySafeCritical]
        [DebuggerStepThrough]
        internal static unsafe gcroot* GcRootCtor(gcroot* self) {
          IntPtr intPtr = (IntPtr) GCHandle.Alloc(null);
          *(int*) self = (int) intPtr.ToPointer();
          return self;
        }

        /// <summary>
        /// Frees the handle and zeroes the word; GcRootSet and GcRootGet must not be used on self
        /// afterwards.
        /// </summary>
        [SecurityCritical]
        [DebuggerStepThrough]
        internal static unsafe void GcRootDtor(gcroot* self) {
          IntPtr intPtr = new IntPtr(*(int*) self);
          GCHandle gcHandle = (GCHandle) intPtr;
          gcHandle.Free();
          *(int*) self = 0;
        }

        /// <summary>
        /// Replaces the target of the existing handle; no new handle is made.
        /// </summary>
        [SecurityCritical]
        [DebuggerStepThrough]
        internal static unsafe gcroot* GcRootSet(gcroot* self, string t) {
          IntPtr intPtr = new IntPtr(*(int*) self);
          GCHandle gcHandle = (GCHandle) intPtr;
          gcHandle.Target = t;
          return self;
        }

        /// <summary>
        /// The target is cast to string, and every GcRootSet call in this file stores a string.
        /// </summary>
        [SecuritySafeCritical]
        internal static unsafe string GcRootGet(gcroot* self) {
          IntPtr intPtr = new IntPtr(*(int*) self);
          GCHandle gcHandle = (GCHandle) intPtr;
          return (string) gcHandle.Target;
        }

        /// <summary>
        /// Turns lockHandle back into a GCHandle and returns it boxed, or returns null while no
        /// handle is stored.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal static unsafe ValueType GetLockObject() {
          if (lockHandle != null) {
            IntPtr intPtr = new IntPtr(lockHandle);
            return (ValueType) GCHandle.FromIntPtr(intPtr);
          }
          return null;
        }

        /// <summary>
        /// lockHandle is cleared before AllocLockHandle stores the new object.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal static unsafe void SetLockObject(object value) {
          lockHandle = null;
          AllocLockHandle(value);
        }

        [DebuggerStepThrough]
        [SecuritySafeCritical]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool IsLockInitialized() {
          return LockTarget() != null;
        }

        /// <summary>
        /// The first reference creates the lock object and resets lockCount to 0, so the increment
        /// leaves it at 1; each later call only adds 1. Example: three calls give 3.
        /// </summary>
        [SecurityCritical]
        [DebuggerStepThrough]
        internal static void AddLockReference() {
          if (!IsLockInitialized()) {
            SetLockObject(new object());
            lockCount = 0;
          }
          lockCount = lockCount + 1;
        }

        /// <summary>
        /// FreeLockHandle runs when the count returns to 0. Calls must pair with AddLockReference,
        /// or the count reaches 0 early or never.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal static void RemoveLockReference() {
          lockCount = lockCount - 1;
          if (lockCount == 0)
            FreeLockHandle();
        }

        /// <summary>
        /// Enters the monitor of the LockTarget object; ExitLock must follow on the same thread.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal static void EnterLock() {
          Monitor.Enter(LockTarget());
        }

        [SecurityCritical]
        [DebuggerStepThrough]
        internal static void ExitLock() {
          Monitor.Exit(LockTarget());
        }

        /// <summary>
        /// Enters only when the lock object exists and reports whether it did, so callers such as
        /// _atexit_helper skip their work when there is no lock.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool TryEnterLock() {
          var flag = false;
          if (IsLockInitialized()) {
            EnterLock();
            flag = true;
          }
          return flag;
        }

        /// <summary>
        /// Exits only when the lock object exists, mirroring TryEnterLock.
        /// </summary>
        [SecurityCritical]
        [DebuggerStepThrough]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool TryExitLock() {
          var flag = false;
          if (IsLockInitialized()) {
            ExitLock();
            flag = true;
          }
          return flag;
        }

        /// <summary>
        /// Adds a reference, then reports whether the lock object exists.
        /// </summary>
        [SecurityCritical]
        [DebuggerStepThrough]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool InitializeLockAndCheck() {
          AddLockReference();
          return IsLockInitialized();
        }

        [DebuggerStepThrough]
        [SecurityCritical]
        internal static void ReleaseLock() {
          RemoveLockReference();
        }

        /// <summary>
        /// Appends func to an exit list given by pointers to its capacity and to its encoded begin
        /// and end. Returns 0 when func was stored, and -1 when func is null, the lock is absent,
        /// or memory could not be obtained.
        /// </summary>
        [SecurityCritical]
        internal static unsafe int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, void*** __ponexitend_e, void*** __ponexitbegin_e)
        {
          delegate*<void> registered = null;
          if (func == null)
            return -1;
          // Every list change happens under the lock, and TryExitLock in the finally releases it
          // even when an exception escapes.
          if (TryEnterLock())
          {
            try
            {
              try
              {
                // Works on decoded copies; the stored fields are re-encoded only after func has
                // been written.
                void** begin = (void**) DecodePointer(*__ponexitbegin_e);
                void** end = (void**) DecodePointer(*__ponexitend_e);
                // Bytes in use, shifted by 2 below to get the entry count.
                int usedBytes = (int) ((byte*) end - (byte*) begin);
                // Grows once the used entries reach the capacity. Example: capacity 32 with 32
                // entries used tests 31 < 32 and grows; with 31 used it tests 31 < 31 and writes
                // into the last free slot.
                if (*__pexit_list_size - 1U < (uint) usedBytes >> 2)
                {
                  try
                  {
                    // Doubles the block, adding at most 2048 bytes. Example: capacity 32 is 128
                    // bytes, so the block becomes 256 bytes and the capacity 64; at 600 entries it
                    // gains 2048 bytes and 512 entries.
                    uint currentBytes = *__pexit_list_size * 4U;
                    uint extraBytes = currentBytes < 2048U ? currentBytes : 2048U;
                    IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr((void*) begin), new IntPtr((int) (currentBytes + extraBytes)));
                    // end is rebuilt from the byte offset because the block may have moved.
                    end = (void**) ((byte*) grown.ToPointer() + usedBytes);
                    begin = (void**) grown.ToPointer();
                    uint size = *__pexit_list_size;
                    uint extraEntries = size > 512U ? 512U : size;
                    *__pexit_list_size = size + extraEntries;
                  }
                  catch (OutOfMemoryException)
                  {
                    // If the larger request fails, a second attempt adds only 16 bytes, which is
                    // four entries.
                    IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr((void*) begin), new IntPtr((int) (*__pexit_list_size * 4U + 16U)));
                    end = (void**) ((byte*) grown.ToPointer() + ((byte*) end - (byte*) begin));
                    begin = (void**) grown.ToPointer();
                    *__pexit_list_size = *__pexit_list_size + 4U;
                  }
                }
                *end = (void*) func;
                end = end + 1;
                // registered marks success. If the fallback growth also throws
                // OutOfMemoryException, the outer catch leaves it null and the call returns -1.
                registered = func;
                *__ponexitbegin_e = (void**) EncodePointer((void*) begin);
                *__ponexitend_e = (void**) EncodePointer((void*) end);
              }
              catch (OutOfMemoryException)
              {
              }
            }
            finally
            {
              TryExitLock();
            }
            if (registered != null)
              return 0;
          }
          return -1;
        }

        /// <summary>
        /// Allocates 128 bytes for 32 entries and stores begin and end as the same encoded address,
        /// so the list starts empty. Returns 1 only when the lock exists; otherwise it allocates
        /// nothing and returns 0.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal static unsafe int _initatexit_m() {
          int num = 0;
          if (InitializeLockAndCheck()) {
            IntPtr local = Marshal.AllocHGlobal(128);
            __onexitbegin_m = (void**) EncodePointer(local.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32U;
            num = 1;
          }
          return num;
        }

        /// <summary>
        /// Same set-up as _initatexit_m for the app-domain list, but returns 1 even when the lock
        /// is missing and nothing was allocated.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal static unsafe int _initatexit_app_domain() {
          if (InitializeLockAndCheck()) {
            IntPtr local = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (void**) EncodePointer(local.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32U;
          }
          return 1;
        }

        [DebuggerStepThrough]
        internal static ModuleHandle GetThisModuleHandle() {
          return typeof(ThisModule).Module.ModuleHandle;
        }

        /// <summary>
        /// The pointer's value is taken as a metadata token, resolved to a method in this module,
        /// and that method's native entry address is returned.
        /// </summary>
        [SecurityCritical]
        [DebuggerStepThrough]
        internal static unsafe delegate*<void*> ResolveMethodToken(delegate*<void*> methodToken) {
          ModuleHandle moduleHandle = GetThisModuleHandle();
          RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int) methodToken);
          IntPtr functionPointer = methodHandle.GetFunctionPointer();
          return (delegate*<void*>) functionPointer.ToPointer();
        }
    }
