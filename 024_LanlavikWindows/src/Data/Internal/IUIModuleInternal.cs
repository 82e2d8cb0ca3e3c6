using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
	/// <summary>
	/// Item module variant: a collection view and the entity currently shown.
	/// </summary>
	internal interface IUIItemModuleInternal : IUIModuleInternal
	{

		System.ComponentModel.ICollectionView CollectionViewAdapterForUIModuleManager { get; }
		object CurrentEntity { get; set; }
	}

	/// <summary>
	/// List module variant exposing the current items.
	/// </summary>
	internal interface IUIListModuleInternal : IUIModuleInternal
	{
		System.ComponentModel.ICollectionView CurrentItems { get; }
	}

	internal interface IUIModuleInternal : IUIModule, IObjectProviderOwner, IViewBaseInternal, IBusinessResultContext
	{
		/// <summary>
		/// Called after a user control registers or unregisters, as the pair of hooks for
		/// RegisterUserInterface.
		/// </summary>
		void AfterRegisterUserInterfaces(UserControl userInterface);
		void AfterUnregisterUserInterfaces(UserControl userInterface);
		/// <summary>
		/// Runs before saving; its result tells whether the save goes on.
		/// </summary>
		bool BeforeSaveExecuted();

		/// <summary>
		/// Read-only view; options change through the module, with UIModuleOptionsChangedAction
		/// giving add or remove.
		/// </summary>
		ReadOnlyObservableCollection<UIModuleOption> Options { get; }

		/// <summary>
		/// Efface tous les états
		/// </summary>
		void ClearStates();

		/// <summary>
		/// Evènement lancé pour indiquer que la propriété IsCriticalState va changer
		/// </summary>
		event EventHandler<CriticalStateEventArgs> IsCriticalStateChanging;

		/// <summary>
		/// Définit la valeur de la propriété IsInSave
		/// </summary>
		void SetIsInSaveInternal(bool value);


		/// <summary>
		/// Checks the validation scope of the module.
		/// </summary>
		bool CheckValidationScope();
		EditableAdapterFactory CreateAdapterFactory();
	}
}

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Action de modification des options du module d'UI
	/// </summary>
	public enum UIModuleOptionsChangedAction
	{
		/// <summary>
		/// Indique une addition d'option dans la collection
		/// </summary>
		Add,

		/// <summary>
		/// Indique une soustraction d'option dans la collection
		/// </summary>
		Remove
	}
}
