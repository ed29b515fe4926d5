// Namespace CrtImplementationDetails: the exceptions that report a failed module start-up, and the
// uninitializer that runs the module's unload handlers.
using System;
using System.Collections.Generic;

namespace CrtImplementationDetails
{
    internal class ModuleLoadException : Exception
    {
        internal ModuleLoadException(string message) : base(message) { }
        internal ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// A failure during the clean-up of a failed start-up. The start-up failure is the inner
    /// exception; the clean-up failure is kept as NestedException.
    /// </summary>
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        internal ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        internal Exception NestedException { get; }
    }

    /// <summary>
    /// Keeps the unload handlers and runs them, last added first, when the domain unloads or the
    /// process exits. Each handler runs once.
    /// </summary>
    internal sealed class ModuleUninitializer
    {
        internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        private readonly Stack<EventHandler> handlers = new Stack<EventHandler>();

        private ModuleUninitializer()
        {
            AppDomain.CurrentDomain.DomainUnload += Uninitialize;
            AppDomain.CurrentDomain.ProcessExit += Uninitialize;
        }

        internal void AddHandler(EventHandler handler)
        {
            lock (handlers)
                handlers.Push(handler);
        }

        private void Uninitialize(object source, EventArgs arguments)
        {
            lock (handlers)
                while (handlers.Count > 0)
                    handlers.Pop()(source, arguments);
        }
    }
}
