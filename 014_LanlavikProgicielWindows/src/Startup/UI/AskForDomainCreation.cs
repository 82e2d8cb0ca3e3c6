/*
 * Dialog that turns the user's choice between two radio-style options into a
 * DomainCreationResponse of Create, Restore or Cancel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Progiciel.Windows.Startup.UI
{
    /// <summary>
    /// Interaction logic for AskForDomainCreation.xaml.
    /// </summary>
    public partial class AskForDomainCreation : UIFormBase
    {
        #region Constructors

        public AskForDomainCreation()
        {
            // Builds the controls declared in the markup, including xCreateDomain and
            // xRestoreDomain, so it must run before Response is read.
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the response to yours question.
        /// </summary>
        /// <value>The response.</value>
        public DomainCreationResponse Response
        {
            get
            {
                // Create wins if both are checked; when neither is, the result is Cancel. Reading
                // Value throws if IsChecked is null.
                if (xCreateDomain.IsChecked.Value)
                    return DomainCreationResponse.Create;
                else if (xRestoreDomain.IsChecked.Value)
                    return DomainCreationResponse.Restore;
                else
                    return DomainCreationResponse.Cancel; ;
            }
        }

        #endregion
    }
}
