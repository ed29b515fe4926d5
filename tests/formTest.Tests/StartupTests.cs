/*
 * Drives Module1's start-up and tear-down: LanguageSupport initialization, the app-domain
 * exit-callback list, the reference-counted lock and failure reporting. First, Second and Third
 * append 0, 1 and 2 to a shared list, which records which exit callbacks ran and in what order;
 * Fail throws. All of this state is static, so the constructor returns every flag, stage, counter,
 * exit-list pointer and the lock to a never-started state before each test.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CrtImplementationDetails;
using Xunit;

namespace formTest.Tests
{
    [Collection("Module1")]
    public unsafe class StartupTests
    {
        /// <summary>
        /// Cleared in the constructor, so each test sees only its own callbacks.
        /// </summary>
        private static readonly List<int> calls = new List<int>();

        private static void First() => calls.Add(0);
        private static void Second() => calls.Add(1);
        private static void Third() => calls.Add(2);
        private static void Fail() => throw new InvalidOperationException("tear-down");

        /// <summary>Each test starts from a module that never started.</summary>
        public StartupTests()
        {
            calls.Clear();
            Module1.ResetInitialized();
            Module1.ResetUninitialized();
            Module1.ResetIsDefaultDomain();
            Module1.ResetInitializedPerProcess();
            Module1.ResetInitializedNative();
            Module1.ResetInitializedPerAppDomain();
            // The fields below are reset directly because the Reset helpers above do not cover
            // them.
            Module1.domainCount = 0;
            Module1.perProcessInitialized = Module1.nativeInitialized = Module1.nativeInitializedHere = Module1.entered = false;
            Module1.__native_startup_state = __enative_startup_state.__uninitialized;
            Module1.__exit_list_size_app_domain = Module1.__exit_list_size = 0U;
            Module1.__onexitbegin_app_domain = Module1.__onexitend_app_domain = Module1.__onexitbegin_m = Module1.__onexitend_m = null;
            Module1.lockHandle = null;
            Module1.lockCount = 0;
        }

        /// <summary>
        /// A zeroed 4-byte block is constructed in place, and the constructor's returned pointer is
        /// used.
        /// </summary>
        private static LanguageSupport* NewLanguageSupport() => Module1.LanguageSupportCtor((LanguageSupport*) Native.New(4));

        [Fact]
        public void StartUpThenDomainUnloadRunsTheExitCallbacksAndDropsTheLock()
        {
            Assert.True(Module1.NeedsInitialization());
            var support = NewLanguageSupport();
            Module1.LanguageSupportInitialize(support);
            Assert.Equal(1, Module1.initialized);
            Assert.Equal(Progress.State.Completed, Module1.initializedPerProcess);
            Assert.Equal(Progress.State.Completed, Module1.initializedNative);
            Assert.Equal(Progress.State.Completed, Module1.initializedPerAppDomain);
            Assert.True(Module1.IsEntered());
            Assert.False(Module1.NeedsInitialization());
            // A return of 0 means First was registered.
            Assert.Equal(0, Module1._atexit_m(&First));

            // Unloading runs First once, drops the lock and returns native start-up to
            // uninitialized, so the module again needs initialization.
            Module1.DomainUnload(null, EventArgs.Empty);
            Assert.Equal(new[] { 0 }, calls);
            Assert.False(Module1.IsLockInitialized());
            Assert.Equal(__enative_startup_state.__uninitialized, Module1.__native_startup_state);
            Assert.True(Module1.NeedsInitialization());
            // A second unload finds nothing left to run, and the list still holds one entry.
            Module1.DomainUnload(null, EventArgs.Empty);
            Assert.Single(calls);
            Module1.LanguageSupportDtor(support);
        }

        [Fact]
        public void AtExitHelperGrowsKeepingEveryEntryInOrder()
        {
            Module1._initatexit_app_domain();
            // A null callback is rejected with -1.
            Assert.Equal(-1, Module1._atexit_m(null));
            var expected = new List<int>();
            // Forty registrations exceed 32 entries and force the list to grow. Each expected
            // value is inserted at the front because the callbacks run last-registered first.
            for (var i = 0; i < 40; i++)
            {
                Assert.Equal(0, Module1._atexit_m(i % 3 == 0 ? &First : i % 3 == 1 ? &Second : &Third));
                expected.Insert(0, i % 3);
            }
            Assert.True(Module1.__exit_list_size_app_domain > 32U);

            Module1.RunAppDomainExitCallbacks();
            Assert.Equal(expected, calls);
            // Once the callbacks have run, registration fails with -1.
            Assert.Equal(-1, Module1._atexit_m(&First));
        }

        [Fact]
        public void LockIsDroppedOnlyWhenTheLastReferenceGoes()
        {
            // Before any lock exists, entering fails.
            Assert.False(Module1.TryEnterLock());
            Assert.True(Module1.InitializeLockAndCheck());
            Module1.AddLockReference();
            // ReleaseLock after AddLockReference leaves the lock in place, as the successful enter
            // and exit below show.
            Module1.ReleaseLock();
            Assert.True(Module1.TryEnterLock());
            Assert.True(Module1.TryExitLock());
            // Removing the remaining reference drops the lock, so it is no longer initialized, its
            // object is null and exiting fails.
            Module1.RemoveLockReference();
            Assert.False(Module1.IsLockInitialized());
            Assert.Null(Module1.GetLockObject());
            Assert.False(Module1.TryExitLock());
        }

        /// <summary>
        /// Without its uninitializer the last stage fails: the failure names that stage, and the
        /// clean-up undoes the domain count, the exit lists and the native start-up.
        /// </summary>
        [Fact]
        public void FailedStartUpReportsTheStageItReachedWithTheCause()
        {
            var support = NewLanguageSupport();
            // The private static uninitializer is read through reflection and set to null, so the
            // unload-event registration stage throws.
            var uninitializer = typeof(ModuleUninitializer).GetField("_ModuleUninitializer", BindingFlags.NonPublic | BindingFlags.Static);
            var kept = uninitializer.GetValue(null);
            uninitializer.SetValue(null, null);
            try
            {
                var failure = Assert.Throws<ModuleLoadException>(() => Module1.LanguageSupportInitialize(support));
                Assert.Equal("The C++ module failed to load during registration for the unload events.\n", failure.Message);
                Assert.IsType<NullReferenceException>(failure.InnerException);
            }
            finally
            {
                // The original value is restored even if the assertions fail, so later tests see a
                // working uninitializer.
                uninitializer.SetValue(null, kept);
            }
            // The failed start-up leaves the domain count at 0, no lock and native start-up
            // uninitialized.
            Assert.Equal(0, Module1.domainCount);
            Assert.False(Module1.IsLockInitialized());
            Assert.Equal(__enative_startup_state.__uninitialized, Module1.__native_startup_state);
        }

        [Fact]
        public void CleanupKeepsAFailureOfItsOwnBesideTheStartUpFailure()
        {
            var support = NewLanguageSupport();
            // A count of 1 and an exit list holding Fail make Cleanup's own tear-down throw.
            Module1.domainCount = 1;
            Module1._initatexit_app_domain();
            Module1._atexit_m(&Fail);
            var startUp = new InvalidOperationException("start-up");
            // Cleanup reports both failures: the start-up cause as InnerException and its own
            // tear-down failure as NestedException.
            var failure = Assert.Throws<ModuleLoadExceptionHandlerException>(() => Module1.Cleanup(support, startUp));
            Assert.Same(startUp, failure.InnerException);
            Assert.Equal("tear-down", failure.NestedException.Message);
        }
    }
}
