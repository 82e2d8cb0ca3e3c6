/*
 * Describes one chart series as a ReportElement named by serieName. It holds the chart name, a
 * series type and exactly three content types, all fixed at construction. Four settable arrays
 * hold iteration names, iteration paths, field names and field types; each starts with three
 * slots, the same count as the content types, for other code to fill. Parent and the string
 * properties are plain settable values with no logic.
 */
using System;
using LanlavikRD = Lanlavik.Reporting.ReportDescription;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
    
    internal class ChartSerie : ReportElement
    {
        private readonly ContentTypeGraphSerie[] _contentType;
        private readonly TypeGraphSerie _serieType;
        private readonly string _chartName;
        
        private string[] _iterationName;
        private string[] _iterationPath;
        private string[] _fieldName;
        private LanlavikRD.FieldType[] _fieldType;


        internal ReportElement Parent { get; set; }
        internal TypeGraphSerie SerieType
        {
            get
            {
                return (_serieType);
            }
        }
        /// <summary>
        /// Returns the array itself, so callers can fill single slots in place.
        /// </summary>
        internal string[] IterationName
        {
            get
            {
                return (_iterationName);
            }
            set
            {
                _iterationName = value;
            }
        }

        internal String[] IterationPath
        {
            get
            {
                return _iterationPath;
            }
            set
            {
                _iterationPath = value;
            }

        }
        internal string[] FieldName
        {
            get
            {
                return (_fieldName);
            }
            set
            {
                _fieldName = value;
            }
        }
        internal LanlavikRD.FieldType[] FieldType
        {
            get
            {
                return (_fieldType);
            }
            set
            {
                _fieldType = value;
            }
        }
        internal string SubIteration { get; set; }
        internal string IterationBaseName { get; set; }
        internal string TitleIterationName { get; set; }
        internal string TitleFieldName { get; set; }
        internal string ChartName
        {
            get
            {
                return (_chartName);
            }
        }
        /// <summary>
        /// Valid indexes are 0, 1 and 2; any other throws ArgumentOutOfRangeException before the
        /// array is read.
        /// </summary>
        internal ContentTypeGraphSerie ContentType(int index)
        {
            if (index < 0 || index > 2)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            return (_contentType[index]);
        }

        /// <summary>
        /// contentType must have exactly three entries, or ArgumentOutOfRangeException is thrown.
        /// The entries are copied into a private array, so later changes to the caller's array do
        /// not reach this series.
        /// </summary>
        internal ChartSerie(string serieName, string chartName, ContentTypeGraphSerie[] contentType, TypeGraphSerie serieType)
            : base(serieName)
        {
            if (contentType.Length != 3)
            {
                throw new ArgumentOutOfRangeException("contentType");
            }
            _contentType = new ContentTypeGraphSerie[3];
            _contentType[0] = contentType[0];
            _contentType[1] = contentType[1];
            _contentType[2] = contentType[2];

            _serieType = serieType;

            this._chartName = chartName;

            // Slots start as null strings and the default FieldType value; the setters above
            // replace a whole array with the one given.
            _iterationName = new String[3];
            _fieldName = new String[3];
            _fieldType = new LanlavikRD.FieldType[3];
            _iterationPath = new String[3];


        }
    }

}
