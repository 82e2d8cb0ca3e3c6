/*
 * Contract for a titled module holding a settable diagnostic string.
 */
using Lanlavik.Data;
using System;

namespace Lanlavik.Zenrolin.Common
{
    public interface IDiagnosticModule
    {
        void CreeDiagnostic();

        String Diagnostic { set; get; }

        string Title { get; }

    }
}
