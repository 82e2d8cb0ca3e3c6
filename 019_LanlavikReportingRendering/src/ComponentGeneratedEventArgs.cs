/*
 * Carries the bounds of one generated component to behavior handlers, either as a structure
 * rectangle with an export file path or as a field rectangle. Each internal constructor fills only
 * one of the two coordinate sets and sets IsAboutStructure to say which one holds values; the
 * other set stays at zero.
 */
using Lanlavik.Reporting.Behaviors;

namespace Lanlavik.Reporting.Rendering
{
    public class ComponentGeneratedEventArgs : BehaviorEventArgs
    {
        public string ComponentType { get; private set; }

        public bool IsAboutStructure { get; private set; }

        public int StructureLeft { get; private set; }

        public int StructureTop { get; private set; }

        public int StructureRight { get; private set; }

        public int StructureBottom { get; private set; }

        public int FieldLeft { get; private set; }

        public int FieldTop { get; private set; }

        public int FieldRight { get; private set; }

        public int FieldBottom { get; private set; }

        /// <summary>
        /// Unlike the other properties, handlers can set this. Only the structure constructor fills
        /// it, so for fields it starts as null.
        /// </summary>
        public string ExportFilePath { get; set; }

        internal ComponentGeneratedEventArgs()
        {
        }

        internal ComponentGeneratedEventArgs(string componentType,
            int structureLeft, int structureTop, int structureRight, int structureBottom, string exportFileName)
            : this()
        {
            this.ComponentType = componentType;
            // Structure and field coordinates are exclusive, so readers must check this flag
            // before trusting either set.
            this.IsAboutStructure = true;
            this.StructureLeft = structureLeft;
            this.StructureTop = structureTop;
            this.StructureRight = structureRight;
            this.StructureBottom = structureBottom;
            this.ExportFilePath = exportFileName;
        }

        internal ComponentGeneratedEventArgs(string componentType,
            int fieldLeft, int fieldTop, int fieldRight, int fieldBottom)
            : this()
        {
            this.ComponentType = componentType;
            this.IsAboutStructure = false;
            this.FieldLeft = fieldLeft;
            this.FieldTop = fieldTop;
            this.FieldRight = fieldRight;
            this.FieldBottom = fieldBottom;
        }
    }
}
