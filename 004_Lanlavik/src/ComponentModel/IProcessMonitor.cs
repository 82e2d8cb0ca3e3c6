/*
 * Launches a process with a context and returns its result; the RequestState and RequestCancel
 * events carry both type parameters.
 */
using System;

namespace Lanlavik.ComponentModel
{
    public interface IProcessMonitor<TResult, TContext>
    {
        event EventHandler<ProcessMonitorRequestEventArgs<TResult, TContext>> RequestState;
        event EventHandler<ProcessMonitorRequestEventArgs<TResult, TContext>> RequestCancel;

        //Méthodes
        TResult Launch(TContext context);
    }
}
