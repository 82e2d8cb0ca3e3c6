/*
 * Runs a calculator that keeps an editable formula, a history of validated entries and a running
 * result in text form. Each Manage method tidies the formula right after the user types a bracket,
 * operator or decimal separator. EvaluateFormula computes a live preview, and ValidateFormula
 * commits the formula to the history and stores its result as the prefix for the next formula.
 * Reset empties all of this. Calculate drives a GOLD parser whose tables are loaded once from an
 * embedded resource, and it works out each reduction in decimal. A division by zero is reported
 * through HasDividedByZero, and a formula that fails to parse or overflows leaves Result null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Module de la calculatrice
    /// </summary>
    internal class CalculatorModule : UIListModule<HistoryEntry>, INotifyPropertyChanged
    {
        /// <summary>Texte initial de la calculatrice.</summary>
        private string _initialText;
        
        /// <summary>
        /// Permet de récupérer ou de définir le type du texte saisi par l'utilisateur dans le champ de saisie.
        /// </summary>
        /// <value>
        /// Le type du texte de la boîte de saisie de la calculatrice.
        /// </value>
        public static readonly ViewValueProperty<CalculatorModule, TextType?> TextBoxTextTypeProperty = new ViewValueProperty<CalculatorModule, TextType?>("TextBoxTextType", (TextType?)null);

        /// <summary>Indique si l'utilisateur a cliqué sur Cancel.</summary>
        private bool isCanceled;

        /// <summary>
        /// Valeur du résultat de la Formule mathémétique
        /// </summary>
        public static readonly ViewValueProperty<CalculatorModule, double?> ResultProperty = new ViewValueProperty<CalculatorModule, double?>("Result");

        /// <summary>
        /// Indique si le calcul a divisé ou non par zéro.
        /// </summary>
        public static readonly ViewValueProperty<CalculatorModule, bool> HasDividedByZeroProperty = new ViewValueProperty<CalculatorModule, bool>("HasDividedByZero");

        /// <summary>
        /// Propriété Formula : Formule mathématique
        /// </summary>
        public static readonly ViewValueProperty<CalculatorModule, string> FormulaProperty = new ViewValueProperty<CalculatorModule, string>("Formula");

        /// <summary>Texte de mise en forme.</summary>
        private string _formatText;

        /// <summary>Réinitialise la boîte de la mémoire.</summary>
        public static readonly ViewCommandProperty<CalculatorModule> InitializeMemoryBoxCommandProperty = new ViewCommandProperty<CalculatorModule>("InitializeMemoryBoxCommand", InitializeMemoryBoxCommandProperty_Execute);

        /// <summary>
        /// Parser.
        /// </summary>
        private GOLD.Parser _parser;
        /// <summary>
        /// Text of the last validated result, written with the current culture. It is put in front
        /// of Formula whenever an expression is evaluated. Null and empty both mean there is no
        /// running result, because every check uses IsNullOrEmpty.
        /// </summary>
        private string intermediateResult = string.Empty;

        /// <summary>
        /// Initializes a new instance of the CalculatorModule class.
        /// </summary>
        public CalculatorModule()
        {
            // The module starts in edit mode. EvaluateFormula reopens edit mode if a later EndEdit
            // closed it.
            BeginEdit();
        }

        /// <summary>
        /// Gets the equation formed by expression + result.
        /// </summary>
        /// <value>
        /// The final equation.
        /// </value>
        public string FinalEquation
        {
            get
            {
                // Joins the history expressions into one equation. The first expression and every
                // expression that does not start with '*' or '/' are wrapped in brackets, and each
                // one after the first is joined with '+'. For example, the entries "5-1", "*2" and
                // "+3" give "(5-1)*2+(+3)". If the result is 8, the text ends with " = 8".
                var equationStringBuilder = new StringBuilder();
                bool needPlus;
                bool needBracket;

                foreach (var historyEntry in this.CurrentEntities)
                {
                    needPlus = false;
                    // Only the first expression is bracketed by default. Later ones are bracketed
                    // only when one of the tests below asks for it.
                    needBracket = equationStringBuilder.Length == 0;

                    if (!string.IsNullOrEmpty(historyEntry.Expression))
                    {
                        char firstChar = historyEntry.Expression[0];
                        if (equationStringBuilder.Length > 0)
                        {
                            char lastChar = equationStringBuilder[equationStringBuilder.Length - 1];

                            if (lastChar == ')' && firstChar == '(')
                            {
                                needBracket = true;
                            }

                            // Permet de gérer les cas 5 - 1 * 2 
                            // et ainsi, d'ajouter un + lorsque c'est nécessaire.
                            if (((firstChar != '*') && (firstChar != '/')) || ((firstChar >= '0') && (firstChar <= '9')))
                            {
                                needPlus = true;
                                needBracket = true;
                            }
                        }

                        if (needPlus)
                        {
                            equationStringBuilder.Append("+");
                        }

                        if (needBracket)
                        {
                            equationStringBuilder.Append("(");
                        }

                        equationStringBuilder.Append(historyEntry.Expression);

                        if (needBracket)
                        {
                            equationStringBuilder.Append(")");
                        }
                    }
                }

                // Ajout du résultat sous la forme "... = résultat"
                if (this.Result != null)
                {
                    // AppendFormat without a provider formats the result with the current culture.
                    equationStringBuilder.AppendFormat(" = {0}", this.Result.Value);
                }

                return equationStringBuilder.ToString();
            }
        }

        /// <summary>
        /// Récpérer le texte intial de la calculatrice.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public string InitialText
        {
            get
            {
                // Reset copies this text back into Formula.
                return this._initialText;
            }

            set
            {
                this._initialText = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le type du texte saisi par l'utilisateur dans le champ de saisie.
        /// </summary>
        /// <value>
        /// Le type du texte de la boîte de saisie de la calculatrice.
        /// </value>
        public TextType? TextBoxTextType
        {
            get { return GetValue(TextBoxTextTypeProperty); }
            set { SetValue(TextBoxTextTypeProperty, value); }
        }

        /// <summary>
        /// Récupérer si l'utilisateur a cliqué sur Cancel.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public bool IsCanceled
        {
            get
            {
                return this.isCanceled;
            }

            set
            {
                this.isCanceled = value;
            }
        }

        /// <summary>
        /// Récupérer ou définir la valeur du résultat du calcul de la Formule mathématique.
        /// </summary>
        public double? Result
        {
            get { return GetValue(ResultProperty); }
            // Null whenever the formula is empty, fails to parse, overflows or divides by zero.
            set { SetValue(ResultProperty, value); }
        }

        /// <summary>
        /// Permet de savoir si le calcul a divisé ou non par zéro.
        /// </summary>
        public bool HasDividedByZero
        {
            get { return GetValue(HasDividedByZeroProperty); }
            // EvaluateFormula clears this flag at the start of each call. ValidateFormula only
            // ever sets it.
            set { SetValue(HasDividedByZeroProperty, value); }
        }

        /// <summary>
        /// Permet de gérer la formule de la calculatrice.
        /// </summary>
        public string Formula
        {
            get { return GetValue(FormulaProperty); }
            set { SetValue(FormulaProperty, value); }
        }

        /// <summary>
        /// Récupérer ou définir le texte de mise en page.
        /// </summary>
        public string FormatText
        {
            // Passed to the result converter, both as a value and as its parameter, when
            // EvaluateFormula checks the result against the owner text box.
            get { return _formatText; }
            set { _formatText = value; }
        }

        /// <summary>
        /// Gets the ViewCommand InitializeMemoryBoxCommand.
        /// </summary>
        public ViewCommand InitializeMemoryBoxCommand
        {
            get { return GetValue(InitializeMemoryBoxCommandProperty); }
        }

        private static void InitializeMemoryBoxCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CalculatorModule> e)
        {
            // Hands the work to Reset on the module that owns the command, then marks the command
            // as handled.
            e.EntityView.Reset();
            e.Handled = true;
        }

        /// <summary>
        /// Méthode permettant de remettre à zéro la mémoire de la calculatrice
        /// </summary>
        public void Reset()
        {
            // Empties the history and refreshes its view so the list shows no entries.
            if (CurrentEntities != null)
            {
                CurrentEntities.Clear();
                CurrentItems.Refresh();
            }

            // Clearing this means the next formula is computed on its own instead of continuing
            // the previous result.
            intermediateResult = null;
            Formula = InitialText;
            Result = null;
            // Ends edit mode. The constructor and EvaluateFormula are where it begins again.
            base.EndEdit();
            Refresh();
        }

        /// <summary>
        /// Evaluates the formula.
        /// </summary>
        public void EvaluateFormula()
        {
            if (!IsEditing)
            {
                // Reopens edit mode if a previous EndEdit closed it, so the preview can be shown
                // again.
                BeginEdit();
            }

            HasDividedByZero = false;
            // Formula must not be null here because its Length is read. When a running result
            // exists and the formula starts with a digit or bracket, a '+' is put in front so the
            // two join as a sum. For example, "12" and "3" become "12+3", which gives 15.
            if (Formula.Length >= 1 && !string.IsNullOrEmpty(intermediateResult))
            {
                if (char.IsDigit(Formula[0]) || CalculatorManager.IsBracket(Formula[0]))
                {
                    Formula = "+" + Formula;
                }
            }

            try
            {
                string calculation = intermediateResult + Formula;

                // Calculate returns null for a formula that fails to parse or overflows. A decimal
                // division by zero is not caught inside it and reaches the catch block below.
                double? calculate = Calculate(calculation);
                if (calculate != null)
                {
                    if (OwnerTextBox != null)
                    {
                        var calculatorResultConverter = new CalculatorResultConverter();
                        var calculatorHasDividedByZero = HasDividedByZero;
                        var textBoxTextType = TextBoxTextType;
                        var calculateValue = calculate.Value;
                        var calcularorFormatText = FormatText;
                        var stringToConvert = calculatorResultConverter.Convert(
                            new object[] { calculateValue, calculatorHasDividedByZero, calcularorFormatText, textBoxTextType },
                            typeof(string), calcularorFormatText, CultureInfo.CurrentCulture) as string;
                        // For an Integer text box, only the text before the first ',' or '.' is
                        // checked, so "12,5" is tested as "12".
                        var testOnTextBoxTextType = OwnerTextBox.TextType != TextType.Integer ? stringToConvert : stringToConvert.Split(',', '.').FirstOrDefault();

                        // Edit mode ends when the owner text box would reject the converted
                        // result.
                        if (!OwnerTextBox.IsTextComplyingWithFormat(testOnTextBoxTextType))
                        {
                            base.EndEdit();
                        }
                    }
                }
                else
                {
                    if (calculate == null)
                    {
                        // A formula that cannot be computed also ends edit mode.
                        base.EndEdit();
                    }
                }

                // Set even when null, so an invalid formula clears the preview.
                Result = calculate;
            }
            catch (DivideByZeroException)
            {
                Result = null;
                // Decimal division by zero throws DivideByZeroException. The preview is then
                // replaced by the flag.
                HasDividedByZero = true;
                base.EndEdit();
            }
        }

        /// <summary>
        /// Manages the closing bracket.
        /// </summary>
        public void ManageClosingBracket()
        {
            char valueCurrentChar;
            int nberBracketOpening = 0;
            int nberBracketClosure = 0;

            // The bracket just typed is already the last character of Formula, so it is included
            // in this count.
            foreach (var currentChar in this.Formula)
            {
                valueCurrentChar = currentChar;

                if (valueCurrentChar.Equals('('))
                {
                    nberBracketOpening++;
                }

                if (valueCurrentChar.Equals(')'))
                {
                    nberBracketClosure++;
                }
            }

            // A closing bracket with no matching opening bracket is removed again.
            // DeleteCharacter(1, 1) removes the last character.
            if (nberBracketClosure > nberBracketOpening)
            {
                Formula = DeleteCharacter(1, 1);
            }

            if (!string.IsNullOrEmpty(Formula) && Formula.Length > 1)
            {
                char penultimateChar = Formula[Formula.Length - 2];

                // A separator or operator directly before the closing bracket is removed. For
                // example, "(3+)" becomes "(3)" and "(3,)" becomes "(3)".
                if (CalculatorManager.IsComma(penultimateChar) || CalculatorManager.IsOperator(penultimateChar))
                {
                    Formula = DeleteCharacter(2, 1);
                }
            }
        }

        /// <summary>
        /// Manages the opening bracket.
        /// </summary>
        /// <param name="character">
        /// Le caractère de l'opérateur.
        /// </param>
        public void ManageOpeningBracket(char character)
        {
            if (!string.IsNullOrEmpty(Formula))
            {
                if (Formula.Length > 1)
                {
                    char lastChar = Formula[Formula.Length - 1];
                    // Runs only when the last character is the bracket just typed.
                    // Formula[Formula.Length - 2] is the character typed before it.
                    if (lastChar.Equals(character))
                    {
                        if (char.IsDigit(Formula[Formula.Length - 2]))
                        {
                            // Adds an implicit multiplication before the bracket, so "2(" becomes
                            // "2*(". Once the '*' is inserted it sits before the bracket, so the
                            // two tests below no longer match.
                            Formula = InsertCharacter(1, "*");
                        }

                        if (CalculatorManager.IsComma(Formula[Formula.Length - 2]))
                        {
                            // A trailing separator is dropped before the '*' is added, so "2,("
                            // becomes "2(" and then "2*(".
                            Formula = DeleteCharacter(2, 1);
                            Formula = InsertCharacter(1, "*");
                        }

                        if (Formula[Formula.Length - 2].Equals(')'))
                        {
                            // Puts a multiplication between two bracket groups, so ")(" becomes
                            // ")*(".
                            Formula = InsertCharacter(1, "*");
                        }
                    }
                }
            }
            else if (!string.IsNullOrEmpty(intermediateResult))
            {
                // With an empty formula and a running result, the new bracket starts a term that
                // is added to that result.
                Formula = "+(";
            }
        }

        /// <summary>
        /// Manages the substraction.
        /// </summary>
        public void ManageSubstraction()
        {
            if (!string.IsNullOrEmpty(Formula) && Formula.Length > 1)
            {
                // A separator just before the minus is dropped, so "3,-" becomes "3-".
                if (CalculatorManager.IsComma(Formula[Formula.Length - 2]))
                {
                    Formula = DeleteCharacter(2, 1);
                }

                // Keeps at most one minus after another operator. With "3*--", the last '-' is
                // removed to give "3*-".
                if (Formula[Formula.Length - 2].Equals('-') && Formula.Length > 2 && CalculatorManager.IsOperator(Formula[Formula.Length - 3]))
                {
                    Formula = DeleteCharacter(1, 1);
                }
            }
        }

        /// <summary>
        /// Manages the operator except substraction.
        /// </summary>
        public void ManageOperatorExceptSubstraction()
        {
            if (!string.IsNullOrEmpty(Formula))
            {
                // Nothing changes when the character before the new operator is a digit.
                if (Formula.Length > 1 && !char.IsDigit(Formula[Formula.Length - 2]))
                {
                    if (CalculatorManager.IsOperator(Formula[Formula.Length - 2]) || Formula[Formula.Length - 2].Equals('('))
                    {
                        Formula = DeleteCharacter(1, 1);
                    }
                    else if (!CalculatorManager.IsBracket(Formula[Formula.Length - 2]))
                    {
                        // Any other character that is not a bracket, such as a separator, is
                        // removed from in front of the operator, so "3,*" becomes "3*". After ')'
                        // the operator is kept.
                        Formula = DeleteCharacter(2, 1);
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(intermediateResult))
                {
                    // With no running result, an operator cannot start a formula, and a null
                    // Formula becomes empty here.
                    Formula = string.Empty;
                }
            }
        }

        /// <summary>
        /// Manages the comma.
        /// </summary>
        public void ManageComma()
        {
            // A separator typed first becomes "0" followed by the current culture's decimal
            // separator. With a running result it becomes "+0" followed by the separator, so the
            // new number is added to that result.
            if (string.IsNullOrEmpty(Formula) || (Formula.Length == 1 && CalculatorManager.IsComma(Formula[0])))
            {
                if (string.IsNullOrEmpty(intermediateResult))
                {
                    Formula = "0" + NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
                }
                else
                {
                    Formula = "+0" + NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
                }
            }
            else if (Formula.Length > 1)
            {
                char charToTest = Formula[Formula.Length - 2];
                if (!char.IsDigit(charToTest))
                {
                    // A separator right after a bracket or another separator is removed, so "(,"
                    // becomes "(" and ",," becomes ",".
                    if (CalculatorManager.IsBracket(charToTest) || CalculatorManager.IsComma(charToTest))
                    {
                        Formula = DeleteCharacter(1, 1);
                    }
                    else
                    {
                        // After an operator, the bare separator is replaced by a leading zero, so
                        // "3+," becomes "3+0,".
                        Formula = DeleteCharacter(1, 1);
                        Formula += "0" + NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
                    }
                }
            }
        }

        /// <summary>
        /// Validate the formula.
        /// </summary>
        public void ValidateFormula()
        {
            int entitiesCount = CurrentEntities.Count;

            if (!string.IsNullOrEmpty(Formula))
            {
                if (entitiesCount == 0)
                {
                    // Only the first formula of a session goes through CalculatorManager.Trim.
                    Formula = CalculatorManager.Trim(Formula);
                }

                try
                {
                    double? calculation = null;
                    if (string.IsNullOrEmpty(intermediateResult))
                    {
                        if (Formula.StartsWith("+", StringComparison.Ordinal))
                        {
                            // Without a running result, a leading '+' gets "0" in front of it so
                            // it parses as a sum. For example, "+5" becomes "0+5".
                            calculation = Calculate("0" + Formula);
                        }
                        else
                        {
                            calculation = Calculate(Formula);
                        }
                    }
                    else
                    {
                        calculation = Calculate(intermediateResult + Formula);
                    }

                    if (!calculation.HasValue && entitiesCount > 0)
                    {
                        // If that attempt fails and there is a history, the formula is tried again
                        // after the last history result, written with the current culture.
                        calculation = Calculate(string.Format(CultureInfo.CurrentCulture, "{0}{1}", CurrentEntities[entitiesCount - 1].Result, Formula));
                    }

                    if (calculation.HasValue)
                    {
                        // Only a successful result is added to the history and selected as its
                        // last item.
                        CurrentEntities.Add(new HistoryEntry { Expression = Formula, Result = calculation });
                        CurrentItems.MoveCurrentToLast();
                        CurrentItems.Refresh();
                        // Stored as current-culture text, so in a culture that uses ',' the value
                        // 2.5 becomes "2,5". ParsingDecimal reads either ',' or '.' when the text
                        // is parsed again.
                        intermediateResult = calculation.Value.ToString(CultureInfo.CurrentCulture);

                        // Clearing the formula makes the next input continue from
                        // intermediateResult.
                        Formula = string.Empty;
                    }

                    Result = calculation;
                }
                catch (DivideByZeroException)
                {
                    Result = null;
                    HasDividedByZero = true;
                    base.EndEdit();
                }
            }
        }

        /// <summary>
        /// Insert a character in front of the expression
        /// </summary>
        /// <param name="characterPosition">The position of the character</param>
        /// <param name="character">The character to insert</param>
        /// <returns>The expression string with the inserted character</returns>
        public string InsertCharacter(int characterPosition, string character)
        {
            // The position is counted from the end of the text. With position 1 the text goes in
            // front of the last character, so "2(" becomes "2*(". Formula is updated and then
            // returned, so a caller that assigns the return value to Formula stores the same text
            // again.
            Formula = Formula.Insert(Formula.Length - characterPosition, character);

            return Formula;
        }

        /// <summary>
        /// Delete a character from the expression
        /// </summary>
        /// <param name="characterPosition">The position of the character</param>
        /// <param name="characterCount">The number of character deleted</param>
        /// <returns>The expression string without the deleted character</returns>
        public string DeleteCharacter(int characterPosition, int characterCount)
        {
            // The position is also counted from the end. (1, 1) removes the last character, and
            // (2, 1) removes the one before it, so "3,-" becomes "3-". String.Remove throws
            // ArgumentOutOfRangeException if the position is larger than the length, which is why
            // callers check the length first.
            Formula = Formula.Remove(Formula.Length - characterPosition, characterCount);

            return Formula;
        }

        /// <summary>
        /// Gets Parser
        /// </summary>
        private GOLD.Parser Parser
        {
            get
            {
                // The parser is created once and shared by every Calculate call on this module.
                // This is why Calculate restarts it each time.
                if (_parser == null)
                {
                    _parser = new GOLD.Parser();
                    // With TrimReductions, GOLD does not report reductions that hold only a single
                    // nonterminal.
                    _parser.TrimReductions = true;

                    var fileName = "Lanlavik.Windows.Controls.Calculator.Calculator.egt";

                    // GetManifestResourceStream returns null when the resource is missing, and the
                    // BinaryReader constructor then throws ArgumentNullException.
                    using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fileName))
                    {
                        using (var reader = new BinaryReader(stream))
                        {
                            _parser.LoadTables(reader);
                        }
                    }
                }

                return _parser;
            }
        }

        /// <summary>
        /// Gets the calculator owner TextBox.
        /// </summary>
        /// <value>
        /// The calculator owner TextBox.
        /// </value>
        public ExtendedTextBox OwnerTextBox { get; internal set; }

        /// <summary>
        /// EvaluateReduction casts the rule table index of each reduction to this enum, so these
        /// values must follow the rule order of the loaded tables.
        /// </summary>
        private enum RulesConstants
        {
            RULE_PROGRAM = 0,
            RULE_EXPRESSION_PLUS = 1,
            RULE_EXPRESSION_MINUS = 2,
            RULE_EXPRESSION = 3,
            RULE_MULTEXP_TIMES = 4,
            RULE_MULTEXP_DIV = 5,
            RULE_MULTEXP = 6,
            RULE_NEGATEEXP_MINUS = 7,
            RULE_NEGATEEXP = 8,
            RULE_VALUE_NOMBRE = 9,
            RULE_VALUE_LPAREN_RPAREN = 10
        }

        /// <summary>
        /// Follows the symbol indices of the same tables.
        /// </summary>
        private enum SymbolsConstants
        {
            SYMBOL_EOF = 0,
            SYMBOL_ERROR = 1,
            SYMBOL_WHITESPACE = 2,
            SYMBOL_MINUS = 3,
            SYMBOL_LPAREN = 4,
            SYMBOL_RPAREN = 5,
            SYMBOL_TIMES = 6,
            SYMBOL_DIV = 7,
            SYMBOL_PLUS = 8,
            SYMBOL_NOMBRE = 9,
            SYMBOL_EXPRESSION = 10,
            SYMBOL_MULTEXP = 11,
            SYMBOL_NEGATEEXP = 12,
            SYMBOL_PROGRAM = 13,
            SYMBOL_VALUE = 14
        }

        /// <summary>
        /// Calculates the value of a formula.
        /// </summary>
        /// <param name="formula">Formula.</param>
        /// <returns>If formula is null or empty; null. Otherwise, the value of the formula.</returns>
        public double? Calculate(string formula)
        {
            if (string.IsNullOrEmpty(formula))
            {
                return null;
            }

            // Clears any state left in the shared parser by the previous formula before the new
            // text is opened.
            this.Parser.Restart();

            using (var formulaReader = new StringReader(formula))
            {
                var goNext = true;
                this.Parser.Open(formulaReader);

                do
                {
                    switch (this.Parser.Parse())
                    {
                        case GOLD.ParseMessage.Accept:
                            goNext = false;

                            break;
                        case GOLD.ParseMessage.NotLoadedError:
                        case GOLD.ParseMessage.LexicalError:
                        case GOLD.ParseMessage.SyntaxError:
                        case GOLD.ParseMessage.GroupError:
                        case GOLD.ParseMessage.InternalError:
                            return null;
                        // Each reduction's decimal value is stored in its Tag. Parent reductions
                        // then read it through GetChildValue, so values build up from the bottom.
                        // For example, in "2+3*4" the reduction 3*4 stores 12, then 2+12 stores
                        // 14.
                        case GOLD.ParseMessage.Reduction:
                            GOLD.Reduction currentReduction = (GOLD.Reduction)this.Parser.CurrentReduction;
                            try
                            {
                                currentReduction.Tag = EvaluateReduction(currentReduction);
                            }
                            catch (OverflowException)
                            {
                                // Decimal overflow during evaluation makes the whole formula
                                // invalid instead of throwing. DivideByZeroException is not caught
                                // here and reaches the caller.
                                return null;
                            }

                            goNext = true;

                            break;
                        case GOLD.ParseMessage.TokenRead:
                            goNext = true;

                            break;
                    }
                }
                while (goNext);
            }

            // After Accept, CurrentReduction is the root reduction. Its Tag holds the decimal
            // total, which is returned as a double.
            return Convert.ToDouble(((GOLD.Reduction)this.Parser.CurrentReduction).Tag, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Evaluates a specified reduction.
        /// </summary>
        /// <param name="reduction">Reduction to evaluate.</param>
        /// <returns>The reduction's value.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        private decimal EvaluateReduction(GOLD.Reduction reduction)
        {
            decimal value = 0;

            // Children are read by position. Binary rules hold their operands at 0 and 2 with the
            // operator token at 1, and negation and brackets hold their operand at 1.
            RulesConstants tableIndex = (RulesConstants)reduction.Parent.TableIndex();

            switch (tableIndex)
            {
                case RulesConstants.RULE_PROGRAM:
                    value = GetChildValue(reduction, 0);
                    break;

                case RulesConstants.RULE_EXPRESSION_PLUS:
                    value = GetChildValue(reduction, 0) + GetChildValue(reduction, 2);
                    break;

                case RulesConstants.RULE_EXPRESSION_MINUS:
                    value = GetChildValue(reduction, 0) - GetChildValue(reduction, 2);
                    break;

                case RulesConstants.RULE_MULTEXP_TIMES:
                    value = GetChildValue(reduction, 0) * GetChildValue(reduction, 2);
                    break;

                case RulesConstants.RULE_MULTEXP_DIV:
                    // Decimal division by zero throws DivideByZeroException, which EvaluateFormula
                    // and ValidateFormula catch.
                    value = GetChildValue(reduction, 0) / GetChildValue(reduction, 2);
                    break;

                case RulesConstants.RULE_MULTEXP:
                    value = GetChildValue(reduction, 0);
                    break;

                case RulesConstants.RULE_NEGATEEXP_MINUS:
                    value = -GetChildValue(reduction, 1);
                    break;

                case RulesConstants.RULE_VALUE_NOMBRE:
                    var datas = ((GOLD.TokenList)reduction)[0].Data.ToString();
                    value = ParsingDecimal(datas);
                    break;

                case RulesConstants.RULE_VALUE_LPAREN_RPAREN:
                    value = GetChildValue(reduction, 1);
                    break;

                default:
                    // A rule number without a case throws an exception that Calculate does not
                    // catch.
                    throw new ArgumentException("reduction");
            }

            return value;
        }

        /// <summary>
        /// Gets the value of a (sub)reduction.
        /// </summary>
        /// <param name="reduction">Reduction the (sub)reduction is attached to.</param>
        /// <param name="index">Index of the token which contains the (sub)reduction.</param>
        /// <returns>(Sub)reduction's value.</returns>
        private static decimal GetChildValue(GOLD.Reduction reduction, int index)
        {
            // The index must point at a nonterminal that has already been reduced. Its Data is
            // then a Reduction whose Tag holds a boxed decimal. For a terminal token, the cast
            // yields null and reading Tag throws.
            return (decimal)(((GOLD.TokenList)reduction)[index].Data as GOLD.Reduction).Tag;
        }

        /// <summary>
        /// Parse a string en decimal.
        /// </summary>
        /// <param name="chain">The chain.</param>
        /// <returns>The decimal value.</returns>
        private static decimal ParsingDecimal(string chain)
        {
            // "." est le séparateur accepté des nobmres
            var numberFormatInfo = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();

            // The separator is chosen from the text itself, so both "3.5" and "3,5" give 3.5. The
            // clone is needed because NumberFormatInfo.CurrentInfo can be read-only, and Clone
            // returns a writable copy.
            if (chain.Contains("."))
            {
                numberFormatInfo.NumberDecimalSeparator = ".";
            }
            else
            {
                numberFormatInfo.NumberDecimalSeparator = ",";
            }

            decimal result = decimal.Parse(chain, NumberStyles.Any, numberFormatInfo);

            return result;
        }
    }
}
