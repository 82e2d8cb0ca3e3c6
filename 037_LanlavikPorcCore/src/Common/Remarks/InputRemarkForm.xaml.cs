namespace Lanlavik.Porc.Core.Common.Remarks
{
    using System.Windows;
    using System.Windows.Controls;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.Progiciel.Windows;

    /// <summary>
    /// Interaction logic for InputRemarkForm.xaml
    /// </summary>
    public partial class InputRemarkForm : UIForm
  {
      /// <summary>
      /// Gets the module.
      /// </summary>
      /// <value>The module.</value>
      public InputRemarkModule Module
      {
          get { return (InputRemarkModule)this.InternalModule; }
          set { this.InternalModule = value; }
      }

      /// <summary>
      /// Gets a value indicating whether this instance is scrollable by default.
      /// </summary>
      public override bool IsScrollableDefault
      {
          get
          {
              return false;
          }
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="InputRemarkForm" /> class.
      /// </summary>
      public InputRemarkForm()
      {
          InitializeComponent();

          // Event on change Iparam
          this.PrepareParamChanged += InputRemarkForm_PrepareParamChanged;
      }

      /// <summary>
      /// Handles the PrepareParamChanged event of the InputRemarkForm control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="Lanlavik.Windows.ParamChangeEventArgs"/> instance containing the event data.</param>
      private void InputRemarkForm_PrepareParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
      {
          // Only a LookupRemarkModule parameter configures the form; any other parameter leaves
          // the module untouched.
          var remarkParameter = e.Param as LookupRemarkModule;

          if (remarkParameter != null)
          {
              // The module must be assigned before the caller properties below, since each of them
              // writes through it.
              this.Module = remarkParameter.InstanceFor<InputRemarkModule>(InputRemarkModule.InputRemarkModuleDescription);

              this.Module.AddPropertyCaller = remarkParameter.CurrentManager.SelectionProperty;
              this.Module.AddSourceCaller = remarkParameter.CurrentManager.SelectionPropertySource;
              this.Module.ConceptKind = remarkParameter.Entity.Params.ConceptKind;
              this.Module.CreateRemarkKind = remarkParameter.Entity.Params.RemarkKind;
              this.Module.CreateRemarkFormat = remarkParameter.Entity.Params.RemarkFormatText;

              // Remark lines never carry a sub-concept, so the incoming one is discarded for them.
              if (this.Module.ConceptKind == RemarkConceptKind.RemarkLine)
              {
                  this.Module.SubConceptKind = RemarkSubConceptKind.None;
              }
              else
              {
                  this.Module.SubConceptKind = remarkParameter.Entity.Params.SubConceptKind;
              }

              if (this.Module.ExistRepository)
              {
                  // Repository columns are generated only when the remark repositories load
                  // successfully; a failure is reported through CheckBusinessResult and the grid
                  // keeps its static columns.
                  var repositoryResult = this.Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Remark, null, null, null);
                  this.Module.CheckBusinessResult(repositoryResult);
                  if (repositoryResult.IsSuccess)
                  {
                      Controls.RepositoryColumn.GenerateRepositoryColumns(this.xRemarkUserControl.xRemarkGrid, repositoryResult.Value, "RepositoryRemarkLookupCombo", "IsRepositoryColumnEnabled");
                  }
              }
          }
      }
  }
}
