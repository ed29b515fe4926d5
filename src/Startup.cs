// The start-up types that Module1's module start-up and tear-down use: the GC-rooted message
// slot, the stage progress, the native start-up state, and the sized Windows records.
using System.Runtime.InteropServices;

/// <summary>Holds the start-up message: one GC handle, stored as a 32-bit int.</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct LanguageSupport { }
/// <summary>A GC root: one GC handle slot, stored as a 32-bit int.</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot { }

internal static class Progress
{
    /// <summary>Where a start-up stage stands. Unknown is the value the Reset* methods give.</summary>
    internal enum State
    {
        Unknown,
        Started,
        Completed
    }
}

internal enum __enative_startup_state
{
    __uninitialized,
    __initializing,
    __initialized
}

/// <summary>Names this module: GetThisModuleHandle takes the module it is defined in.</summary>
internal sealed class ThisModule { }

[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _GUID { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _EXCEPTION_POINTERS { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _s__ThrowInfo { }
