using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

using Lanlavik.Data;
using Lanlavik.Reporting.Designing.IO;
using Lanlavik.Reporting.ReportDescription;

namespace Lanlavik.Reporting.Designing
{
    /// <summary>
    /// Représente les informations d'un field, requises pour le fonctionnement du designer.
    /// </summary>
    public class FieldInfo
    {
        #region Properties

        /// <summary>
        /// Nom de field
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Nom d'itération du field
        /// </summary>
        public string IterationName { get; set; }

        /// <summary>
        /// Description de field
        /// </summary>
        public string Description { get; set; }

        #region FieldType

        /// <summary>
        /// Backing field for FieldType; its default is the enum's zero value, and FieldTypeLabel
        /// stays null until a value is assigned.
        /// </summary>
        private FieldType _fieldType;

        /// <summary>
        /// Type de field
        /// </summary>
        public FieldType FieldType {
            get {
                return this._fieldType;
            }
            set {
                // The label is refreshed when the value changes or when no label has been computed yet.
                if (this._fieldType != value || this.FieldTypeLabel == null) {
                    EnumValueDescriptionAttribute enumValueAttribute = null;
                    // A value whose description attribute carries a resource id gets a localized
                    // label looked up under the "Reporting.Render." prefix; any other value falls
                    // back to the enum name.
                    if (EnumHelper.TryGetAttribute(value, out enumValueAttribute) && !string.IsNullOrEmpty(enumValueAttribute.ResourceId)) {
                        this.FieldTypeLabel = FrameworkResources.Instance.GetString(string.Format(CultureInfo.CurrentUICulture, "Reporting.Render.{0}", enumValueAttribute.ResourceId));
                    }
                    else {
                        // Fallback label: the enum member name, or the number if the value is not
                        // a defined member.
                        this.FieldTypeLabel = value.ToString();
                    }
                }
                this._fieldType = value;
            }
        }

        /// <summary>
        /// Libelle Type de field
        /// </summary>
        public string FieldTypeLabel { get; private set; }

        #endregion

        #region FieldKinds

        private FieldKinds _fieldKinds;

        /// <summary>
        /// Tyope de field
        /// </summary>
        public FieldKinds FieldKinds {
            get {
                return this._fieldKinds;
            }
            set {
                // Same rule as FieldType: the label is recomputed on change or while none has been
                // computed yet.
                if (this._fieldKinds != value || this.FieldKindsLabel == null) {
                    EnumValueDescriptionAttribute enumValueAttribute = null;
                    // Looked up under the same "Reporting.Render." prefix as the field type label.
                    if (EnumHelper.TryGetAttribute(value, out enumValueAttribute) && !string.IsNullOrEmpty(enumValueAttribute.ResourceId)) {
                        this.FieldKindsLabel = FrameworkResources.Instance.GetString(string.Format(CultureInfo.CurrentUICulture, "Reporting.Render.{0}", enumValueAttribute.ResourceId));
                    }
                    else {
                        this.FieldKindsLabel = value.ToString();
                    }
                }
                this._fieldKinds = value;
            }
        }

        /// <summary>
        /// Libelle Type de field
        /// </summary>
        public string FieldKindsLabel { get; private set; }

        #endregion

        /// <summary>
        /// Format d'affichage du field
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// Longeur max d'un caractère
        /// </summary>
        public int MaxLength { get; set; }

        /// <summary>
        /// Mode de saisie
        /// </summary>
        public bool CanEdit { get; set; }

        #region TypeRtf

        private TypeRtf _typeRtf;

        /// <summary>
        /// Type d'element saisie riche
        /// </summary>
        public TypeRtf TypeRtf {
            get {
                return this._typeRtf;
            }
            set {
                // Same rule; a default TypeRtf assigned first still gets its label.
                if (this._typeRtf != value || this.TypeRtfLabel == null) {
                    EnumValueDescriptionAttribute enumValueAttribute = null;
                    if (EnumHelper.TryGetAttribute(value, out enumValueAttribute) && !string.IsNullOrEmpty(enumValueAttribute.ResourceId)) {
                        // Unlike the two labels above, rich-text labels are looked up under the
                        // "Reporting.Design." prefix.
                        this.TypeRtfLabel = FrameworkResources.Instance.GetString(string.Format(CultureInfo.CurrentUICulture, "Reporting.Design.{0}", enumValueAttribute.ResourceId));
                    }
                    else {
                        this.TypeRtfLabel = value.ToString();
                    }
                }
                this._typeRtf = value;
            }
        }

        /// <summary>
        /// Libelle Type d'element saisie riche
        /// </summary>
        public string TypeRtfLabel { get; private set; }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Renvoi les informations de field pour le designeur à partir de l
        /// informations de description du field.
        /// </summary>
        /// <param name="fieldDesignInfo"></param>
        /// <returns></returns>
        public static FieldInfo LoadFrom(FieldDesignInfo fieldDesignInfo) {
            // Rejects a null description up front, since every property below is read from it.
            if (fieldDesignInfo == null) {
                throw new ArgumentNullException("fieldDesignInfo", "field's information must be given.");
            }

            // Assigning through the property setters, not the backing fields, is what computes the
            // three localized labels.
            FieldInfo result = new FieldInfo() {
                CanEdit = fieldDesignInfo.CanEdit,
                Description = fieldDesignInfo.Description,
                FieldKinds = fieldDesignInfo.FieldKinds,
                FieldType = fieldDesignInfo.FieldType,
                Format = fieldDesignInfo.Format,
                IterationName = fieldDesignInfo.IterationName,
                MaxLength = fieldDesignInfo.MaxLength,
                Name = fieldDesignInfo.Name,
                TypeRtf = fieldDesignInfo.TypeRtf,
            };

            return result;
        }

        /// <summary>
        /// Renvoi les informations de field pour le designeur à partir de l
        /// informations de description des fields.
        /// </summary>
        /// <param name="fieldsDesignInfo"></param>
        /// <returns></returns>
        public static Collection<FieldInfo> LoadFrom(System.Collections.Generic.IList<FieldDesignInfo> fieldsDesignInfo) {
            // A null list is rejected; an empty list gives an empty collection.
            if (fieldsDesignInfo == null) {
                throw new ArgumentNullException("fieldsDesignInfo", "field's information must be given.");
            }

            Collection<FieldInfo> result = new Collection<FieldInfo>();
            // Order is kept, and a null element throws through the single-item overload.
            foreach (FieldDesignInfo fieldDesignInfo in fieldsDesignInfo) {
                result.Add(LoadFrom(fieldDesignInfo));
            }

            return result;
        }

        #endregion

    }
}
