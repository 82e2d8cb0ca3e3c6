namespace Lanlavik.Reporting.Windows
{
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Reporting.Behaviors;
	using Lanlavik.Reporting.Data.Behaviors.Request;
	using Lanlavik.Reporting.Rendering;
	using Lanlavik.Reporting.Rendering.NativeInterop;
	using Lanlavik.Runtime.InteropServices;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Security.Permissions;

	/// <summary>
	/// Réprésente le point d'entrée au module de rendu Lanlavik.
	/// </summary>
	public abstract class ManagedRenderAdapter : NativeObjectBase
	{
		#region Champs

		private NativeRenderAdapter _nativeRenderAdapter;

		#endregion Champs

		#region Constructeurs

		/// <summary>
		/// Initialise une nouvelle instance de <see cref ="ManagedRenderAdapter"/>.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Lanlavik.Reporting.Rendering.DocumentRender"),]
		public ManagedRenderAdapter()
		{
			// The native adapter is created before anything else because every command handler
			// below reads its DocumentRender.
			this._nativeRenderAdapter = new NativeRenderAdapter();
			this._nativeRenderAdapter.InternalBeforeNeedReport += new EventHandler<NeedNativeReportCommandArgs>(this.InternalBeforeNeedReport);
			// The DocumentRender instance is not kept here; its only effect is on the adapter
			// passed in, which is where DocumentRender is read from later.
			new DocumentRender(this._nativeRenderAdapter);
		}
		#endregion Constructeurs

		#region priété publiques

		/// <summary>
		/// Retourne les paramètres d'invocation du rendu.
		/// </summary>
		public InitRenderCommandArgs GenerationParams { get; private set; }

		#endregion priété publiques

		#region Etat interne

		/// <summary>
		/// Réalise la liberation de toutes les resources qui ne sont pas <see langword="unmanaged."/>.
		/// <para mj="note"><b>Note </b>: N'appelez pas le fonction <i>DisposeManagedResources()</i> a partir d'un constructeur.</para>
		/// </summary>
		protected override void DisposeManagedResources()
		{
			base.DisposeManagedResources();
		}

		/// <summary>
		/// Libère les ressources non managées utilisées par l'objet et libère éventuellement les ressources managées.
		/// </summary>
		[EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
		protected override void DisposeUnmanagedResources()
		{
			if (this._nativeRenderAdapter != null)
			{
				if (this._nativeRenderAdapter.DocumentRender != null)
				{
					// The document is finalized before its render is disposed, and the render is
					// disposed before its adapter, so nothing is torn down while still in use.
					this._nativeRenderAdapter.DocumentRender.DocumentFinalization();
					this._nativeRenderAdapter.DocumentRender.Dispose();
				}
				this._nativeRenderAdapter.Dispose();
			}
			// Clearing the field makes a second dispose skip the block, and makes later native
			// commands fall through the null checks in CallFromNativeWorld.
			this._nativeRenderAdapter = null;

			base.DisposeUnmanagedResources();
		}

		#endregion Etat interne

		#region Communication .Net

		/// <summary>
		/// Réalise un appel à une méthode vers le .Net à partir du monde natif.
		/// </summary>
		/// <param name="sender">Objet source.</param>
		/// <param name="e">Arguments d'invocation.</param>
		protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
		{
			if (e == null)
			{
				throw new ReportingRenderException("An event must be received the informations about this event (\"CallBackEventArgs\").");
			}

			// The plain event is wrapped so the business overload can attach a BusinessResult;
			// both results are then copied back so the native caller sees them.
			BusinessResultCallBackEventArgs businessEvent = new BusinessResultCallBackEventArgs(e);
			this.CallFromNativeWorld(sender, businessEvent);

			e.BusinessResult = businessEvent.BusinessResult;
			e.Result = businessEvent.Result;
		}

		/// <summary>
		/// Réalise un appel à une méthode vers le .Net à partir du monde natif.
		/// </summary>
		/// <param name="sender">Objet source.</param>
		/// <param name="e">Arguments d'invocation.</param>
		protected override void CallFromNativeWorld(object sender, BusinessResultCallBackEventArgs e)
		{
			if (e == null)
			{
				throw new ReportingRenderException("An event must be received the informations about this event (\"CallBackEventArgs\").");
			}

			switch (e.Command)
			{
				// Both known commands follow the same round trip: parse the separated-value
				// arguments, run the managed handler, write the reply into Result, then merge the
				// business outcome.
				case Commands.InitRender:
					if (this._nativeRenderAdapter != null)
					{
						InitRenderCommandArgs initRenderArgs = new InitRenderCommandArgs();
						initRenderArgs.ReadFromSeparatedValue(e.Arguments, this._nativeRenderAdapter);

						bool result = this.InitRender(initRenderArgs);
						e.Result = initRenderArgs.WriteToSeparatedValue(result);

						if (e.BusinessResult == null)
						{
							e.BusinessResult = new BusinessResult();
						}
						e.BusinessResult.Merge(initRenderArgs.BusinessResult);
					}
					break;

				case Commands.NeedSpecificReport:
					if (this._nativeRenderAdapter != null)
					{
						NeedSpecificReportArgs needSpecificReportArgs = new NeedSpecificReportArgs();
						needSpecificReportArgs.ReadFromSeparatedValue(e.Arguments, this._nativeRenderAdapter);

						bool result = this.NeedSpecificReport(needSpecificReportArgs);
						e.Result = needSpecificReportArgs.WriteToSeparatedValue(result);

						if (e.BusinessResult == null)
						{
							e.BusinessResult = new BusinessResult();
						}
						e.BusinessResult.Merge(needSpecificReportArgs.BusinessResult);
					}
					break;

				default:
					// Any command not named in Commands is passed on to the native adapter
					// unchanged.
					if (this._nativeRenderAdapter != null)
					{
						this._nativeRenderAdapter.InternalCallFromNativeWorld(sender, e);
					}
					break;
			}
		}

		#endregion Communication .Net

		#region Evénement / Méthodes

		/// <summary>
		/// Intialisation du de l'adaptateur de rendu.
		/// </summary>
		/// <param name="documentRender">Le rendu de type document du document manipulé.</param>
		/// <param name="businessParams">Paramètres métiers.</param>
		/// <param name="reportIndexNeed">Index du rapport demandé.</param>
		/// <returns>Le résultat métier de l'initialisation des données de rendu du document.</returns>
		protected abstract BusinessResult InitializeRender(DocumentRender documentRender, string businessParams, int reportIndexNeed);

		/// <summary>
		/// Evénement.
		/// Traitement du generateur afin de définir les rapports physique a utiliser avec les parametres du rendu.
		/// </summary>
		/// <param name="documentRender">Interface du rendu du document en cours.</param>
		/// <param name="e">Informations sur l'évenement actuel.</param>
		protected abstract void NeedSpecificReport(Lanlavik.Reporting.Rendering.DocumentRender documentRender, NeedSpecificReportEventArgs e);

		#endregion Evénement / Méthodes

		#region Méthodes privés

		#region Méthodes associées aux commandes natives

		/// <summary>
		/// Intialisation du rendu.
		/// </summary>
		/// <param name="args">Arguments envoyées par le monde natif.</param>
		/// <returns>Retourne une valeur indiquant si le traitement c'est déroulé avec succès.</returns>
		private bool InitRender(InitRenderCommandArgs args)
		{
			if (args == null)
			{
				throw new ReportingRenderException("An event must be received the informations about this event (\"InitRenderCommandArgs\").");
			}

			DocumentRender documentRender = this._nativeRenderAdapter.DocumentRender;
			if (documentRender == null)
			{
				throw new ReportingRenderException("The event \"InitRenderCommandArgs\" must be received an available \"DocumentRender\".");
			}

			// Mise à jour des paramètres.
			string[] splittedValue = args.GenerateParams.Split(new string[] { "%#&" }, StringSplitOptions.None);
			GenerateParams generateParams = new GenerateParams(splittedValue);
			if (generateParams == null)
			{
				throw new ReportingRenderException("No parameters from native world was received.");
			}

			generateParams.UpdateSettings(documentRender.RenderSettings, documentRender.PrintSettings, documentRender.PreviewSettings, documentRender.ExportSettings);

			// Initialisation des paramètres fonctions du "NeedEvent".
			args.ReportFilePath = string.Empty;

			// Définition du parametre final !!
			this.GenerationParams = args;

			// DocumentInitialization only runs when the business initialization succeeds, and the
			// report path is only set when both results succeed.
			BusinessResult businessResult = this.InitializeRender(documentRender, args.BusinessParams, args.ReportIndexNeed);

			args.BusinessResult.Merge(businessResult);
			if (businessResult.IsSuccess)
			{
				// Initialisation du rendu du document.
				documentRender.DocumentInitialization();
				args.BusinessResult.Merge(documentRender.BusinessResult);
				if (args.BusinessResult.IsSuccess)
				{
					args.ReportFilePath = documentRender.RenderSettings.ReportFilePath;
				}
			}
			// The return value only means the command was handled; success or failure travels in
			// args.BusinessResult.
			return true;
		}

		/// <summary>
		/// Réalise le traitement avant la demande de rapport.
		/// </summary>
		/// <param name="sender">Objet source.</param>
		/// <param name="args">Arguments de l'évènement.</param>
		private void InternalBeforeNeedReport(object sender, NeedNativeReportCommandArgs args)
		{
			if (args == null)
			{
				throw new ReportingRenderException("An event must be received the informations about this event (\"InitRenderCommandArgs\").");
			}

			DocumentRender documentRender = this._nativeRenderAdapter.DocumentRender;
			if (documentRender == null)
			{
				throw new ReportingRenderException("The event \"InitRenderCommandArgs\" must be received an available \"DocumentRender\".");
			}

			// A negative index means no specific report is requested, so the native choice is left
			// as it is.
			if (args.ReportIndexNeed < 0)
			{
				return;
			}

			NeedSpecificReportEventArgs businessArgs = new NeedSpecificReportEventArgs(args.ReportIndexNeed);

			// Appel de la méthode pour définir le bon rapport.
			this.NeedSpecificReport(documentRender, businessArgs);

			// On failure the native arguments keep their original index and reload flag.
			if (businessArgs.BusinessResult.IsSuccess)
			{
				args.ReportIndexNeed = businessArgs.ReportIndexNeed;
				args.ForceReloadReport = businessArgs.ForceReloadReport;
			}
		}

		/// <summary>
		/// Handles the NeedSpecificReport command: asks the subclass which physical report to use,
		/// then has the native side load it.
		/// </summary>
		private bool NeedSpecificReport(NeedSpecificReportArgs args)
		{
			if (args == null)
			{
				throw new ReportingRenderException("An event must be received the informations about this event (\"InitRenderCommandArgs\").");
			}

			DocumentRender documentRender = this._nativeRenderAdapter.DocumentRender;
			if (documentRender == null)
			{
				throw new ReportingRenderException("The event \"InitRenderCommandArgs\" must be received an available \"DocumentRender\".");
			}

			// Initialisation.
			args.ReportFilePath = string.Empty;

			NeedSpecificReportEventArgs businessArgs = new NeedSpecificReportEventArgs(args.ReportIndexNeed);

			// Appel de la méthode pour définir le bon rapport.
			this.NeedSpecificReport(documentRender, businessArgs);

			// The business result is merged even on failure so errors from the business layer
			// reach the native caller.
			args.BusinessResult.Merge(businessArgs.BusinessResult);

			if (businessArgs.BusinessResult.IsSuccess)		// Si le traitement c'est mal déroulé, le "BusinessResult" peut contenir l'information provenant d 'en desous (strate "business").
			{
				// Mise à jour de l'index du rendu physique à utiliser.
				args.ReportIndexNeed = businessArgs.ReportIndexNeed;

				// Recupération de l'unique rendu physique disponible dans le monde Win32.
				NeedNativeReportCommandArgs natifArgs = new NeedNativeReportCommandArgs()
				{
					ReportIndexNeed = businessArgs.ReportIndexNeed,
					ForceReloadReport = businessArgs.ForceReloadReport,
				};

				// Récupération du rapport physique à l'aide du monde natif (opération effacée automatiquement pour les rendus éxécuté directement depuis la machine).
				if (this._nativeRenderAdapter.NeedReportFromManagedRenderAdapter(natifArgs))
				{
					// The report path is only filled when the native load reports success;
					// otherwise it stays empty from the initialization above.
					args.ReportFilePath = documentRender.RenderSettings.ReportFilePath;
				}

				// Mise à jour des paramètres du monde managé en fonction du retour du monde natif.
				args.DoNotGenerateMultiFile = natifArgs.DoNotGenerateMultiFile;
				args.ExportFilePath = natifArgs.ExportFilePath;
				args.ExportFileType = natifArgs.ExportFileType;
				args.MultiPass = natifArgs.MultiPass;
				args.RectoVerso = natifArgs.RectoVerso;
				args.StartLabelNumber = natifArgs.StartLabelNumber;
				args.StartPageNumber = natifArgs.StartPageNumber;
			}
			return true;
		}

		#endregion Méthodes associées aux commandes natives

		#endregion Méthodes privés

		#region Nested types

		/// <summary>
		/// Réprésente les noms des commandes pouvant transiter de l'autre côté du code managée. (propriétaire de l'information).
		/// </summary>
		internal static class Commands
		{
			public const string InitRender = "InitRender";
			public const string NeedSpecificReport = "NeedSpecificReport";
		}
		#endregion Nested types
	}
}
