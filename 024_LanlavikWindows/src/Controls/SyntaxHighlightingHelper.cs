using GOLD;

namespace Lanlavik.Windows.Controls
{
  /// <summary>
  /// Classe d'extension pour <see cref="SyntaxHighlightingTextBox" />.
  /// </summary>
  public static class SyntaxHighlightingHelper
  {
    /// <summary>
    /// Initialise la structure <see cref="SyntaxError" /> depuis le résultat de l'execution d'un programme écrit avec le langage Gold Parser.
    /// </summary>
    /// <param name="token">el token.</param>
    /// <returns>Erreur de syntaxe deserialiser.</returns>
    public static SyntaxError GetSyntaxErrorFromGoldParser(Token token)
    {
      if (token == null)
      {
        return null;
      }

      // Token positions start at zero; one is added so the editor shows line and column from one,
      // e.g. position (0, 4) becomes line 1, column 5.
      return new SyntaxError
      {
        Message = (string)token.Data,
        Line = token.Position().Line + 1,
        Column = token.Position().Column + 1,
        Length = ((string)token.Data).Length,
      };
    }
  }
}
