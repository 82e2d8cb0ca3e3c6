using System;

namespace Lanlavik.ComponentModel
{
    /// <summary>
    /// Interface qui défini un connecteur natif qui permet la remontée d'information depuis le monde natif 
    /// vers le monde géré.
    /// </summary>
    public interface INativeWorldConnector
    {
        /// <summary>
        /// Evenement rémontant la demande effectuée depuis le monde natif.
        /// </summary>
        event EventHandler<CallBackEventArgs> CallFromNativeWorld;

        /// <summary>
        /// Execute une méthode du monde natif.
        /// </summary>
        /// <param name="arguments">Les arguments sont sous forme de chine de caractère selon le 
        /// principe : Clé=Valeur;Clé=Valeur;...</param>
        void ExecuteToNativeWorld(String command, String arguments, ref String result);

        /// <summary>
        /// Execute une méthode du monde natif.
        /// </summary>
        /// <param name="arguments">Les arguments sont sous forme de chine de caractère selon le 
        /// principe : Clé=Valeur;Clé=Valeur;...</param>
        void ExecuteToNativeWorld(String command, String arguments, ref String result, out object businessResult);
    }
}
