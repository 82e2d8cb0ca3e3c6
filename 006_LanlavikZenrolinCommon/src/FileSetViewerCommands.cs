using System.Windows.Input;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary />
    public static class FileSetViewerCommands
    {
        /// <summary />
        public static readonly ICommand ExtractSelectedElementCommand = new RoutedCommand("ExtractSelectedElement", typeof(FileSetViewerCommands));

        /// <summary />
        public static readonly ICommand ExtractSelectedContentCommand = new RoutedCommand("ExtractSelectedContent", typeof(FileSetViewerCommands));

        /// <summary />
        public static readonly ICommand ExtractAllCommand = new RoutedCommand("ExtractAll", typeof(FileSetViewerCommands));

        /// <summary />
        public static readonly ICommand ExtractDescriptionCommand = new RoutedCommand("ExtractDescription", typeof(FileSetViewerCommands));

        /// <summary />
        public static readonly ICommand ExtractReportOnlyCommand = new RoutedCommand("ExtractReportOnly", typeof(FileSetViewerCommands));

        /// <summary />
        public static readonly ICommand ExtractEntireReportCommand = new RoutedCommand("ExtractEntireReport", typeof(FileSetViewerCommands));

        /// <summary />
        public static readonly ICommand ExtractReportResourceCommand = new RoutedCommand("ExtractReportResource", typeof(FileSetViewerCommands));

    }
}
