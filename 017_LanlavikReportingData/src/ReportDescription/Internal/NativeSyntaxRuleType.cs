/*
 * Numbers the syntax rules with one code per rule, running without gaps from None at 0 to
 * RGYaccStartError at 31.
 */
namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
    internal enum NativeSyntaxRuleType : int
    {
        //The order is important because it must correspond to
        //ERBSyntaxRule::RGrSyntaxRuleIdentifier (Includes/RElements.h)
        //Do not change it
        None				        = 0,

        // Regles Yacc de syntaxe
        RGYaccArgumentNone			= 1,
        RGYaccArgumentOne			= 2,
        RGYaccArgumentList			= 3,
        RGYaccFunction				= 4,
        RGYaccPrimaryExpr			= 5,
        RGYaccNumberConstant		= 6,
        RGYaccEmptyStringCst		= 7,
        RGYaccStringConstant		= 8,
        RGYaccDateTimeConstant		= 9,
        RGYaccIdentifier			= 10,
        RGYaccExpression			= 11,
        /// <summary>
        /// UnaryExpr at 12 comes just before its two forms, Minus at 13 and Not at 14.
        /// </summary>
        RGYaccUnaryExpr				= 12,
        RGYaccUnaryMinus			= 13,
        RGYaccUnaryNot				= 14,
        /// <summary>
        /// BinaryExpr at 15 is followed by one code per binary operator, from Pow at 16 to Or at
        /// 29.
        /// </summary>
        RGYaccBinaryExpr			= 15,
        RGYaccBinaryPow				= 16,
        RGYaccBinaryMult			= 17,
        RGYaccBinaryDiv				= 18,
        RGYaccBinaryMod				= 19,
        RGYaccBinaryPlus			= 20,
        RGYaccBinaryMinus			= 21,
        RGYaccBinaryLT				= 22,
        RGYaccBinaryLE				= 23,
        RGYaccBinaryGT				= 24,
        RGYaccBinaryGE				= 25,
        RGYaccBinaryE				= 26,
        RGYaccBinaryNE				= 27,
        RGYaccBinaryAnd				= 28,
        RGYaccBinaryOr				= 29,
        /// <summary>
        /// StartExpr and StartError close the list at 30 and 31.
        /// </summary>
        RGYaccStartExpr				= 30,
        RGYaccStartError			= 31,
    }
}
