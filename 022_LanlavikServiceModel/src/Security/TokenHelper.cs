/*
 * Keeps one token per thread in a thread-static field; each thread sees only what it saved, and
 * CleanToken resets the current thread's token to null.
 */
using System;
using System.Security.Principal;
using Lanlavik.ServiceModel.Security;
using Lanlavik.Data;

namespace Lanlavik.ServiceModel.Security
{
    internal static class TokenHelper
    {
        [ThreadStatic]
        static string token;

        public static string ReadToken()
        {
            return token;
        }
        public static void SaveToken(string aToken)
        {
            token = aToken;
        }

        public static void CleanToken()
        {
            token = null;
        }

        public static bool HasToken()
        {
            return !(token.IsNullOrEmpty());
        }
    }
}
