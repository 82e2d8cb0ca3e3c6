using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities
{
    /// <summary>
    /// Kind of Controls
    /// </summary>
    public enum ControlKind
    {
        /// <summary>
        /// WPF control
        /// </summary>
        [SuppressMessage("Microsoft.Naming","CA1709:IdentifiersShouldBeCasedCorrectly",MessageId="WPF")]
        WPF,

        /// <summary>
        /// Delphi control
        /// </summary>
        Delphi

    }
}
