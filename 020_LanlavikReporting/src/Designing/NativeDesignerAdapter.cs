namespace Lanlavik.Reporting.Designing
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using System.Windows;
	using Lanlavik;
	using Lanlavik.IO;
	using Lanlavik.Reporting.Data.ReportDescription.Graphic;
	using Lanlavik.Reporting.Designing.Behaviors;
	using Lanlavik.Reporting.Designing.NativeInterop;
	using Lanlavik.Reporting.NativeInterop;
	using Lanlavik.Reporting.Rendering;
	using Lanlavik.Runtime.InteropServices;

	/// <summary>
	/// Connects the native report designer to a DocumentDesigner, passing it field, iteration and
	/// style lookups and save and close notifications.
	/// </summary>
	internal class NativeDesignerAdapter : NativeDesigner
	{
		#region Champs

		private const int STREAM_INITIAL_CAPACITY = 256;

		private DocumentDesigner _documentDesigner;

		#endregion Champs

		#region Constructeurs

		/// <summary>
		/// Initialise une nouvelle instance de <see cref="NativeDesignerAdapter"/>.
		/// </summary>
		/// <param name="documentDesigner">Designer propriétaire de l'objet courrant.</param>
		public NativeDesignerAdapter(DocumentDesigner documentDesigner)
			: this(documentDesigner.DesignerSettings)
		{
			this._documentDesigner = documentDesigner;
		}

		/// <summary>
		/// Initialise une nouvelle instance de <see cref="NativeDesignerAdapter"/>.
		/// </summary>
		/// <param name="designerSettings">Paramètres d'invocation.</param>
		private NativeDesignerAdapter(DesignerSettings designerSettings)
		{
			// Native form managers are only set up when no native application instance exists yet
			// and a WPF main window is available.
			if (NativeApplication._instance == null && Application.Current != null && Application.Current.MainWindow != null)
			{
				this.LoadReportVisualInterop();
			}
			this.DesignerSettings = designerSettings;

			InteropObject interopObject = new InteropObject();
			interopObject.DllName = NativeReportPath.NativeReportDllPath;
			interopObject.TypeName = "TNRDesignInterop";
			interopObject.Load();

			this.SetNativeWorldConnector(interopObject);
		}
		#endregion Constructeurs

		#region Propriétés publiques

		/// <summary>
		/// Retourne les paramètres d'invocation du voir.
		/// </summary>
		public DesignerSettings DesignerSettings { get; private set; }

		#endregion Propriétés publiques

		#region Etat interne

		/// <summary>
		/// Libère les resources "managées".
		/// </summary>
		protected override void DisposeManagedResources()
		{
			this._documentDesigner = null;

			if (NativeFormManagers.Active)
			{
				// Unsubscribes the handler added in LoadReportVisualInterop so the shared native
				// DLL no longer refers to this instance.
				NativeFormManagers.DelphiDll.BeforeApplicationTerminate -= this.DelphiDll_BeforeApplicationTerminate;
			}

			base.DisposeManagedResources();
		}

		#endregion Etat interne

		#region Méthodes privées

		/// <summary>
		/// Charge la code natif du module de visualisation.
		/// </summary>
		private void LoadReportVisualInterop()
		{
			if (!NativeFormManagers.Active)
			{
				try
				{
					// The form managers are process-wide: only the first adapter installs them,
					// and later ones only subscribe to the terminate event.
					NativeFormManagers.SetFormManagers(new DesigningFormManager());

					NativeFormManagers.DelphiDll.BeforeApplicationTerminate += this.DelphiDll_BeforeApplicationTerminate;

					// Active les menus contextuels natif.
					Lanlavik.Windows.Host.UIManager.Instance.ContextMenuSource = NativeFormManagers.NativePopupActions as Lanlavik.Windows.Input.Action;
				}
				catch (Exception)
				{
					// If setup fails partway, the native DLL is disposed before the exception is
					// rethrown with its original stack.
					if (NativeFormManagers.Active)
					{
						NativeFormManagers.DelphiDll.Dispose();
					}

					StackTrace stackTrace = new StackTrace(true);
					for (int i = 0; i < stackTrace.FrameCount; i++)
					{
						StackFrame stackFrame = stackTrace.GetFrame(i);
					}

					throw;
				}
			}
			else
			{
				NativeFormManagers.DelphiDll.BeforeApplicationTerminate += this.DelphiDll_BeforeApplicationTerminate;
			}
		}

		private void DelphiDll_BeforeApplicationTerminate(object sender, EventArgs e)
		{
			// Rien.
		}
		#endregion Méthodes privées

		#region Méthodes associées aux commandes natives

		/// <summary>
		/// Lance la conception du report passé en paramètre.
		/// </summary>
		/// <param name="reportFilePath">Chemin d'accès du report à concevoir.</param>
		/// <param name="title">Titre actuel du report.</param>
		[SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
		public void Design(string reportFilePath, string title)
		{
			string tempFile = string.Empty;
			string result = string.Empty;

			// A report path that does not exist yet is created as an empty file before the native
			// designer opens it; a null or empty path is passed on as it is.
			if (!string.IsNullOrEmpty(reportFilePath))
			{
				if (!File.Exists(reportFilePath))
				{
					// Création du fichier si il n'existe pas.
					using (File.Create(reportFilePath))
					{
					}
				}
			}

			using (StringStream stream = new StringStream(STREAM_INITIAL_CAPACITY))
			{
				// Parse des valeurs.
				ArgumentsFormatter formatter = new ArgumentsFormatter();
				formatter.Serialize(stream, new DesignParams(reportFilePath, title, this.DesignerSettings), Encoding.Unicode);

				// The stream is rewound after serialization so the copy starts at the first byte.
				stream.Seek(0, SeekOrigin.Begin);

				// Sauvegarde dans un fichier.
				try
				{
					// GetTempFileName creates the file, which is why it is opened with
					// FileMode.Open.
					tempFile = Path.GetTempFileName();
					using (FileStream destStream = new FileStream(tempFile, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
					{
						StreamHelper.CopyStream(stream, destStream);
					}
				}
				catch (IOException)
				{
					// If writing the temp file fails, it is removed and an empty path is sent, so
					// the native designer receives no parameters instead of partial ones.
					if (File.Exists(tempFile))
					{
						File.Delete(tempFile);
					}
					tempFile = string.Empty;
				}
			}

			// Traitement du monde natif.
			try
			{
				// The temp file is deleted in the finally block whether the native call succeeds
				// or throws; deletion errors are ignored so they cannot hide the native result.
				result = this.ExecuteToNativeWorld(NativeDesignerCommands.Design, tempFile);
			}
			finally
			{
				// Suppression du fichier.
				try
				{
					if (!string.IsNullOrEmpty(tempFile) && File.Exists(tempFile))
					{
						File.Delete(tempFile);
					}
				}
				catch (IOException)
				{
				}
			}

			// A non-empty reply from the native designer carries a serialized DesignResult
			// describing an error.
			if (!string.IsNullOrEmpty(result))
			{
				// Erreur dans le rendu natif
				DesignResult designResult = null;
				StringStream stream = null;
				try
				{
					stream = new StringStream(0);
					using (StreamWriter writer = new StreamWriter(stream, Encoding.Default, STREAM_INITIAL_CAPACITY, true))
					{
						// The writer now owns the stream and will close it, so the local is
						// cleared to keep the finally block from disposing it a second time.
						stream = null;

						writer.Write(result);
						writer.Flush();
						writer.BaseStream.Seek(0, SeekOrigin.Begin);
						ArgumentsFormatter formatter = new ArgumentsFormatter();
						designResult = formatter.Deserialize(writer.BaseStream, typeof(DesignResult)) as DesignResult;
					}
				}
				finally
				{
					if (stream != null)
					{
						stream.Dispose();
					}
				}

				// A reply that does not deserialize to a DesignResult is ignored and no exception
				// is raised.
				if (designResult != null)
				{
					DesignerException designerException = null;
					if (!string.IsNullOrEmpty(designResult.ExceptionType))
					{
						designerException = new DesignerException(string.Format(CultureInfo.InvariantCulture, "{0} : {1}", designResult.ExceptionType, designResult.MessageError));
					}
					else
					{
						designerException = new DesignerException(designResult.MessageError);
					}

					designerException.DesignReportFilePath = reportFilePath;
					designerException.DesignReportTitle = title;
					throw designerException;
				}
			}
		}
		#endregion Méthodes associées aux commandes natives

		#region Evénéments

		/// <summary>
		/// Appelée lors de la sauvegarde du formulaire dans le designer natif.
		/// </summary>
		/// <param name="args">Informations sur l'évènement.</param>
		/// <returns>Indique si le rapport conçu a été sauvegardé.</returns>
		protected override bool FormSaved(FormSavedCommandArgs args)
		{
			FormSavedEventArgs formSavedEventArgs = new FormSavedEventArgs(args);
			((IDesignerDescriptionRequest)this._documentDesigner).FormSaved(this, formSavedEventArgs);
			return formSavedEventArgs.DesignReportSaved;
		}

		/// <summary>
		/// Appelée lors d'une demande de fermeture de rendu natif de type fenêtre du rendu du document actif.
		/// </summary>
		/// <param name="args">Informations sur l'évènement.</param>
		/// <returns>Indique si le rendu natif doit être fermé.</returns>
		protected override bool CloseDesigner(CloseDesignerCommandArgs args)
		{
			CloseDesignerEventArgs closeDesignerEventArgs = new CloseDesignerEventArgs(args);
			((IDesignerDescriptionRequest)this._documentDesigner).DesignerClosing(this, closeDesignerEventArgs);
			// Closing is always allowed; the designer is only notified.
			return true;
		}

		/// <summary>
		/// Informations sur les éléments de type champs (<see cref="DataField"/>).
		/// </summary>
		/// <param name="args">Informations : Entrée et/ou sortie (type de données, valeurs, status, etc...).</param>
		/// <returns>Retourne une valeur indiquant si l'appel à cette méthode s'est déroulé avec succès.</returns>
		protected override bool NeedChooseField(NeedFieldCommandArgs args)
		{
			NeedFieldInfoEventArgs needFieldInfoEventArgs = new NeedFieldInfoEventArgs(args, this._documentDesigner.OwnerContext);
			((IDesignerDescriptionRequest)this._documentDesigner).DoChooseField(this, needFieldInfoEventArgs);

			// The native arguments are only updated when the designer handled the request; the
			// return value tells the native side whether it did.
			if (needFieldInfoEventArgs.Handled)
			{
				needFieldInfoEventArgs.UpdateArgs(args);
			}
			return needFieldInfoEventArgs.Handled;
		}

		/// <summary>
		/// Informations sur les éléments de type champs (<see cref="DataField"/>).
		/// </summary>
		/// <param name="args">Informations : Entrée et/ou sortie (type de données, valeurs, status, etc...).</param>
		/// <returns>Retourne une valeur indiquant si l'appel à cette méthode s'est déroulé avec succès.</returns>
		protected override bool NeedFindField(NeedFieldCommandArgs args)
		{
			NeedFieldInfoEventArgs needFieldInfoEventArgs = new NeedFieldInfoEventArgs(args, this._documentDesigner.OwnerContext);
			((IDesignerDescriptionRequest)this._documentDesigner).DoFindField(this, needFieldInfoEventArgs);

			if (needFieldInfoEventArgs.Handled)
			{
				needFieldInfoEventArgs.UpdateArgs(args);
			}
			return needFieldInfoEventArgs.Handled;
		}

		/// <summary>
		/// Informations sur les itérations.
		/// </summary>
		/// <param name="args">Informations : Entrée et/ou sortie (Nom de l'itération, status, etc...).</param>
		/// <returns>Retourne une valeur indiquant si l'appel à cette méthode s'est déroulé avec succès.</returns>
		protected override bool NeedChooseIteration(NeedIterationCommandArgs args)
		{
			NeedIterationInfoEventArgs needIterationInfoEventArgs = new NeedIterationInfoEventArgs(args, this._documentDesigner.OwnerContext);
			((IDesignerDescriptionRequest)this._documentDesigner).DoChooseIteration(this, needIterationInfoEventArgs);

			if (needIterationInfoEventArgs.Handled)
			{
				needIterationInfoEventArgs.UpdateArgs(args);
			}
			return needIterationInfoEventArgs.Handled;
		}

		/// <summary>
		/// Informations sur les itérations.
		/// </summary>
		/// <param name="args">Informations : Entrée et/ou sortie (Nom de l'itération, status, etc...).</param>
		/// <returns>Retourne une valeur indiquant si l'appel à cette méthode s'est déroulé avec succès.</returns>
		protected override bool NeedFindIteration(NeedIterationCommandArgs args)
		{
			NeedIterationInfoEventArgs needIterationInfoEventArgs = new NeedIterationInfoEventArgs(args, this._documentDesigner.OwnerContext);
			((IDesignerDescriptionRequest)this._documentDesigner).DoFindIteration(this, needIterationInfoEventArgs);

			if (needIterationInfoEventArgs.Handled)
			{
				needIterationInfoEventArgs.UpdateArgs(args);
			}
			return needIterationInfoEventArgs.Handled;
		}

		/// <summary>
		/// Informations sur les <see cref="DisplayFormatStyle"/>.
		/// </summary>
		/// <param name="args">Informations : Entrée et/ou sortie (Nom du style, status, etc...).</param>
		/// <returns>Retourne une valeur indiquant si l'appel à cette méthode s'est déroulé avec succès.</returns>
		protected override bool NeedDisplayFormatStyle(NeedDesignDisplayFormatStyleCommandArgs args)
		{
			// The native designer calls this repeatedly, and each call hands out one matching
			// style and removes it, so the list empties over the calls.
			if (args == null)
			{
				throw new ReportingRenderException("An event must be received the informations about this event (\"NeedDisplayFormatStyle\").");
			}

			if (this._documentDesigner.DisplayFormatStyles != null && this._documentDesigner.DisplayFormatStyles.Count > 0)
			{
				Lanlavik.Reporting.ReportDescription.FieldType fieldType = Lanlavik.Reporting.ReportDescription.FieldTypeConverter.ConvertToManagedType(args.DataType);

				List<DisplayFormatStyle> displayFormatStyles = this._documentDesigner.DisplayFormatStyles.FindAll(item => item.FieldType == fieldType);
				// IsExist is left unchanged when the style list is null or empty.
				args.IsExist = displayFormatStyles != null && displayFormatStyles.Count > 0;

				if (args.IsExist)
				{
					// Mise à jour des founisseurs !!
					args.Description = displayFormatStyles[0].Label;
					args.Style = displayFormatStyles[0].Value;

					// Le premier élément trouvé a été retourné, on le retire de la liste d'origine (pour ne plus le re-traiter).
					this._documentDesigner.DisplayFormatStyles.Remove(displayFormatStyles[0]);
				}
			}
			return true;
		}

		/// <summary>
		/// Informations sur les <see cref="GraphicStyle"/>.
		/// </summary>
		/// <param name="args">Informations : Entrée et/ou sortie (Nom du style, status, etc...).</param>
		/// <returns>Retourne une valeur indiquant si l'appel à cette méthode s'est déroulé avec succès.</returns>
		protected override bool NeedGraphicStyle(NeedDesignGraphicStyleCommandArgs args)
		{
			if (args == null)
			{
				throw new ReportingRenderException("An event must be received the informations about this event (\"NeedGraphicStyle\").");
			}

			// GraphicStyles is consumed from the front, one per call, until IsExist comes back
			// false.
			if (this._documentDesigner.GraphicStyles != null)
			{
				args.IsExist = this._documentDesigner.GraphicStyles.Count > 0;

				if (args.IsExist)
				{
					// Mise à jour des founisseurs !!
					args.Name = this._documentDesigner.GraphicStyles[0].Id;
					args.Description = this._documentDesigner.GraphicStyles[0].Label;
					if (this._documentDesigner.GraphicStyles[0].Line.ColorDefined)
					{
						args.LineColor = ColorHelper.GetColorToNativeWorld(this._documentDesigner.GraphicStyles[0].Line.Color);
					}
					if (this._documentDesigner.GraphicStyles[0].Line.StyleDefined)
					{
						// The managed and native style enums are matched by member name, so a name
						// missing from LineStyle makes Enum.Parse throw.
						args.LineStyle = (LineStyle)Enum.Parse(typeof(LineStyle), this._documentDesigner.GraphicStyles[0].Line.Style.ToString());
					}
					else
					{
						// Lines and shapes with no defined style fall back to Erased and
						// Transparent; an undefined color or curve leaves that argument untouched.
						args.LineStyle = LineStyle.Erased;
					}
					if (this._documentDesigner.GraphicStyles[0].Shape.ColorDefined)
					{
						args.ShapeColor = ColorHelper.GetColorToNativeWorld(this._documentDesigner.GraphicStyles[0].Shape.Color);
					}
					if (this._documentDesigner.GraphicStyles[0].Shape.StyleDefined)
					{
						args.ShapeStyle = (ShapeStyle)Enum.Parse(typeof(ShapeStyle), this._documentDesigner.GraphicStyles[0].Shape.Style.ToString());
					}
					else
					{
						args.ShapeStyle = ShapeStyle.Transparent;
					}
					if (this._documentDesigner.GraphicStyles[0].Shape.CurveDefined)
					{
						args.ShapeCornerCurve = (uint)this._documentDesigner.GraphicStyles[0].Shape.Curve;
					}

					// Le premier élément trouvé a été retourné, on le retire de la liste d'origine (pour ne plus le re-traiter).
					this._documentDesigner.GraphicStyles.RemoveAt(0);
				}
			}
			return true;
		}

		#endregion Evénéments

		#region Nested types

		#region Structures internes

		/// <summary>
		/// Commandes autorisées par le monde natif géré par ce designer.
		/// </summary>
		private static class NativeDesignerCommands
		{
			#region Publiques

			public const string Design = "Design";

			#endregion Publiques
		}

		#endregion Structures internes

		#endregion Nested types
	}
}
