using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Diagnostics.Performance
{
    /// <summary>
    /// Attribute permettant de marquer une méthode comme point de départ pour l'observabilté
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ObservableStartPointAttribute : Attribute { }
}
