/*
 * Typed accessors over the name/value store of ExternalContextBase: each property reads or writes
 * one entry through GetValue and SetValue under a fixed key. The class declares no data member of
 * its own, and every value, numbers included, is held as a string.
 */
using System.Globalization;
using System.Runtime.Serialization;
using Lanlavik.Progiciel.ServiceModel.Description;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.ServiceModel
{
    /// <summary>
    /// Contexte d'appel d'une application tierce : domaine et jeu de données, portés par les propriétés du contexte.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.fr/ZALNETRO/ServiceModel/2010/01")]
    public class ExternalContextV1 : ExternalContextBase
    {
        public int DomainId
        {
            get
            {
                var value = GetValue(ContextNames.DomainId);
                // An absent or empty entry reads as 0; otherwise the text is parsed with the
                // invariant culture, so 42 stored by the setter as "42" reads back as 42, and a
                // non-numeric entry makes int.Parse throw FormatException.
                return string.IsNullOrEmpty(value) ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
            }
            set { SetValue(ContextNames.DomainId, value.ToString(CultureInfo.InvariantCulture)); }
        }

        public string DataSetLabel
        {
            get { return GetValue(ContextNames.DataSetLabel); }
            set { SetValue(ContextNames.DataSetLabel, value); }
        }

        public string RadicalApplication
        {
            get { return GetValue(ContextNames.RadicalApplication); }
            set { SetValue(ContextNames.RadicalApplication, value); }
        }

        public string Language
        {
            // Unlike the other properties, the key comes from ContextNamesBase, written with its
            // full namespace, and not from ContextNames.
            get { return GetValue(Lanlavik.ServiceModel.Description.ContextNamesBase.Language); }
            set { SetValue(Lanlavik.ServiceModel.Description.ContextNamesBase.Language, value); }
        }

        public string ClientId
        {
            get { return GetValue(ContextNames.ClientId); }
            set { SetValue(ContextNames.ClientId, value); }
        }

        public string UserId
        {
            get { return GetValue(ContextNames.UserId); }
            set { SetValue(ContextNames.UserId, value); }
        }

    }
}
