/*
 * Exposes a context's contents as one non-generic enumerable sequence.
 */
using System.Collections.Generic;

namespace Lanlavik.ComponentModel.Internal
{
    public interface IDiagnosticableObjectContext
    {
        System.Collections.IEnumerable Contents {get;}
    }
}
