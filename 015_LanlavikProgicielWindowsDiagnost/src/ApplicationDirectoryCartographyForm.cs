/*
 * Shows a window with a tree of four application folders taken from ApplicationBase.Current. Each
 * existing folder gets a placeholder child so that its expander appears, and its contents are read
 * only at its first expansion. Sub-folders are built by the same MakeFolderItem, so the tree grows
 * one level per expansion. Files become plain text rows with their size and last write time.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    /// <summary>
    /// Map of the application's folders (program, executable, parameters, temporary): each folder with its
    /// sub-folders and files, read when it is opened.
    /// </summary>
    internal class ApplicationDirectoryCartographyForm : Window
    {
        public ApplicationDirectoryCartographyForm()
        {
            ApplicationBase application = ApplicationBase.Current;
            Title = "Application directories";
            Width = 700;
            Height = 500;
            TreeView tree = new TreeView();
            tree.Items.Add(MakeFolderItem("Program: ", application.ProgramPath));
            tree.Items.Add(MakeFolderItem("Application: ", application.ApplicationPath));
            tree.Items.Add(MakeFolderItem("Parameters: ", application.ParamsPath));
            tree.Items.Add(MakeFolderItem("Temporary: ", application.TempPath));
            Content = tree;
        }

        /// <summary>
        /// A null, empty or missing path gives a node with no children and no expander.
        /// </summary>
        private static TreeViewItem MakeFolderItem(string label, string path)
        {
            TreeViewItem item = new TreeViewItem { Header = label + path };
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
            {
                // A placeholder child shows the expander; the folder is read at its first expansion.
                item.Items.Add(string.Empty);
                item.Expanded += (sender, e) =>
                {
                    // Expanded bubbles up from nested items, so the OriginalSource test keeps the
                    // handler to this node. A lone string child means the folder is not yet read,
                    // so later expansions do not read it again.
                    if (e.OriginalSource == item && item.Items.Count == 1 && item.Items[0] is string)
                    {
                        item.Items.Clear();
                        foreach (string folder in Directory.GetDirectories(path))
                        {
                            item.Items.Add(MakeFolderItem(string.Empty, folder));
                        }
                        foreach (FileInfo file in new DirectoryInfo(path).GetFiles())
                        {
                            // With N0, a file of 1234567 bytes shows as "1,234,567 bytes" under an
                            // English culture.
                            item.Items.Add(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}  ({1:N0} bytes, {2:g})", file.Name, file.Length, file.LastWriteTime));
                        }
                    }
                };
            }
            return item;
        }
    }
}
