/*
 * Defines a tree of filters that decide whether a path on disk or a zip entry matches a rule. Leaf
 * criteria compare a length in bytes with a number, or test whether something is a directory or a
 * file; CompoundCriterion joins two criteria with AND, OR or XOR and evaluates its left side
 * first. Each criterion has two Evaluate overloads, one for a path and one for a ZipEntry, and
 * ToString renders the tree as text.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ionic.Zip;
using System.Diagnostics;

namespace Lanlavik.IO.Ionic
{
    internal abstract class SelectionCriterion
    {
        internal virtual Boolean Verbose { get; set; }
        internal abstract Boolean Evaluate(String filename);
        internal abstract Boolean Evaluate(ZipEntry entry);

        /// <summary>
        /// Calls compile only when the SelectorTrace symbol is defined, otherwise they and their
        /// argument evaluation are removed; the body is empty either way.
        /// </summary>
        [Conditional("SelectorTrace")]
        protected static void CriterionTrace(String format, params object[] args) { }
    }

    /// <summary>
    /// Compares a length with Size using Operator; e.g. Size 100 with GreaterThan matches a
    /// 150-byte file but not a 100-byte one.
    /// </summary>
    internal class SizeCriterion : SelectionCriterion
    {
        internal ComparisonOperator Operator;
        internal Int64 Size;

        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.Int64.ToString")]
        public override String ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("size ")
                .Append(EnumUtil.GetDescription(Operator))
                .Append(" ")
                .Append(Size.ToString());
            return sb.ToString();
        }

        internal override Boolean Evaluate(String filename)
        {
            // Takes the length of the file at that path on disk.
            var fi = new System.IO.FileInfo(filename);
            return _Evaluate(fi.Length);
        }

        private Boolean _Evaluate(Int64 Length)
        {
            Boolean result = false;

            switch (Operator)
            {
                case ComparisonOperator.GreaterThanOrEqualTo :
                    result = (Length >= Size);
                    break;
                case ComparisonOperator.GreaterThan :
                    result = (Length > Size);
                    break;
                case ComparisonOperator.LesserThanOrEqualTo:
                    result = Length <= Size;
                    break;
                case ComparisonOperator.LesserThan :
                    result = (Length < Size);
                    break;
                case ComparisonOperator.EqualTo :
                    result = (Length == Size);
                    break;
                case ComparisonOperator.NotEqualTo :
                    result = (Length != Size);
                    break;
                // An operator outside the six comparisons is rejected with ArgumentException.
                default :
                    throw new ArgumentException("Operator");
                }

                return result;
            }

        internal override Boolean Evaluate(ZipEntry entry)
        {
            // Uses the uncompressed size, so how well the entry compressed does not change the
            // result.
            return _Evaluate(entry.UncompressedSize);
        }
    }

    /// <summary>
    /// Matches directories (D) or files (F); Operator EqualTo keeps the test as is and any other
    /// operator inverts it.
    /// </summary>
    internal class TypeCriterion : SelectionCriterion
    {
        /// <summary>
        /// Holds 'D' or 'F' once set through AttributeString; until then it is '\0', which every
        /// check treats as a file.
        /// </summary>
        private char ObjectType;
        internal ComparisonOperator Operator;

        internal String AttributeString
        {
            get
            {
                return this.ObjectType.ToString();
            }

            set
            {
                
                    // Accepts exactly one uppercase D or F, so a lowercase d or a longer string
                    // throws.
                    if (value.Length != 1 || (value[0] != 'D' && value[0] != 'F'))
                        throw new ArgumentException("Specify a single character: either D or F");
                    this.ObjectType = value[0];
                
            }
        }

        public override String ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("type ")
                .Append(EnumUtil.GetDescription(Operator))
                .Append(" ")
                .Append(AttributeString);
            return sb.ToString();
        }

        internal override Boolean Evaluate(String filename)
        {
            // With F, a missing path and a directory both give false, because File.Exists is false
            // for both.
            Boolean result = (this.ObjectType == 'D')
                ? System.IO.Directory.Exists(filename)
                : System.IO.File.Exists(filename);

            // E.g. type != D on an existing file: Directory.Exists gives false, which is inverted
            // to true.
            if (this.Operator != ComparisonOperator.EqualTo)
                result = !result;

            return result;
        }
        
        internal override Boolean Evaluate(ZipEntry entry)
        {
            // Every entry either is a directory or is not, so each entry matches exactly one of D
            // and F, unlike paths that may not exist.
            Boolean result = (this.ObjectType == 'D')
                ? entry.IsDirectory : !entry.IsDirectory;

            if (this.Operator != ComparisonOperator.EqualTo)
                result = !result;

            return result;
        }
    }

    internal class CompoundCriterion : SelectionCriterion
    {
        /// <summary>
        /// Its setter on Right keeps it in step: NONE when Right is null, AND by default once a
        /// Right is set.
        /// </summary>
        internal LogicalConjunction Conjunction;
        internal SelectionCriterion Left;
        private SelectionCriterion _Right;
        internal SelectionCriterion Right
        {
            get
            {
                return _Right;
            }
            set
            {
                // An existing OR or XOR is kept when Right is replaced by another non-null
                // criterion.
                _Right = value;
                if (value == null)
                    Conjunction = LogicalConjunction.NONE;
                else if (Conjunction == LogicalConjunction.NONE)
                    Conjunction = LogicalConjunction.AND;
            }
        }

        internal override Boolean Evaluate(String filename)
        {
            // Left is always evaluated first and has to be set.
            Boolean result = this.Left.Evaluate(filename);

            switch (this.Conjunction)
            {
                // AND and OR skip Right when Left already decides the result, while XOR always
                // evaluates both sides.
                case LogicalConjunction.AND :
                    if (result)
                        result = this.Right.Evaluate(filename);
                    break;
                case LogicalConjunction.OR :
                    if (!result)
                        result = this.Right.Evaluate(filename);
                    break;
                case LogicalConjunction.XOR :
                     result ^= this.Right.Evaluate(filename);
                    break;
                // NONE, which a null Right produces, throws here, so a lone Left cannot be
                // evaluated against a path.
                default :
                    throw new ArgumentException("Conjunction");
            }

            return result;
        }

        public override String ToString()
        {
            var sb = new System.Text.StringBuilder();
            // Null children print as null so a partly built tree can still be shown; the
            // conjunction prints as its enum name, such as AND.
            sb.Append("(")
                .Append((Left != null) ? Left.ToString() : "null")
                .Append(" ")
                .Append(Conjunction.ToString())
                .Append(" ")
                .Append((Right != null) ? Right.ToString() : "null")
                .Append(")");
            return sb.ToString();
        }

        internal override Boolean Evaluate(ZipEntry entry)
        {
            Boolean result = this.Left.Evaluate(entry);

            // Unlike the path overload, NONE falls through and Left's result is returned alone.
            switch (this.Conjunction)
            {
                case LogicalConjunction.AND :
                    if (result)
                        result = this.Right.Evaluate(entry);
                    break;
                case LogicalConjunction.OR :
                    if (!result)
                        result = this.Right.Evaluate(entry);
                    break;
                case LogicalConjunction.XOR :
                    result ^= this.Right.Evaluate(entry);
                    break;
            }

            return result;
        }
    }

}
