namespace Lanlavik.Windows.Controls
{
  using System.Globalization;

  /// <summary>
  /// Structure contenant les information d'erreur de syntase.
  /// </summary>
  public class SyntaxError
  {
    /// <summary>
    /// Obtient ou défini le numéro de ligne de l'erreur.
    /// </summary>
    public int Line { get; set; }

    /// <summary>
    /// Obtient ou défini le numéro de colonne de l'erreur.
    /// </summary>
    public int Column { get; set; }

    /// <summary>
    /// Obtient ou défini le nombre de ligne contenu dans l'erreur.
    /// </summary>
    public int Length { get; set; }

    /// <summary>
    /// Obtient ou défini le message d'erreur de syntaxe.
    /// </summary>
    public string Message { get; set; }

    /// <summary>
    /// Formate une <see cref="string"/> représentatif de l'objet.
    /// </summary>
    /// <returns>Message formaté.</returns>
    public override string ToString()
    {
      // The invariant culture keeps the number format the same whatever the user's locale.
      return string.Format(CultureInfo.InvariantCulture, "Ligne {0}, Colonne {1} : \"{2}\"", this.Line, this.Column, this.Message);
    }
  }
}
