using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Data.Internal;

namespace Lanlavik.Windows.Data.Internal
{
	/// <summary>
	/// Interface commune à tout objet métier
	/// </summary>
	public interface IViewBase : IEditableAdapter, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Violations of the whole object, apart from those tied to properties.
		/// </summary>
		Lanlavik.Data.Internal.BusinessViolationCollectionBase Violations { get; }
		/// <summary>
		/// Violations attached to single properties. The two methods below test for a given level,
		/// the first on properties only and the second on the whole object.
		/// </summary>
		PropertiesViolationCollection PropertiesViolations { get; }
		/// <summary>
		/// The error and warning overloads differ only in severity. Those taking a path target one
		/// property, and checks also cover null parents along that path. Those without a path
		/// target the whole entity. The overloads with ResourceTypes choose where the message id is
		/// looked up, and messageArgs fill the message.
		/// </summary>
		bool HasPropertiesViolation(BusinessViolationLevel errorLevel);
		bool HasViolation(Lanlavik.Data.BusinessViolationLevel errorLevel);

		/// <summary>
		/// Vérifie le résultat métier <paramref name="businessResult"/> et génère une erreur de validation si ce dernier est jugé en erreur
		/// </summary>
		/// <param name="businessResult">Résultat métier à vérifier</param>
		/// <returns>Vrai si le résultat métier est sans erreur</returns>
		bool CheckBusinessResult(BusinessResult businessResult);

		/// <summary>
		/// Méthode interne utilisée pour gérer des résultat métiers qui ne sont pas liés à un objet métier asynchrone et qui ne peuvent pas le déclencher depuis la fonction BeginEditingWithBusinessResult
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void ThrowBusinessResult(BusinessResult br);

		/// <summary>
		/// Vérifie une erreur sur la Path ainsi que ses null parent et met le message de cette propriété en erreur de gravité donnée
		/// </summary>
		/// <typeparam name="TPropertyType">Type de la propriété liée à Path</typeparam>
		/// <param name="path">Cible de l erreur</param>
		/// <param name="errorKind">Gravité de l erreur</param>
		/// <param name="messageId">Id du message à venir chercher dans la Rc en envoyant à la méthode utilisée par l'appelant les messageArgs</param>
		void CheckBusinessError<TPropertyType>(Expression<Func<TPropertyType>> path, int errorKind, string messageId, params object[] messageArgs);

		/// <summary>
		/// Vérifie une erreur sur la Path ainsi que ses null parent et met le message de cette propriété en erreur de gravité donnée
		/// </summary>
		/// <typeparam name="TPropertyType">Type de la propriété liée à Path</typeparam>
		/// <param name="path">Cible de l erreur</param>
		/// <param name="errorKind">Gravité de l erreur</param>
		/// <param name="rt">Requêteur de mots de l'erreur</param>
		/// <param name="messageId">Id du message à venir chercher dans la Rc en envoyant à la méthode utilisée par l'appelant les messageArgs</param>
		void CheckBusinessError<TPropertyType>(Expression<Func<TPropertyType>> path, int errorKind, ResourceTypes rt, string messageId, params object[] messageArgs);

		/// <summary>
		/// Vérifie une erreur sur l'entité et met le message de cette propriété
		/// </summary>
		/// <param name="errorKind">Gravité de l erreur</param>
		/// <param name="messageId">Id du message à venir chercher dans la Rc en envoyant à la méthode utilisée par l'appelant les messageArgs</param>
		void CheckBusinessError(int errorKind, string messageId, params object[] messageArgs);

		/// <summary>
		/// Vérifie une erreur sur l'entité et met le message de cette propriété
		/// </summary>
		/// <param name="errorKind">Gravité de l erreur</param>
		/// <param name="rt">Requêteur de mots de l'erreur</param>
		/// <param name="messageId">Id du message à venir chercher dans la Rc en envoyant à la méthode utilisée par l'appelant les messageArgs</param>
		void CheckBusinessError(int errorKind, ResourceTypes rt, string messageId, params object[] messageArgs);

		/// <summary>
		/// Vérifie un avertissement sur la Path ainsi que ses null parent et met le message de cette propriété en avertissement de gravité donnée
		/// </summary>
		/// <typeparam name="TPropertyType">Type de la propriété liée à Path</typeparam>
		/// <param name="path">Cible du warning</param>
		/// <param name="errorKind">Gravité de l'avertissement</param>
		/// <param name="messageId">Id du message à venir chercher dans la Rc en envoyant à la méthode utilisée par l'appelant les messageArgs</param>
		void CheckBusinessWarning<TPropertyType>(Expression<Func<TPropertyType>> path, int errorKind, string messageId, params object[] messageArgs);

		/// <summary>
		/// Vérifie un avertissement sur la Path ainsi que ses null parent et met le message de cette propriété en avertissement de gravité donnée
		/// </summary>
		/// <typeparam name="TPropertyType">Type de la propriété liée à Path</typeparam>
		/// <param name="path">Cible du warning</param>
		/// <param name="errorKind">Gravité de l'avertissement</param>
		/// <param name="rt">Requêteur de mots de l'erreur</param>
		/// <param name="messageId">Id du message à venir chercher dans la Rc en envoyant à la méthode utilisée par l'appelant les messageArgs</param>
		void CheckBusinessWarning<TPropertyType>(Expression<Func<TPropertyType>> path, int errorKind, ResourceTypes rt, string messageId, params object[] messageArgs);

		/// <summary>
		/// Vérifie une avertissement sur l'entité et met le message de cette propriété
		/// </summary>
		/// <param name="errorKind">Gravité de l'avertissement</param>
		/// <param name="messageId">Id du message à venir chercher dans la Rc en envoyant à la méthode utilisée par l'appelant les messageArgs</param>
		void CheckBusinessWarning(int errorKind, string messageId, params object[] messageArgs);

		/// <summary>
		/// Vérifie une avertissement sur l'entité et met le message de cette propriété
		/// </summary>
		/// <param name="errorKind">Gravité de l'avertissement</param>
		/// <param name="rt">Requêteur de mots de l'erreur</param>
		/// <param name="messageId">Id du message à venir chercher dans la Rc en envoyant à la méthode utilisée par l'appelant les messageArgs</param>
		void CheckBusinessWarning(int errorKind, ResourceTypes rt, string messageId, params object[] messageArgs);


	}
}
