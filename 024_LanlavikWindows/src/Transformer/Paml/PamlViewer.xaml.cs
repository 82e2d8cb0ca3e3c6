/*
 * Code-behind for a control that edits PAML text and shows its XAML translation alongside optional
 * schema text. Setting PamlSource triggers Transform, which writes the text to a memory stream,
 * runs it through a lazily created PamlToXamlManager and stores the output in XamlResult. The
 * Export methods write PamlSource, XamlResult or SchemaContent to a file, which can be chosen
 * through a save dialog. CheckSchema validates the PAML against SchemaContent. The control is its
 * own DataContext, so its markup binds directly to these properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Linq;
using System.Xml.XPath;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Windows.Transformer.Paml
{
    /// <summary>
    /// Logique d'interaction pour PamlViewer.xaml
    /// </summary>
    [Browsable(false)]
    public partial class PamlViewer : UserControl
    {
        /// <summary>
        /// Defaults to an empty string. The change callback re-runs the transformation on every new
        /// value, and Transform ignores null or empty text.
        /// </summary>
        public static readonly DependencyProperty PamlSourceProperty = DependencyProperty.Register("PamlSource", typeof(string), typeof(PamlViewer), new PropertyMetadata("", PamlSourcePropertyChanged));
        /// <summary>
        /// Receives the XAML text produced by Transform; ExportXaml writes this text.
        /// </summary>
        public static readonly DependencyProperty XamlResultProperty = DependencyProperty.Register("XamlResult", typeof(string), typeof(PamlViewer), new PropertyMetadata(""));
        /// <summary>
        /// In this class it is used only by CheckSchema and ExportSchema; it is never registered
        /// with the manager.
        /// </summary>
        public static readonly DependencyProperty SchemaContentProperty = DependencyProperty.Register("SchemaContent", typeof(string), typeof(PamlViewer), new PropertyMetadata(""));

        public static readonly DependencyProperty ShowSchemaProperty = DependencyProperty.Register("ShowSchema", typeof(bool), typeof(PamlViewer), new PropertyMetadata(false));
        public static readonly DependencyProperty ShowToolBoxProperty = DependencyProperty.Register("ShowToolBox", typeof(bool), typeof(PamlViewer), new PropertyMetadata(false));
        
        /// <summary>
        /// Created on first access through Manager, so templates and schemas registered through
        /// this control accumulate in one instance for all later transforms.
        /// </summary>
        private PamlToXamlManager _manager;

        public PamlViewer()
        {
            this.InitializeComponent();
            this.DataContext = this;
        }

        public string PamlSource
        {
            get { return (string)GetValue(PamlSourceProperty); }
            set { SetValue(PamlSourceProperty, value); }
        }
        private static void PamlSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PamlViewer pv = (PamlViewer)d;
            pv.Transform();
        }

        public string XamlResult
        {
            get { return (string)GetValue(XamlResultProperty); }
            set { SetValue(XamlResultProperty, value); }
        }

        public string SchemaContent
        {
            get { return (string)GetValue(SchemaContentProperty); }
            set { SetValue(SchemaContentProperty, value); }
        }

        public bool ShowSchema
        {
            get { return (bool)GetValue(ShowSchemaProperty); }
            set { SetValue(ShowSchemaProperty, value); }
        }

        public bool ShowToolBox
        {
            get { return (bool)GetValue(ShowToolBoxProperty); }
            set { SetValue(ShowToolBoxProperty, value); }
        }

        #region PamlPath

        /// <summary>
        /// Indique s'il y avait un fichier sans l'afficher en test
        /// </summary>
        static public bool HasPamlPath { get { return PamlHelper.HasPamlPath; } set { PamlHelper.HasPamlPath = value; } }

        #endregion

        protected PamlToXamlManager Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new PamlToXamlManager();
                }
                return _manager;
            }
        }

        /// <summary>
        /// The PAML string is encoded with StreamWriter's default UTF-8 and then parsed by the
        /// shared manager.
        /// </summary>
        private void Transform()
        {
            if (string.IsNullOrEmpty(this.PamlSource)) return;

            using (var stream = new MemoryStream())
            {
                // Write Paml as a stream
                StreamWriter writer = new StreamWriter(stream);
                writer.Write(this.PamlSource);
                writer.Flush();
                // Rewinds so the XML loader reads the written text from the start instead of from
                // its end.
                stream.Position = 0;

                // Transform Paml to Xaml
                MemoryStream xamlMemStream = Manager.Transform(new List<Stream> { stream });
                // The returned stream is left positioned after the written XAML, so it is rewound
                // before being read back.
                xamlMemStream.Position = 0;

                // Display Xaml result
                StreamReader xamlStreamReader = new StreamReader(xamlMemStream);
                this.XamlResult = xamlStreamReader.ReadToEnd();
            }
        }

        /// <summary>
        /// Registrations affect only later transforms; the current XamlResult is not refreshed.
        /// </summary>
        public void RegisterTemplate(ITemplate<XmlNode, PamlToXamlTransformer> template)
        {
            Manager.RegisterTemplate(template);
        }

        public void RegisterSchema(string schemaUri)
        {
            Manager.RegisterSchema(schemaUri);
        }


        /// <summary>
        /// When askForDestination is true, the user picks a path starting from the given name. If
        /// the dialog is cancelled, the file is still written to the name passed in. The return
        /// value is the path actually written.
        /// </summary>
        public string ExportPaml(string pamlFileName, bool askForDestination = true)
        {
            if (askForDestination)
            {
                // Configure save file dialog box
                Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                dlg.DefaultExt = ".paml";
                dlg.Filter = "Documents Paml (.paml)|*.paml";
                dlg.AddExtension = true;
                dlg.InitialDirectory = System.IO.Path.GetDirectoryName(pamlFileName);
                dlg.FileName = System.IO.Path.GetFileName(pamlFileName);

                // Show save file dialog box
                Nullable<bool> result = dlg.ShowDialog();
                if (result != null && result == true)
                    pamlFileName = dlg.FileName;
            }

            // FileMode.Create overwrites an existing file. The StreamWriter is flushed explicitly
            // because only the FileStream is disposed.
            using (FileStream fs = new FileStream(pamlFileName, FileMode.Create))
            {
                StreamWriter writer = new System.IO.StreamWriter(fs);
                writer.Write(this.PamlSource);
                writer.Flush();
            }

            return pamlFileName;
        }

        /// <summary>
        /// Same flow as ExportPaml, writing XamlResult with a .xaml default.
        /// </summary>
        public string ExportXaml(string xamlFileName, bool askForDestination = true)
        {
            if (askForDestination)
            {
                // Configure save file dialog box
                Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                dlg.DefaultExt = ".xaml";
                dlg.Filter = "Documents Xaml (.xaml)|*.xaml";
                dlg.AddExtension = true;
                dlg.InitialDirectory = System.IO.Path.GetDirectoryName(xamlFileName);
                dlg.FileName = System.IO.Path.GetFileName(xamlFileName);

                // Show save file dialog box
                Nullable<bool> result = dlg.ShowDialog();
                if (result != null && result == true)
                    xamlFileName = dlg.FileName;

            }

            using (FileStream fs = new FileStream(xamlFileName, FileMode.Create))
            {
                StreamWriter writer = new System.IO.StreamWriter(fs);
                writer.Write(this.XamlResult);
                writer.Flush();
            }

            return xamlFileName;
        }

        /// <summary>
        /// Same flow as ExportPaml, writing SchemaContent with a .xsd default.
        /// </summary>
        public string ExportSchema(string schemaFileName, bool askForDestination = true)
        {
            if (askForDestination)
            {
                // Configure save file dialog box
                Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                dlg.DefaultExt = ".xsd";
                dlg.Filter = "Schémas pour un document xml (.xsd)|*.xsd";
                dlg.AddExtension = true;
                dlg.InitialDirectory = System.IO.Path.GetDirectoryName(schemaFileName);
                dlg.FileName = System.IO.Path.GetFileName(schemaFileName);

                // Show save file dialog box
                Nullable<bool> result = dlg.ShowDialog();
                if (result != null && result == true)
                    schemaFileName = dlg.FileName;

            }

            using (FileStream fs = new FileStream(schemaFileName, FileMode.Create))
            {
                StreamWriter writer = new System.IO.StreamWriter(fs);
                writer.Write(this.SchemaContent);
                writer.Flush();
            }

            return schemaFileName;
        }

        /// <summary>
        /// Validates the PAML only against SchemaContent, independent of the manager's schema set,
        /// and opens a separate message box for each validation message. Returns silently when
        /// either text is empty; malformed PAML or schema text makes the loaders throw.
        /// </summary>
        public void CheckSchema()
        {
            if (string.IsNullOrEmpty(this.PamlSource) || string.IsNullOrEmpty(this.SchemaContent))
                return;

            var schemaValidationXDoc = XDocument.Load(new StringReader(this.PamlSource));
            
            XmlSchemaSet schemas = new XmlSchemaSet();
            XmlTextReader schemaReader = new XmlTextReader(new StringReader(this.SchemaContent));
            // With no resolver on the reader, it fetches no external resources while reading the
            // schema text.
            schemaReader.XmlResolver = null;
            schemas.Add(null, schemaReader);
            schemaValidationXDoc.Validate(schemas, (o, e) => MessageBox.Show(e.Message));
        }

        /// <summary>
        /// Tab inserts two spaces at the caret instead of moving focus, and marking the event
        /// handled stops the default Tab handling. Example: with the caret at 5, two spaces go in
        /// at 5 and the caret moves to 7.
        /// </summary>
        private void ExtendedTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Tabulator
            if (e.Key == Key.Tab)
            {
                string indentString = "  ";
                Controls.ExtendedTextBox toIndent = sender as Controls.ExtendedTextBox;

                // Saved before Text is reassigned, so the caret can be put back just after the
                // inserted spaces.
                int iSavedCaretPos = toIndent.CaretIndex;

                toIndent.Text = toIndent.Text.Insert(toIndent.CaretIndex, indentString);
                toIndent.CaretIndex = iSavedCaretPos + indentString.Length;
                e.Handled = true;
                return;
            }
        }
    }
}
