using System;
using System.ComponentModel;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Progiciel.DashBoard;
using Lanlavik.Progiciel.Data.DashBoard;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.ComponentModel;

namespace Lanlavik.Progiciel.Windows.DashBoard
{
	/// <summary>
	/// Vue sur l'action d'un message sur le tableau de bord
	/// </summary>
  public class UIDashBoardVisualActionView : EntityViewBase<UIDashBoardVisualAction>
  {
    /// <summary>
    /// Instanciation de la view associée
    /// </summary>
    public static readonly EntityInstanceProperty<UIDashBoardVisualAction, UIDashBoardVisualActionView> UIDashBoardVisualActionViewInstance = new EntityInstanceProperty<UIDashBoardVisualAction, UIDashBoardVisualActionView>();

    /// <summary>
    /// Identifiant de l'action du message
    /// </summary>
    public static readonly EntityValueProperty<UIDashBoardVisualAction, UIDashBoardVisualActionView, int> ActionIdProperty =
      new EntityValueProperty<UIDashBoardVisualAction, UIDashBoardVisualActionView, Int32>("ActionId");

    /// <summary>
    /// Identifiant de l'action du message
    /// </summary>
    public int ActionId
    {
      get { return GetValue<Int32>(ActionIdProperty); }
      set { SetValue<Int32>(ActionIdProperty, value); }
    }

    /// <summary>
    /// Identifiant du type du message
    /// </summary>
    public static readonly EntityValueProperty<UIDashBoardVisualAction, UIDashBoardVisualActionView, string> ActionTypeIdProperty =
      new EntityValueProperty<UIDashBoardVisualAction, UIDashBoardVisualActionView, String>("ActionTypeId");

    /// <summary>
    /// Identifiant du type du message
    /// </summary>
    public string ActionTypeId
    {
      get { return GetValue<String>(ActionTypeIdProperty); }
      set { SetValue<String>(ActionTypeIdProperty, value); }
    }

    /// <summary>
    /// Argument pour l'exécution de l'action du message
    /// </summary>
    public static readonly EntityValueProperty<UIDashBoardVisualAction, UIDashBoardVisualActionView, string> ArgumentsProperty =
      new EntityValueProperty<UIDashBoardVisualAction, UIDashBoardVisualActionView, String>("Arguments");

    /// <summary>
    /// Argument pour l'exécution de l'action du message
    /// </summary>
    public string Arguments
    {
      get { return GetValue<String>( ArgumentsProperty); }
      set { SetValue<String>( ArgumentsProperty, value); }
    }

    /// <summary>
    /// Icône de l'action du message
    /// notice : en provenance de la DB
    /// </summary>
    public static readonly EntityValueProperty<UIDashBoardVisualAction, UIDashBoardVisualActionView, string> IconProperty =
      new EntityValueProperty<UIDashBoardVisualAction, UIDashBoardVisualActionView, String>("Icon");

    /// <summary>
    /// Icône de l'action du message
    /// notice : en provenance de la DB
    /// </summary>
    public string Icon
    {
      get { return GetValue<String>(IconProperty); }
      set { SetValue<String>(IconProperty, value); }
    }

    /// <summary>
    /// Titre de l'action du message
    /// </summary>
    public static readonly EntityValueProperty<UIDashBoardVisualAction, UIDashBoardVisualActionView, string> TitleProperty =
      new EntityValueProperty<UIDashBoardVisualAction, UIDashBoardVisualActionView, String>("Title");

    /// <summary>
    /// Titre de l'action du message
    /// </summary>
    public string Title
    {
      get { return GetValue<String>(TitleProperty); }
      set { SetValue<String>(TitleProperty, value); }
    }

    /// <summary>
    /// Contexte d'affichage du message
    /// </summary>
    public static readonly EntityValueProperty<UIDashBoardVisualAction, UIDashBoardVisualActionView, DisplayContext> ExecutionContextProperty =
      new EntityValueProperty<UIDashBoardVisualAction, UIDashBoardVisualActionView, DisplayContext>("ExecutionContext");

    /// <summary>
    /// Contexte d'affichage du message
    /// </summary>
    public DisplayContext ExecutionContext
    {
      get { return GetValue<DisplayContext>(ExecutionContextProperty); }
      set { SetValue<DisplayContext>(ExecutionContextProperty, value); }
    }

    /// <summary>
    /// Description du message qui sera affichée lorsque la souris est sur le message sur le tableau de bord
    /// </summary>
    public static readonly ViewBase<UIDashBoardVisualAction>.ViewValueProperty<UIDashBoardVisualActionView, string> ToolTipProperty =
      new ViewBase<UIDashBoardVisualAction>.ViewValueProperty<UIDashBoardVisualActionView, string>("ToolTip");

    /// <summary>
    /// Description du message qui sera affichée lorsque la souris est sur le message sur le tableau de bord
    /// </summary>
    public string ToolTip
    {
      get
      {
        // An empty or null tooltip falls back to the title, so the hover text is never blank while
        // a title exists.
        String tooltip = GetValue<String>(ToolTipProperty);
        if (!String.IsNullOrEmpty(tooltip))
        {
          return tooltip;
        }

        return GetValue<String>(TitleProperty);
      }
      set { SetValue<String>(ToolTipProperty, value); }
    }
    #region DashBoardMessageDataProvider

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
    private DashBoardMessageDataProviderBase DashBoardMessageDataProvider
    {
      // A new ObjectContext is built on every read, so each call resolves the provider again
      // instead of caching one instance.
      get { var objectContext = new ObjectContext(null); return objectContext.InstanceFor<DashBoardMessageDataProviderBase>(DashBoardMessageDataProviderBase.Description); }
    }
    #endregion

    #region ExecuteActionCommand

    /// <summary>
    /// Commande d'exécution de l'action du Tableau de bord
    /// </summary>
    public static readonly ViewBase<UIDashBoardVisualAction>.ViewCommandProperty<UIDashBoardVisualActionView> ExecuteActionCommandProperty =
      new ViewBase<UIDashBoardVisualAction>.ViewCommandProperty<UIDashBoardVisualActionView>(
        "ExecuteActionCommand",
        ExecuteActionCommandProperty_Execute);

    /// <summary>
    /// Commande d'exécution de l'action du Tableau de bord
    /// </summary>
    public ViewCommand ExecuteActionCommand
    {
      get { return GetValue(ExecuteActionCommandProperty); }
    }

    private static bool CanExecuteAction(UIDashBoardVisualActionView actionView)
    {
      bool canExecute = false;

      // Only actions of this type id can be once-only; every other type, and a null view, is
      // always allowed to run.
      if (actionView != null && actionView.ActionTypeId == "{7B2DB1FF-324C-4D6C-9E45-03E47AA0136B}")
      {
        // The arguments string is deserialized on every check, and a null result is treated as not
        // once-only, so the action stays executable.
        var actionDownloadFileAndExecuteArguments = DataContractSerializerHelper.Deserialize<ActionDownloadFileAndExecuteArguments>(actionView.Arguments);

        if (actionDownloadFileAndExecuteArguments != null && actionDownloadFileAndExecuteArguments.BellaTroTreatmentOnce)
        {
          var dashBoardMessageDataProvider = actionView.DashBoardMessageDataProvider;

          // For a once-only task the provider is asked whether this message, action and display
          // context combination has already run.
          var isExecutedResult = dashBoardMessageDataProvider.IsExecuted(
              actionView.Entity.MessageId,
              actionView.ActionId,
              actionView.ExecutionContext);

          // If the provider reports a business violation the answer is unknown, and the action is
          // refused rather than risk running it twice.
          if(actionView.CheckBusinessResult(isExecutedResult))
          {
            canExecute = !isExecutedResult.Value;
          }
          else
          {
            canExecute = false;
          }
        }
        else
        {
          canExecute = true;
        }
      }
      else
      {
        canExecute = true;
      }

			return canExecute;
    }

		private static void ExecuteActionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<UIDashBoardVisualActionView> e)
    {
      var actionView = e.EntityView;
      // The check runs again at execution time, so a task already done since the view was shown is
      // still refused.
      if (!CanExecuteAction(actionView))
      {
        string messageWarning = FrameworkResources.Instance.GetStringByLanguage(
                  "DashBoard.Common.ActionImpossibleAlreadyExecuted",
                  System.Globalization.CultureInfo.CurrentUICulture);

        // The warning is raised under the resource key while the tooltip gets the localized text,
        // so the user sees why the action did nothing even after any message is gone.
        actionView.CheckBusinessWarning(0, "DashBoard.Common.ActionImpossibleAlreadyExecuted");
        actionView.ToolTip = messageWarning;
        return;
      }

      if (actionView != null)
      {
        
          BusinessResult actionBusinessResult = new BusinessResult();
        // The provider result is merged into a fresh result so the violations can be shown without
        // changing the returned object.
        actionBusinessResult.Merge(
          e.EntityView.DashBoardMessageDataProvider.ExecuteAction(actionView.Entity.MessageId, actionView.ActionId, actionView.ActionTypeId, actionView.Arguments));


				// The false argument is passed through as given; violations are shown to the user
				// after every execution.
				UIBusinessResultHelper.ShowViolations(actionBusinessResult, false);

        // Refreshing the command makes the UI re-evaluate it once a once-only task has just been
        // done.
        e.EntityView.ExecuteActionCommand.Refresh();
      }
    }

		#endregion
	}
}
