/*
 * Base class for .NET objects that talk to a native counterpart through an INativeWorldConnector.
 * One connector is held at a time; native callbacks arrive through its CallFromNativeWorld event,
 * and outgoing calls go through ExecuteToNativeWorld. Disposing the object detaches the connector.
 */
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Runtime.InteropServices
{
	/// <summary>
	/// Classe intermediaire pour les objests C#, implementant les interfaces natives.
	/// La gestion des callbacks vers la dll native sont gérés par cette classe.
	/// C#côté <--> ObjetNatif côté  <--> Delphi dll.
	/// </summary>
	public abstract class NativeObjectBase : DisposableBase, INativeAware
	{
		private INativeWorldConnector _nativeWorldConnector;

		public bool IsConnected
		{
			get
			{
				return _nativeWorldConnector != null;
			}
		}

		/// <summary>
		/// Replacing a connector moves the event subscription to the new one, and clearing it with
		/// null also disposes the old connector, which must then be a DisposableBase. Setting the
		/// same connector again does nothing.
		/// </summary>
		public void SetNativeWorldConnector(INativeWorldConnector value)
		{
			if (value != _nativeWorldConnector)
			{
				if (IsConnected)
				{
					_nativeWorldConnector.CallFromNativeWorld -= CallFromNativeWorld;
					// Cas particulier pour le NativeReport
					if (value == null)
						(_nativeWorldConnector as DisposableBase).Dispose();
				}
				if (value != null)
				{
					value.CallFromNativeWorld += CallFromNativeWorld;
				}
				_nativeWorldConnector = value;
			}
		}

		/// <summary>
		/// Wraps the raw callback in BusinessResultCallBackEventArgs, lets subclasses handle that
		/// overload, then copies Result and BusinessResult back into the original arguments.
		/// </summary>
		protected virtual void CallFromNativeWorld(object sender, CallBackEventArgs e)
		{
			BusinessResultCallBackEventArgs args = new BusinessResultCallBackEventArgs(e);
			CallFromNativeWorld(sender, args);
			e.Result = args.Result;
			e.BusinessResult = args.BusinessResult;
		}

		protected virtual void CallFromNativeWorld(object sender, BusinessResultCallBackEventArgs e)
		{
			
		}

		/// <summary>
		/// Throws when no connector is set; otherwise returns the string the connector wrote into
		/// result, which starts as "".
		/// </summary>
		protected virtual string ExecuteToNativeWorld(string command, string arguments)
		{
			string result = "";
			if (IsConnected)
			{
				_nativeWorldConnector.ExecuteToNativeWorld(command, arguments, ref result);
				return result;
			}
			throw new Exception("Tentative d'appel d'une méthode native sur un objet non connecté.");
		}

		protected virtual string ExecuteToNativeWorld(string command, string arguments, out BusinessResult businessResult)
		{
			string result = "";
			if (IsConnected)
			{
				Object res;
				_nativeWorldConnector.ExecuteToNativeWorld(command, arguments, ref result, out res);
				// A returned object that is not a BusinessResult becomes null.
				businessResult = res as BusinessResult;
				return result;
			}
			throw new Exception("Tentative d'appel d'une méthode native sur un objet non connecté.");
		}


		protected override void DisposeManagedResources()
		{
			base.DisposeManagedResources();
		}

		protected override void DisposeUnmanagedResources()
		{
			if (this.IsConnected) this.SetNativeWorldConnector(null);
			base.DisposeUnmanagedResources();
		}
	}
}
