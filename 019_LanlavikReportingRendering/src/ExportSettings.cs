using System;

namespace Lanlavik.Reporting.Rendering
{
    /// <summary>
    /// Contains all properties for export formats.
    /// </summary>
    public class ExportSettings
    {
        ExportImageSettings _exportImageSettings;
        ExportPdfSettings _exportPdfSettings;
        ExportRtfSettings _exportRtfSettings;
        ExportTxtSettings _exportTxtSettings;
        ExportXmlSettings _exportXmlSettings;

        /// <summary>
        /// Gets or sets data parameters for image export.
        /// </summary>
        public ExportImageSettings ExportImageSettings
        {
            // Created on first read, so callers never get null unless an internal set stores null;
            // the next read then builds a fresh default instance.
            get
            {
                if (this._exportImageSettings == null)
                {
                    this._exportImageSettings = new ExportImageSettings();
                }

                return this._exportImageSettings;
            }
            // Internal setter lets the library swap in prepared settings; any value set replaces
            // the lazily created one.
            internal set => this._exportImageSettings = value;
        }

        /// <summary>
        /// Gets or sets data parameters for PDF export.
        /// </summary>
        public ExportPdfSettings ExportPdfSettings
        {
            get
            {
                if (this._exportPdfSettings == null)
                {
                    this._exportPdfSettings = new ExportPdfSettings();
                }

                return this._exportPdfSettings;
            }
            internal set => this._exportPdfSettings = value;
        }

        /// <summary>
        /// Gets or sets data parameters for RTF export.
        /// </summary>
        public ExportRtfSettings ExportRtfSettings
        {
            get
            {
                if (this._exportRtfSettings == null)
                {
                    this._exportRtfSettings = new ExportRtfSettings();
                }

                return this._exportRtfSettings;
            }
            internal set => this._exportRtfSettings = value;
        }

        /// <summary>
        /// Gets or sets data parameters for Plain text export.
        /// </summary>
        public ExportTxtSettings ExportTxtSettings
        {
            get
            {
                if (this._exportTxtSettings == null)
                {
                    this._exportTxtSettings = new ExportTxtSettings();
                }

                return this._exportTxtSettings;
            }
            internal set => this._exportTxtSettings = value;
        }
        
        /// <summary>
        /// Gets or sets data parameters for XML export.
        /// </summary>
        public ExportXmlSettings ExportXmlSettings
        {
            get
            {
                if (this._exportXmlSettings == null)
                {
                    this._exportXmlSettings = new ExportXmlSettings();
                }

                return this._exportXmlSettings;
            }
            internal set => this._exportXmlSettings = value;
        }

        /// <summary>
        /// Occurs when runner post a command ('GetExportFile')
        /// for request a new export file path when is generate a new page.
        /// </summary>
        public event EventHandler<NeedExportFilePathEventArgs> NeedNextExportFilePath;
        /// <summary>
        /// Copies the delegate to a local first so a handler removed on another thread between the
        /// null test and the call cannot cause a null invocation.
        /// </summary>
        internal void DoNeedNextExportFilePath(object sender, NeedExportFilePathEventArgs e)
        {
            var needNextExportFilePath = this.NeedNextExportFilePath;
            if (needNextExportFilePath != null)
            {
                // Handlers run on the caller's thread and may set a new path in the event args;
                // with no subscriber the args are left unchanged.
                needNextExportFilePath(sender, e);
            }
        }
    }
}
