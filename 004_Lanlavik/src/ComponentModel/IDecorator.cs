namespace Lanlavik.ComponentModel
{
    /// <summary>
    /// Interface qui doit implémenter tout component qui décore les modèles de contrôles
    /// </summary>
    public interface IDecorator<TContract> where TContract : class
    {
        /// <summary>
        /// Permet d'avoir accès au control associé lors d'un databinding
        /// </summary>
        /// <param name="decoratedObject">Objet décoré</param>
        void SetDecoratedInstance(TContract decoratedObject);
    }
}
