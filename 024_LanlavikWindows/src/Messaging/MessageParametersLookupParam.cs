using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Paramètres de la recherche des comptes de messagerie : les identifiants des comptes proposés.
	/// </summary>
	public class MessageParametersLookupParam
	{
		private readonly List<Guid> _parameterIdList = new List<Guid>();

		/// <summary>
		/// Identifiants des paramètres de messagerie proposés.
		/// </summary>
		public List<Guid> ParameterIdList
		{
			get { return _parameterIdList; }
		}
	}
}
