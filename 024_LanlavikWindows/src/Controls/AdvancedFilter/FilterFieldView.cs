namespace Lanlavik.Windows.Controls.AdvancedFilter
{
    using Lanlavik.Data.AdvancedFilter;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Vue d'un champ de filtre, telle que la liste des champs la montre (triée par chapitre puis libellé).
    /// </summary>
    internal class FilterFieldView : EntityViewBase<FilterField>
    {
        /// <summary>
        /// Description de la propriété <see cref="Label"/>
        /// </summary>
        public static readonly EntityValueProperty<FilterField, FilterFieldView, string> LabelProperty = new EntityValueProperty<FilterField, FilterFieldView, string>("Label");
        /// <summary>
        /// Description de la propriété <see cref="Chapter"/>
        /// </summary>
        public static readonly EntityValueProperty<FilterField, FilterFieldView, string> ChapterProperty = new EntityValueProperty<FilterField, FilterFieldView, string>("Chapter");

        /// <summary>
        /// Obtient ou définit le libellé du champ
        /// </summary>
        public string Label
        {
            get { return GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le chapitre sous lequel le champ est listé
        /// </summary>
        public string Chapter
        {
            get { return GetValue(ChapterProperty); }
            set { SetValue(ChapterProperty, value); }
        }
    }
}
