/*
 * Declares the access right that gates online help videos: a public right name and a Function
 * built from that name, a French label and the API right type. The Function is built on first read
 * and cached.
 */
using System;

using Lanlavik.Rights;

namespace Lanlavik.Progiciel.Data.HelpVideos
{
    public static class HelpVideosFunctions
    {
        #region Droit d'accès global aux vidéos
        public static String RightGlobalAccessToHelpVideos = "RightGlobalAccessToHelpVideos";

        private static Function _rightGlobalAccessToHelpVideosFunction;
        public static Function RightGlobalAccessToHelpVideosFunction
        {
            get
            {
                // Built on first read and then reused, so if the public name field is changed
                // after the first read, the cached Function keeps the old name.
                if (_rightGlobalAccessToHelpVideosFunction == null)
                {
                    _rightGlobalAccessToHelpVideosFunction = FunctionHelper.CreateFunction(
                        RightGlobalAccessToHelpVideos, 
                        "Droit global pour l'accès aux vidéos en ligne.",
                        RightType.ApiRight);
                }
                return _rightGlobalAccessToHelpVideosFunction;
            }
        }
        #endregion
    }
}
