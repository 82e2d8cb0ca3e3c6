/*
 * Authorization policy that turns a primary identity and a role list into a generic principal and
 * publishes it, with the identity, in the evaluation context for later policies. Evaluate supplies
 * a fixed identity with no roles, and derived classes can call the protected helper with their own
 * values.
 */
using System.IdentityModel.Claims;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Security.Principal;
using System.Collections.Generic;
using System.IdentityModel.Policy;
using Lanlavik.ServiceModel.Security;
using Lanlavik.ServiceModel.Description;

namespace Lanlavik.ServiceModel.Security
{
    public class CustomPrincipalPolicy : IAuthorizationPolicy
    {
        /// <summary>
        /// Returns false without touching the context when no service context exists or the primary
        /// identity is empty; otherwise it sets the properties and returns true.
        /// </summary>
        protected bool EvaluateAutorizationPolicy(EvaluationContext evaluationContext, string primaryIdentity, string secondaryIdentity, List<string> roles)
        {
            if (ServiceContextBase.Current == null)
            {
                return false;
            }

            bool policyEvaluated = false;

            if (!string.IsNullOrEmpty(primaryIdentity))
            {
                GenericIdentity primary = new GenericIdentity(primaryIdentity);

                // The roles become the principal's role names, so IsInRole answers from this list;
                // an empty list gives a principal with no roles.
                string[] roleA = roles.ToArray();

                GenericPrincipal principal = new GenericPrincipal(primary, roleA);

                evaluationContext.Properties.Add("Principal", principal);
                evaluationContext.Properties.Add("PrimaryIdentity", primary);

                //
                // Let subsequent authorization policies know what the current identity is - This is part of the contract,
                // see http://msdn.microsoft.com/en-us/library/system.identitymodel.policy.evaluationcontext.properties.aspx
                //
                object value;
                bool isNew = false;
                // An existing Identities list is reused so identities from earlier policies are
                // kept and the new ones are appended after them.
                if (!evaluationContext.Properties.TryGetValue("Identities", out value))
                {
                    value = new List<IIdentity>();
                    isNew = true;
                }

                List<IIdentity> identities = value as List<IIdentity>;
                if (identities != null)
                {
                    identities.Add(primary);

                    // The secondary identity is added only when non-empty, and always after the
                    // primary.
                    if (!string.IsNullOrEmpty(secondaryIdentity))
                    {
                        identities.Add(new GenericIdentity(secondaryIdentity));
                    }
                }

                // A new list must be added under the key, while an existing one is written back in
                // place.
                if (isNew)
                {
                    evaluationContext.Properties.Add("Identities", identities);
                }
                else
                {
                    evaluationContext.Properties["Identities"] = identities;
                }

                policyEvaluated = true;
            }

            return policyEvaluated;
        }

        /// <summary>
        /// This method is called when it needs to evalutate whether authorization should be granted to the calling client.
        /// </summary>
        /// <param name="evaluationContext">The evaluation context.</param>
        /// <param name="state">The state.</param>
        public virtual bool Evaluate(EvaluationContext evaluationContext, ref object state)
        {
            // Returns true whenever a service context exists, which tells WCF this policy needs no
            // further evaluation; the principal is named User and has no roles.
            return EvaluateAutorizationPolicy(evaluationContext, "User", "", new List<string>());
        }

        public ClaimSet Issuer
        {
            // ClaimSet.System marks the policy as issued by the system itself.
            get { return ClaimSet.System; }
        }

        public string Id
        {
            get { return "IW.ServiceModel.AuthorisationPolicy"; }
        }
    }
}
