using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using Lanlavik.Reporting.NativeInterop;
using Lanlavik.Reporting.Rendering.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Proides the type of the event 'ComponentGenerated'.
    /// This event occur when a structure and a field are printed.
    /// </summary>
    public class ComponentGeneratedCommandArgs : ReceivedRenderCommandArgs
    {
        /// <summary>
        /// Gets the type of the component.
        /// It can be 'TRGStructure' or 'TRGField'.
        /// </summary>
        public string ComponentType { get; private set; }

        /// <summary>
        /// Gets the information on the handled component.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        public bool IsAboutStructure
        {
            // Compares ignoring case, while parsing below matches the type names exactly, so a
            // differently cased name yields true here but leaves every coordinate zero.
            get { return this.ComponentType.Equals("TRGStructure", StringComparison.InvariantCultureIgnoreCase); }
        }

        /// <summary>
        /// Gets the left coordinates of the actual structure.
        /// </summary>
        public int StructureLeft { get; private set; }

        /// <summary>
        /// Gets the top coordinates of the actual structure.
        /// </summary>
        public int StructureTop { get; private set; }

        /// <summary>
        /// Gets the right coordinates of the actual structure.
        /// </summary>
        public int StructureRight { get; private set; }

        /// <summary>
        /// Gets the bottom coordinates of the actual structure.
        /// </summary>
        public int StructureBottom { get; private set; }

        /// <summary>
        /// Gets the left coordinates of the actual field.
        /// </summary>
        public int FieldLeft { get; private set; }

        /// <summary>
        /// Gets the top coordinates of the actual field.
        /// </summary>
        public int FieldTop { get; private set; }

        /// <summary>
        /// Gets the right coordinates of the actual field.
        /// </summary>
        public int FieldRight { get; private set; }

        /// <summary>
        /// Gets the bottom coordinates of the actual field.
        /// </summary>
        public int FieldBottom { get; private set; }

        /// <summary>
        /// Gets or sets the filepath of the document to save if
        /// there is export operations.
        /// </summary>
        public string ExportFileName { get; set; }

        /// <summary>
        /// Expected parts: three handles, component type, two coordinates, export file name, then
        /// two optional coordinates; fewer than seven parts throw IndexOutOfRangeException for a
        /// known type.
        /// </summary>
        internal override void ReadFromSeparatedValue(string value, NativeReporting nativeReporting)
        {
            if (nativeReporting == null)
            {
                // All three proxies need the NativeReporting instance, so the call is refused
                // before parsing.
                throw new ArgumentException("This eventArgs ('ComponentGeneratedCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
            }

            // Split 'value' with '%#&' into its parts.
            var generateParams = value.Split(new[] { "%#&" }, StringSplitOptions.None);

            this.GeneratingInterface = new GeneratingInterface(nativeReporting, generateParams[0]);
            this.NativeGeneratingRunner = new NativeGeneratingRunner(nativeReporting, generateParams[1]);
            this.Print = new Print(nativeReporting, generateParams[2]);

            // Read handled ComponentType.
            this.ComponentType = generateParams[3];

            // Structures send bottom then top in parts four and five, unlike fields, which send
            // left then top.
            if (this.ComponentType == "TRGStructure")
            {
                // Read handled StructureBottom, StructureTop.
                this.StructureBottom = Convert.ToInt32(generateParams[4], CultureInfo.InvariantCulture);
                this.StructureTop = Convert.ToInt32(generateParams[5], CultureInfo.InvariantCulture);

                this.ExportFileName = generateParams[6];
            }
            else if (this.ComponentType == "TRGField")
            {
                // Read handled FieldLeft, FieldTop.
                this.FieldLeft = Convert.ToInt32(generateParams[4], CultureInfo.InvariantCulture);
                this.FieldTop = Convert.ToInt32(generateParams[5], CultureInfo.InvariantCulture);

                this.ExportFileName = generateParams[6];
            }

            // Dynamically check the length of array of parts.
            const int minLength = 9;
            // The last two coordinates are read only when the native side sends nine or more
            // parts; otherwise they stay zero.
            if (generateParams.Length >= minLength)
            {
                if (this.ComponentType == "TRGStructure")
                {
                    // Read handled StructureRight, StructureLeft.
                    this.StructureRight = Convert.ToInt32(generateParams[7], CultureInfo.InvariantCulture);
                    this.StructureLeft = Convert.ToInt32(generateParams[8], CultureInfo.InvariantCulture);
                }
                else if (this.ComponentType == "TRGField")
                {
                    // Read handled FieldRight, FieldBottom.
                    this.FieldRight = Convert.ToInt32(generateParams[7], CultureInfo.InvariantCulture);
                    this.FieldBottom = Convert.ToInt32(generateParams[8], CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Reply is the yes/no flag, followed by the export file name only when handled.
        /// </summary>
        internal override string WriteToSeparatedValue(bool isHandled)
        {
            var builder = new StringBuilder();

            // Set handled IsHandled.
            builder.Append(CommandArgs.GetYesNoValue(isHandled));

            if (isHandled == true)
            {
                // Set handled FilePath.
                builder.Append("%#&"); builder.Append(this.ExportFileName);
            }

            return builder.ToString();
        }
    }
}
