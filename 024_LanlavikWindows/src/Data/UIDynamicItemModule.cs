/*
 * Turns a data stream into the single DynamicEntity this module edits. ConvertToEntity reads the
 * stream with a DataContainerReader. On its first run it also builds and caches a type description
 * that nests the reader's columns under the CurrentItem property name. LoadData passes the result
 * to CurrentEntity, and CreateChildEntity relies on the description cached by that first
 * conversion.
 */
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data.Internal;



namespace Lanlavik.Windows.Data
{
	/// <summary>
    /// <para>Provides base class for all modules representing one item as module's entity. This class is abstract.</para>
	/// </summary>
    public abstract class UIDynamicItemModule : UIItemModule<DynamicEntity, DynamicView, UIDynamicItemModuleManager>, IDynamicViewInternal, IDynamicView


    {
        

        public UIDynamicItemModule()
        {
        }
        public UIDynamicItemModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }

        private DynamicViewTypeDescription _typeDescription;

        internal DynamicViewTypeDescription TypeDescription
        {
            get
            {
                return _typeDescription;
            }
        }

        DynamicViewTypeDescription IDynamicViewInternal.TypeDescription
        {
            get { return this.TypeDescription; }
        }

        #region IDynamicView Members

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public DynamicEntity CreateChildEntity(string childPropertyName)
        {
            // Uses the type description cached by the first ConvertToEntity call, so the child
            // type comes from the columns of the first loaded stream.
            return this.TypeDescription.CreateChildEntity(childPropertyName);
        }

        #endregion



        internal override EditableAdapterFactory CreateAdapterFactory()
        {
            return new DynamicViewFactory();
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public Stream CreateStream(DynamicEntity entity)
        {
            return DynamicViewTypeDescription.CreateStream(entity);
        }

        /// <summary>
        /// The stream is disposed during conversion, so the caller cannot reuse it after this call
        /// returns.
        /// </summary>
        public void LoadData(Stream data)
        {
            var entity = this.ConvertToEntity(data);
            this.CurrentEntity = entity;
        }




        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        internal DynamicEntity ConvertToEntity(Stream data)
        {
            if (data == null) throw new ArgumentNullException("data");

            // Disposing here closes the caller's stream whether conversion succeeds or throws.
            using (data)
            {
                using (DataContainerReader r = new DataContainerReader(data, true))
                {

                    // The description is built only once, from the first stream's columns, and
                    // every later call reuses the cached one.
                    if (TypeDescription == null)
                    {
                        // The reader's columns become a single reference column named after
                        // CurrentItemProperty, inside a collection named after the concrete module
                        // type.
                        var CD = r.ColumnDescriptions as ColumnDescriptionCollection;
                        var COL = new ColumnDescriptionCollection(GetType().Name);
                        COL.Add(new ReferenceColumnDescription(UIDynamicItemModule.CurrentItemProperty.Name, CD));
                        _typeDescription = DynamicViewTypeDescription.GetOrCreateTypeDescription(COL);
                    }

                    // The lookup by the CurrentItem name returns the child description built from
                    // the reader's own columns, which shapes the returned entity.
                    return DynamicViewTypeDescription.ConvertToEntity(r, TypeDescription.ChildsTypeDescription[UIDynamicItemModule.CurrentItemProperty.Name]);
                }
            }

        }
    }
}
