// Module1's start (Main) and the start-up, tear-down, exit-list and lock members that the module
// start-up in Module1.cs calls.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

 internal unsafe partial class Module1
    {
        /// <summary>
        /// The DllMain reason in progress; uint.MaxValue while no DllMain call is in progress.
        /// </summary>
        [FixedAddressValueType]
        internal   static uint __native_dllmain_reason = uint.MaxValue;
        [FixedAddressValueType]
        internal   static __enative_startup_state __native_startup_state;
        [FixedAddressValueType]
        internal   static int domainCount;
        [FixedAddressValueType]
        internal   static bool perProcessInitialized;
        [FixedAddressValueType]
        internal   static bool nativeInitialized;
        /// <summary>
        /// This module started native start-up, so tear-down runs _cexit.
        /// </summary>
        [FixedAddressValueType]
        internal   static bool nativeInitializedHere;
        [FixedAddressValueType]
        internal   static bool entered;
        /// <summary>
        /// The process exit list: encoded begin and end, and its capacity in 4-byte entries.
        /// </summary>
        [FixedAddressValueType]
        internal   static void** __onexitbegin_m;
        [FixedAddressValueType]
        internal   static void** __onexitend_m;
        [FixedAddressValueType]
        internal   static uint __exit_list_size;

        /// <summary>
        /// A mixed module runs its start-up before anything else, then the program proper.
        /// </summary>
        [STAThread]
        internal static int Main(string[] args) {
          LanguageSupport languageSupport;
          LanguageSupportCtor(&languageSupport);
          try {
            LanguageSupportInitialize(&languageSupport);
          }
          finally {
            LanguageSupportDtor(&languageSupport);
          }
          return main(args);
        }

        /// <summary>
        /// The start-up stages in order: the default domain's, the per-domain exit list with the
        /// four static destructors, then registration for the unload events.
        /// </summary>
        internal static void InitializeStages(LanguageSupport* self) {
          isDefaultDomain = IsDefaultDomain();
          if (NeedsInitialization()) {
            InitializeDefaultAppDomain(self);
          }
          initializedPerAppDomain = Progress.State.Started;
          _initatexit_app_domain();
          RegisterAtExit1();
          RegisterAtExit2();
          RegisterAtExit3();
          RegisterAtExit4();
          initializedPerAppDomain = Progress.State.Completed;
          initialized = 1;
          InitializeUninitializer(self);
        }

        /// <summary>
        /// The default domain's stage: the process exit list, then native start-up. Undone by
        /// UninitializeDefaultDomainCallback.
        /// </summary>
        internal static void InitializePerProcessAndNative() {
          entered = true;
          if (!perProcessInitialized) {
            initializedPerProcess = Progress.State.Started;
            _initatexit_m();
            perProcessInitialized = true;
            initializedPerProcess = Progress.State.Completed;
          }
          if (__native_startup_state == __enative_startup_state.__uninitialized) {
            initializedNative = Progress.State.Started;
            __native_startup_state = __enative_startup_state.__initialized;
            nativeInitialized = true;
            nativeInitializedHere = true;
            initializedNative = Progress.State.Completed;
          }
        }

        /// <summary>
        /// Per-process start-up belongs to the default domain.
        /// </summary>
        internal static bool IsDefaultDomain() => AppDomain.CurrentDomain.IsDefaultAppDomain();

        /// <summary>
        /// Native start-up may run only outside the loader lock.
        /// </summary>
        internal static bool CanInitializeNative() => IsOutsideLoaderLock();

        internal static void UninitializeDefaultDomain() => UninitializeDefaultDomainCallback(null);

        internal static int _atexit_m(delegate*<void> func) {
          fixed (uint* size = &__exit_list_size_app_domain)
          fixed (void*** end = &__onexitend_app_domain)
          fixed (void*** begin = &__onexitbegin_app_domain)
            return _atexit_helper(func, size, end, begin);
        }

        internal static void _app_exit_callback() {
          fixed (uint* size = &__exit_list_size_app_domain)
          fixed (void*** end = &__onexitend_app_domain)
          fixed (void*** begin = &__onexitbegin_app_domain)
            RunExitList(size, end, begin);
        }

        internal static void _exit_callback() {
          fixed (uint* size = &__exit_list_size)
          fixed (void*** end = &__onexitend_m)
          fixed (void*** begin = &__onexitbegin_m)
            RunExitList(size, end, begin);
        }

        /// <summary>
        /// Runs an exit list's functions, last registered first, then frees and clears the list
        /// and gives back the lock reference that its set-up took. A list that was never set up
        /// has capacity 0 and is left alone.
        /// </summary>
        internal static void RunExitList(uint* size, void*** end, void*** begin) {
          if (*size == 0U) {
            return;
          }
          var first = (void**) DecodePointer(*begin);
          var last = (void**) DecodePointer(*end);
          while (last > first) {
            last = last - 1;
            ((delegate*<void>) *last)();
          }
          Marshal.FreeHGlobal(new IntPtr(first));
          *begin = null;
          *end = null;
          *size = 0U;
          ReleaseLock();
        }

        /// <summary>
        /// Destructors of four module statics that the rest of the native half holds, not this
        /// source; here they have nothing to release.
        /// </summary>
        internal static void DestroyStatic1() {
        }
        internal static void DestroyStatic2() {
        }
        internal static void DestroyStatic3() {
        }
        internal static void DestroyStatic4() {
        }

        internal static void AllocLockHandle(object value) {
          lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
        }

        internal static object LockTarget() {
          if (lockHandle == null) {
            return null;
          }
          return GCHandle.FromIntPtr(new IntPtr(lockHandle)).Target;
        }

        internal static void FreeLockHandle() {
          GCHandle.FromIntPtr(new IntPtr(lockHandle)).Free();
          lockHandle = null;
        }
    }
