namespace Lanlavik.Porc.Core.Common.Remarks
{
    using System.Linq;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Remarks.InputRemarkEvent;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Input;

    /// <summary>
    /// Module for the input of the list values of a remark.
    /// </summary>
    public class InputRemarkListValueModule : POInputListModule<RemarkListValue, RemarkListValueView>
    {
      /// <summary>
      /// Gets or sets the remark parameter.
      /// </summary>
      /// <value>The remark parameter.</value>
      public RemarkListValueParameter RemarkParameter { get; set; }

      /// <summary>
      /// Initializes a new instance of the <see cref="InputRemarkListValueModule"/> class.
      /// </summary>
      public InputRemarkListValueModule()
      {
        this.Manager.SaveExecuted += Manager_SaveExecuted;
      }

      /// <summary>
      /// These handlers subscribe to static property descriptions, so they are attached once for
      /// the type, and each event goes to the module holding the list or the row.
      /// </summary>
      static InputRemarkListValueModule()
      {
        CurrentItemsProperty.DeleteRequestMessage += OnCurrentItemsProperty_DeleteRequestMessage;
        RemarkListValueView.RemarkListValueViewInstance.SetDefaultValues += OnRemarkListValueViewInstance_SetDefaultValues;
        RemarkListValueView.ValueProperty.Changing += OnValueProperty_Changing;
      }

      private static void OnCurrentItemsProperty_DeleteRequestMessage(object sender, Lanlavik.Windows.Data.PropertyDescription.DeleteRequestMessageEventArgs<RemarkListValueView> e)
      {
        var module = e.ListView.Module as InputRemarkListValueModule;
        if (module != null)
        {
          module.CurrentItemsProperty_DeleteRequestMessage(sender, e);
        }
      }

      private static void OnRemarkListValueViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<RemarkListValue, RemarkListValueView> e)
      {
        var module = e.EntityView.Module as InputRemarkListValueModule;
        if (module != null)
        {
          module.RemarkListValueViewInstance_SetDefaultValues(sender, e);
        }
      }

      private static void OnValueProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<RemarkListValue, RemarkListValueView, string> e)
      {
        var module = e.EntityView.Module as InputRemarkListValueModule;
        if (module != null)
        {
          module.ValueProperty_Changing(sender, e);
        }
      }

      /// <summary>
      /// Description for object lifetime.
      /// </summary>
      public static readonly IObjectDescription<InputRemarkListValueModule> Description = new ObjectDescription<InputRemarkListValueModule>(ObjectScope.Transient);

      /// <summary>
      /// Handles the SaveExecuted event of the Manager control.
      /// </summary>
      /// <param name="sender">Source of the event.</param>
      /// <param name="e">Event arguments.</param>
      void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
      {
          // Without a save handler on the parameter, e.Success is left as set by the caller and
          // nothing is persisted here.
          if (this.RemarkParameter != null && this.RemarkParameter.SaveHandler != null)
          {
            // The whole current list is handed over, not only changed rows, so the handler
            // receives every remaining value.
            var result = this.RemarkParameter.SaveHandler(this.CurrentItems.Select(item => item.UpdatingEntity).ToList());
            this.CheckBusinessResult(result);
            e.Success = result.IsSuccess;
          }
      }

      /// <summary>
      /// Loads the specified remark parameter.
      /// </summary>
      /// <param name="remarkParameter">The remark parameter.</param>
      /// <exception cref="System.ArgumentNullException">remarkParameter</exception>
      public void Load(RemarkListValueParameter remarkParameter)
      {
        if (remarkParameter == null)
        {
            // Load must receive a parameter; the save handler and the list values are both read
            // from it.
            throw new System.ArgumentNullException("remarkParameter");
        }

        this.RemarkParameter = remarkParameter;

        this.CurrentEntities.LoadFrom(remarkParameter.RemarkListValues);
      }

      /// <summary>
      /// Handles the DeleteRequestMessage event of the CurrentItemsProperty control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.DeleteRequestMessageEventArgs{RemarkListValueView}"/> instance containing the event data.</param>
      void CurrentItemsProperty_DeleteRequestMessage(object sender, Lanlavik.Windows.Data.PropertyDescription.DeleteRequestMessageEventArgs<RemarkListValueView> e)
      {
          // Only values already used as input need a specific warning; the others fall back to the
          // generic messages below.
          var deleteRemarkListValues = e.DeleteItems.Where(remarkListValue => remarkListValue.IsUsedAsInput.GetValueOrDefault()).ToList();
          if (deleteRemarkListValues.Count == 1)
          {
              // With exactly one used value the warning names it, even when other unused values
              // are deleted with it.
              e.Message = ApplicationResources.Instance.GetString("Core.Common.Remarks.InputRemarkListValueForm.DeleteRemarkValues", deleteRemarkListValues[0].Value);
          }

          if (deleteRemarkListValues.Count > 1)
          {
              // The count shown is every deleted item, not only the used ones, e.g. 5 selected
              // with 2 used shows 5.
              e.Message = ApplicationResources.Instance.GetString("Core.Common.Remarks.InputRemarkListValueForm.DeleteRemarkValuesX", e.DeleteItems.Count);
          }

          // A single unused item keeps the default message set by the caller.
          if (e.DeleteItems.Count > 1 && deleteRemarkListValues.Count == 0)
          {
              e.Message = ApplicationResources.Instance.GetString("Common.Messages.DeleteManyItems", e.DeleteItems.Count);
          }
      }

      /// <summary>
      /// Handles the SetDefaultValues event of the RemarkListValueViewInstance control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs{RemarkListValue, RemarkListValueView}"/> instance containing the event data.</param>
      void RemarkListValueViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<RemarkListValue, RemarkListValueView> e)
      {
        // The ID is set on the client so a new row can be matched for duplicates before it is
        // saved.
        e.NewEntity.Id = System.Guid.NewGuid();
        // Max over an empty list of nullable Sort values gives null, so the first row gets Sort 1;
        // otherwise it goes one past the highest, e.g. 1, 2, 5 gives 6.
        var maxSort = this.CurrentItems.Max(item => item.Sort);
        e.NewEntity.Sort = maxSort.HasValue ? maxSort.Value + 1 : 1;
      }

      /// <summary>
      /// Handles the Changing event of the ValueProperty.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs{RemarkListValue, RemarkListValueView, string}"/> instance containing the event data.</param>
      void ValueProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<RemarkListValue, RemarkListValueView, string> e)
      {
        foreach (var value in this.CurrentItems)
        {
            // The row being edited is skipped by ID so keeping its own value is not flagged as a
            // duplicate.
            if (!GuidHelper.IsEqual(value.Id, e.EntityView.Id) && POStringHelper.AreEqual(e.ProposedValue, value.Value))
            {
                // Only the first clash is reported; the comparison rule is that of
                // POStringHelper.AreEqual.
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.RemarkListValueNameAlreadyUsed, "Core.Common.Errors.RemarkListValueNameExists", e.ProposedValue);
                break;
            }
        }
      }

      #region Quick up & down buttons
      /// <summary>
      /// Holds a reference to the ButtonUpCommand command property.
      /// </summary>
      public static readonly ViewCommandProperty<InputRemarkListValueModule> ButtonUpCommandProperty = new ViewCommandProperty<InputRemarkListValueModule>("ButtonUpCommand", ButtonUpCommandProperty_Execute, ButtonUpCommandProperty_CanExecute);

      /// <summary>
      /// Gets the button up command instance.
      /// </summary>
      [DependOn("CurrentItems.Count")]
      [DependOn("CurrentItems.CurrentPosition")]
      public ViewCommand ButtonUpCommand
      {
          get { return this.GetValue<ViewCommand>(ButtonUpCommandProperty); }
      }

      /// <summary>
      /// Command on "ButtonUpCommand" canExecute.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs{InputRemarkListValueModule}"/> instance containing the event data.</param>
      static void ButtonUpCommandProperty_CanExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<InputRemarkListValueModule> e)
      {
          // Disabled on the first row and when the list holds fewer than two rows, so position - 1
          // is always a valid row on execute.
          e.CanExecute = e.EntityView.CurrentItems.Count > 1 && (e.EntityView.CurrentItems.CurrentPosition > 0);
      }

      /// <summary>
      /// Command on "ButtonUpCommand" execute.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs{InputRemarkListValueModule}"/> instance containing the event data.</param>
      static void ButtonUpCommandProperty_Execute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<InputRemarkListValueModule> e)
      {
          // Gets the position of the selected row.
          var position = e.EntityView.CurrentItems.CurrentPosition;

          // Stores several Sort values used in the swap.
          var currentSortPos = e.EntityView.CurrentItems.CurrentItem.Sort.GetValueOrDefault();
          // Missing Sort values are treated as 0, so swapping with a row lacking Sort gives one of
          // them 0.
          var newSortPos = e.EntityView.CurrentItems.GetItemView(position - 1).Sort.GetValueOrDefault();

          // Swaps the Sort of both lines.
          e.EntityView.CurrentItems.GetItemView(position).BeginEdit();
          // Each row is edited in its own BeginEdit/EndEdit pair so both changes are committed and
          // tracked for save.
          e.EntityView.CurrentItems.GetItemView(position).Sort = newSortPos;
          e.EntityView.CurrentItems.GetItemView(position).EndEdit();

          e.EntityView.CurrentItems.GetItemView(position - 1).BeginEdit();
          e.EntityView.CurrentItems.GetItemView(position - 1).Sort = currentSortPos;
          e.EntityView.CurrentItems.GetItemView(position - 1).EndEdit();

          // Refresh the list used by the view, to see the change.
          e.EntityView.CurrentItems.Refresh();
      }

      /// <summary>
      /// Holds a reference to the ButtonDownCommand command property.
      /// </summary>
      public static readonly ViewCommandProperty<InputRemarkListValueModule> ButtonDownCommandProperty = new ViewCommandProperty<InputRemarkListValueModule>("ButtonDownCommand", ButtonDownCommandProperty_Execute, ButtonDownCommandProperty_CanExecute);

      /// <summary>
      /// Gets the button down command instance.
      /// </summary>
      [DependOn("CurrentItems.Count")]
      [DependOn("CurrentItems.CurrentPosition")]
      public ViewCommand ButtonDownCommand
      {
          get { return this.GetValue<ViewCommand>(ButtonDownCommandProperty); }
      }

      /// <summary>
      /// Command on "ButtonDownCommand" can execute.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs{InputRemarkListValueModule}"/> instance containing the event data.</param>
      static void ButtonDownCommandProperty_CanExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<InputRemarkListValueModule> e)
      {
          // Disabled on the last row, so position + 1 always exists on execute.
          e.CanExecute = e.EntityView.CurrentItems.Count > 1 && (e.EntityView.CurrentItems.CurrentPosition < e.EntityView.CurrentItems.Count - 1);
      }

      /// <summary>
      /// Command on "ButtonDownCommand" execute.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs{InputRemarkListValueModule}"/> instance containing the event data.</param>
      static void ButtonDownCommandProperty_Execute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<InputRemarkListValueModule> e)
      {
          // Gets the position of the selected row.
          var position = e.EntityView.CurrentItems.CurrentPosition;

          // Stores several Sort values used in the swap.
          var currentSortPos = e.EntityView.CurrentItems.CurrentItem.Sort.GetValueOrDefault();
          // The Sort values are swapped, not the rows; the visible order changes only after the
          // Refresh re-sorts the view.
          var newSortPos = e.EntityView.CurrentItems.GetItemView(position + 1).Sort.GetValueOrDefault();

          // Swaps the Sort of both lines.
          e.EntityView.CurrentItems.GetItemView(position).BeginEdit();
          e.EntityView.CurrentItems.GetItemView(position).Sort = newSortPos;
          e.EntityView.CurrentItems.GetItemView(position).EndEdit();

          e.EntityView.CurrentItems.GetItemView(position + 1).BeginEdit();
          e.EntityView.CurrentItems.GetItemView(position + 1).Sort = currentSortPos;
          e.EntityView.CurrentItems.GetItemView(position + 1).EndEdit();

          // Refresh the list used by the view, to see the change.
          e.EntityView.CurrentItems.Refresh();
      }
      #endregion
    }
}
