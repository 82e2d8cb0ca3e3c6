using System;
using System.Linq;
using System.Collections.Specialized;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Input
{
	/// <summary>
	/// Permet de définir une commande à afficher dans la TOOLBAR sous forme de bouton simple ou composé
	/// </summary>
	[System.ComponentModel.DefaultProperty("Controls")]
	[System.Windows.Markup.ContentProperty("Controls")]
	public abstract class ToolBarControlAction : ToolBarControlActionBase
	{
		#region fields

		private ObservableCollection<ToolBarControlActionBase> _controls;
		private ToolBarControlActionBase[] _lastControls = new ToolBarControlActionBase[0];

		#endregion fields

		#region properties

		public ObservableCollection<ToolBarControlActionBase> Controls
		{
			get
			{
				if (this._controls == null)
				{
					this._controls = new ObservableCollection<ToolBarControlActionBase>();
					this._controls.CollectionChanged += OnControlCollectionChanged;
				}
				return this._controls;
			}
		}

		#endregion properties


		#region Methods
		private void PartialSetMode(ToolBarMode mode,ToolBarControlActionBase control)

		{
			if (mode == ToolBarMode.Minimized)
			{
				var sizedVisibleInMinimizedModeAction = control as IMinimizedToolBarControlAction;
				if (sizedVisibleInMinimizedModeAction != null)
				{
					if (ToolBarRootAction.GetIsVisibleInMinimizedMode(sizedVisibleInMinimizedModeAction as DependencyObject))
					{
						ToolBarRootAction root = ToolBarRootAction.GetRootOfToolBarActionBase(this);

						if (root != null && !root.MinimizedRibbon.Items.Contains(sizedVisibleInMinimizedModeAction.GetMinimizedRibbonControl()))
						{
							root.MinimizedRibbon.Items.Add(sizedVisibleInMinimizedModeAction.GetMinimizedRibbonControl());
						}
					}
				}
			}
		}
		#endregion


		#region Protected Methods

		protected internal override void OnResourceContextChanged(string oldValue, string newValue)
		{
			base.OnResourceContextChanged(oldValue, newValue);

			string parentResourceContext = LocalizedResourceManager.GetResourceContext(this);
			string controlContext = null;
			foreach (var control in this.Controls)
			{
				controlContext = LocalizedResourceManager.GetResourceContext(control);
				if (string.IsNullOrEmpty(controlContext) || string.Equals(controlContext, oldValue, StringComparison.Ordinal))
				{
					LocalizedResourceManager.SetResourceContext(control, parentResourceContext);
				}
			}
		}
		protected abstract void ControlCollectionChanged(object sender, NotifyCollectionChangedEventArgs e);

		protected internal override FrameworkElement GenerateRibbonElement(bool generateChild)
		{
			FrameworkElement rbElement = base.GenerateRibbonElement(generateChild);
			ItemsControl parentRibbonControl = rbElement as ItemsControl;
			if (generateChild && parentRibbonControl != null)
			{
				foreach (ToolBarControlActionBase controlAction in this.Controls)
				{
					parentRibbonControl.Items.Add(controlAction.GenerateRibbonElement(generateChild));
				}
			}
			return rbElement;
		}

		protected internal override void DoFinalize()
		{
			foreach (var control in Controls)
			{
				control.DoFinalize();
			}

			base.DoFinalize();
		}

		protected internal override void CleanVisualList()
		{
			base.CleanVisualList();

			foreach (var control in Controls)
			{
				control.CleanVisualList();
			}
		}
		#endregion Protected Methods

		#region Properties

		public bool HasControls
		{
			get { return (bool)this.GetValue(HasControlsProperty); }
		}

		#endregion Properties

		private static readonly DependencyPropertyKey HasControlsPropertyKey = DependencyProperty.RegisterReadOnly("HasControls",
			 typeof(bool), typeof(ToolBarControlAction), new PropertyMetadata(false));

		public static readonly DependencyProperty HasControlsProperty = HasControlsPropertyKey.DependencyProperty;



		public bool IsVisibleWhenNoVisibleChild
		{
			get { return (bool)this.GetValue(IsVisibleWhenNoVisibleChildProperty); }
			set { this.SetValue(IsVisibleWhenNoVisibleChildProperty, value); }
		}
		
		public static readonly DependencyProperty IsVisibleWhenNoVisibleChildProperty = DependencyProperty.Register("IsVisibleWhenNoVisibleChild",
			typeof(bool), typeof(ToolBarControlAction),
			new UIPropertyMetadata(false, IsVisibleWhenNoVisibleChildPropertyChanged));

		private static void IsVisibleWhenNoVisibleChildPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			sender.CoerceValue(ToolBarControlActionBase.VisibilityProperty);
		}

		// Constructeur
		public ToolBarControlAction()
		{
			base.CoerceValue(ToolBarControlActionBase.VisibilityProperty);  
		}

		protected override void OnNewDataContext(object datacontext)
		{
			foreach (var control in this.Controls)
			{
				control.SetValue(FrameworkElement.DataContextProperty, datacontext);
			}
		}

		private void OnControlCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					foreach (ToolBarControlActionBase c in e.NewItems)
					{
						c.Parent = this;
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					foreach (ToolBarControlActionBase c in e.OldItems)
					{
						c.Parent = null;
					}
					break;
				case NotifyCollectionChangedAction.Replace:
					foreach (ToolBarControlActionBase c in e.OldItems)
					{
						c.Parent = null;
					}
					foreach (ToolBarControlActionBase c in e.NewItems)
					{
						c.Parent = this;
					}
					break;
				case NotifyCollectionChangedAction.Reset:
					foreach (ToolBarControlActionBase c in _lastControls)
					{
						if (!_controls.Contains(c))
						{
							c.Parent = null;
						}
					}
					foreach (ToolBarControlActionBase c in _controls)
					{
						c.Parent = this;
					}
					break;
			}
			_lastControls = _controls.ToArray();
			base.SetValue(HasControlsPropertyKey, _controls != null && _controls.Count > 0);
			base.CoerceValue(ToolBarControlActionBase.VisibilityProperty);
			ControlCollectionChanged(sender, e);
		}
		internal override void SetMode(ToolBarMode mode)
		{
			base.SetMode(mode);
			// Process childrens
			foreach (ToolBarControlActionBase control in this.Controls)
			{
				if (ToolBarRootAction.GetIsVisibleInMinimizedMode(control))
				{
					PartialSetMode(mode, control);
				}
				control.SetMode(mode);
			}
		}
		
		public override void Refresh()
		{
			base.Refresh();
			foreach (ToolBarControlActionBase control in this.Controls)
			{
				control.Refresh();
			}
		}

		protected override void OnAfterExecute()
		{
			base.OnAfterExecute();

#if TRACE
			if (RibbonHelper.ActivateTracing)
			{
				ToolBarControlActionSource source = this.Parent as ToolBarControlActionSource;
				if (source != null)
				{
					RibbonHelper.RecordExecutedAction(source.ToolBarActionId);
				}
			}
#endif
		}

		/// <summary>
		/// Gère la durée de vie des actions enfant, si l'IsVisible passe à True alors on met à jour 
		/// la méthode de pilotage des actions enfants visible seulement si enfant visibles
		/// </summary>
		/// <param name="newValue">La nouvelle valeur de la visibilité</param>
		protected override Visibility OnVisibilityChanging(Visibility newValue)
		{
			if ((this.HasControls)
				&& (!HasVisibleChild() && !this.IsVisibleWhenNoVisibleChild))
			{
				return Visibility.Collapsed;
			}
			return base.OnVisibilityChanging(newValue);
		}

		protected bool HasVisibleChild()
		{
			bool hasChild = false;
			if (this.HasControls)
			{
				for (int i = 0; i < this.Controls.Count; i++)
				{
					if (this.Controls[i].Visibility != Visibility.Collapsed)
					{
						hasChild = true;
						break;
					}
				}
			}
			return hasChild;
		}
	}
}
