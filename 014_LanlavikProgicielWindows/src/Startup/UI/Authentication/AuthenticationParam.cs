/*
 * Holds the inputs given to AuthenticationForm's constructor, which hands them to a new
 * AuthenticationModule: default client authentication info, a default domain dataset label and
 * extra context menu actions. Each is a plain settable property with no checks.
 */
using System.Collections.Generic;
using System;
using Lanlavik.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Windows.Input;
using Lanlavik.Progiciel.Security;
using Action = Lanlavik.Windows.Input.Action;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Authentication
{
    public class AuthenticationParam
    {
        public ClientAuthenticationInfo DefaultAuthenticationInfo
        {
            get;
            set;
        }

        public string DefaultDomainDataSetLabel
        {
            get;
            set;
        }

        public IEnumerable<Action> AuthenticationCustomActionsList
        {
            get;
            set;
        }
    }
}
