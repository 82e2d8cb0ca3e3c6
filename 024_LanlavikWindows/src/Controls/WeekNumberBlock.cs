namespace Lanlavik.Windows.Controls
{
    using System.Windows.Controls;
    using System.Windows;
    using System.Globalization;
    using Microsoft.Windows.Controls;
    using System;
    using System.Linq;
    using Microsoft.Windows.Controls.Primitives;
    using Calendar = Microsoft.Windows.Controls.Calendar;
    using CalendarMode = Microsoft.Windows.Controls.CalendarMode;

    /// <summary>
    /// Class permettant de créer la colonne du numéro de la semaine devant le calendrier
    /// </summary>
    public class WeekNumberBlock : TextBlock
    {
        /// <summary>
        /// Dependency property du calendrier
        /// </summary>
        public static readonly DependencyProperty CalendarProperty = DependencyProperty.Register("Calendar", typeof(Calendar), typeof(WeekNumberBlock),
                new FrameworkPropertyMetadata(new PropertyChangedCallback(OnCalendarChanged)));

        /// <summary>
        /// Culture info permettant de calculerla semaine en fonction des règles de calcul par défaut quand un date est hors calendrier standard/sans année dans le format
        /// </summary>
        private CultureInfo WeekNumberCalculationCulture
        {
            get;
            set;
        }


        /// <summary>
        /// Getter/Setter de la dependency property Calendar
        /// </summary>
        public Calendar Calendar
        {
            get { return (Calendar)GetValue(CalendarProperty); }
            set { SetValue(CalendarProperty, value); }
        }

        /// <summary>
        /// Constructeur initialisant la culture info permettant de calculer le numéro de semaine uniquement en fonction de la première semaine calculée
        /// </summary>
        public WeekNumberBlock()
        {
            // The culture is captured once at construction, so a later change to CurrentCulture is
            // not picked up by this block.
            WeekNumberCalculationCulture = GetWeekNumberCalculationCulture();
        }

        /// <summary>
        /// Surcharge du setter des propriétés du calendrier (afin  de mettre à jour le numéro de la semaine)
        /// </summary>
        /// <param name="sender">Object qui a généré l'événement</param>
        /// <param name="args">Arguments liés à l'événement</param>
        private void OnCalendarDisplayPropertiesChanged(object sender, RoutedEventArgs args)
        {
            DefineWeekNumber();
        }


        /// <summary>
        /// Surcharge de l'évenement quand la property calendrier est changée
        /// </summary>
        /// <param name="obj">Object sur lequel la property est appelée</param>
        /// <param name="args">Les arguments de l'événement</param>
        private static void OnCalendarChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            WeekNumberBlock weekNumberBlock = (WeekNumberBlock)obj;
            Calendar oldValue = args.OldValue as Calendar;
            if (oldValue != null)
            {
                // Handlers are detached from the old calendar so it no longer drives this block's
                // text.
                oldValue.DisplayModeChanged -= weekNumberBlock.OnCalendarDisplayPropertiesChanged;
                oldValue.DisplayDateChanged -= weekNumberBlock.OnCalendarDisplayPropertiesChanged;
            }

            Calendar newValue = args.NewValue as Calendar;
            if (newValue != null)
            {
                newValue.DisplayModeChanged += weekNumberBlock.OnCalendarDisplayPropertiesChanged;
                newValue.DisplayDateChanged += weekNumberBlock.OnCalendarDisplayPropertiesChanged;
            }

            weekNumberBlock.DefineWeekNumber();
        }

        /// <summary>
        /// Permet de récupérer le numéro de la semaine à mettre dans le texte
        /// </summary>
        private void DefineWeekNumber()
        {
            // Week numbers only make sense in month view. In year or decade view the text is
            // cleared.
            if (Calendar == null || Calendar.DisplayMode != CalendarMode.Month)
            {
                this.ClearValue(TextProperty);
                return;
            }

            //calcul du jour de référence pour le calcul de la semaine à la date actuelle
            DayOfWeek referenceDay = GetReferenceDay(WeekNumberCalculationCulture, Calendar.DisplayDate.Year);

            // This assumes the block lives in a CalendarItem template. Otherwise calendarItem is
            // null and the next line throws.
            CalendarItem calendarItem = TemplatedParent as CalendarItem;

            // The first day button is the top-left cell of the grid, which anchors row 1.
            CalendarDayButton day = calendarItem.GetCalendarDayButtons().First();

            if (day.DataContext != null)
            {
                DateTime daydate = (DateTime)day.DataContext;
                DateTime referenceDate = GetReferenceDateInTargetWeek(WeekNumberCalculationCulture, daydate, referenceDay);

                //-1 car la première semaine correspond à la ligne n°1
                int rowNumber = (int)GetValue(Grid.RowProperty);
                // The block's grid row picks the week. For example, row 3 is the anchor plus 14
                // days.
                DateTime weekTargetDate = referenceDate.AddDays((rowNumber - 1) * 7);
                this.Text = DateHelper.GetWeekOfYear(weekTargetDate, WeekNumberCalculationCulture).ToString(WeekNumberCalculationCulture);
            }
        }

        /// <summary>
        /// Permet de récupérer la culture d' l'utilisateur en se basant sur la culture courante sans prendre en compte le format du fuseau horaire (qui n'est pas correctement pris 
        /// en compte par le calcul de CalendarWeekRule)
        /// </summary>
        /// <returns>CultureInfo du calcul</returns>
        internal static CultureInfo GetWeekNumberCalculationCulture()
        {
            // A fresh culture is built from the name only, so the week rule and first day are set
            // explicitly below.
            CultureInfo weekNumberCalculationCulture = new CultureInfo(CultureInfo.CurrentCulture.Name);
            weekNumberCalculationCulture.DateTimeFormat.FirstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            // For French cultures that do not already use FirstFourDayWeek, the rule is forced to
            // FirstFourDayWeek. Every other culture keeps its current rule.
            if (CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule != CalendarWeekRule.FirstFourDayWeek && weekNumberCalculationCulture.TwoLetterISOLanguageName == "fr")
            {
                weekNumberCalculationCulture.DateTimeFormat.CalendarWeekRule = CalendarWeekRule.FirstFourDayWeek;
            }
            else
            {
                weekNumberCalculationCulture.DateTimeFormat.CalendarWeekRule = CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule;
            }

            return weekNumberCalculationCulture;
        }


        /// <summary>
        /// permet de calculer le jour de référence pour la semaine en fonction de la culture
        /// </summary>
        /// <param name="weekNumberCalculationCulture">culture utilisée dans le calcul du numéro de semaine</param>
        /// <param name="displayDateYear">année à utiliser dans le calcul (si pertinent)</param>
        /// <returns>Jour de référence à utiliser dans le calcul du numéro de semaine</returns>
        internal static DayOfWeek GetReferenceDay(CultureInfo weekNumberCalculationCulture, int? displayDateYear = null)
        {
            if (CalendarWeekRule.FirstFourDayWeek == weekNumberCalculationCulture.DateTimeFormat.CalendarWeekRule)
            {
                // Under FirstFourDayWeek, the week's fourth day decides which year it belongs to.
                // For example, with Monday (1) as the first day, (1 + 3) % 7 = 4, which is
                // Thursday.
                return (DayOfWeek)Enum.ToObject(typeof(DayOfWeek), ((int)weekNumberCalculationCulture.DateTimeFormat.FirstDayOfWeek + 3) % 7);
            }
            else if (CalendarWeekRule.FirstDay == weekNumberCalculationCulture.DateTimeFormat.CalendarWeekRule && displayDateYear != null)
            {
                // Under FirstDay, the anchor is the weekday of 1 January of the displayed year.
                return new DateTime(displayDateYear.Value, 1, 1).DayOfWeek;
            }
            else if (CalendarWeekRule.FirstFullWeek == weekNumberCalculationCulture.DateTimeFormat.CalendarWeekRule)
            {
                return (DayOfWeek)weekNumberCalculationCulture.DateTimeFormat.FirstDayOfWeek;
            }
            else
            {
                // FirstDay with no year reaches this branch and throws.
                throw new NotSupportedException("Ne devrait pas arriver (cas impossible)");
            }
        }

        /// <summary>
        /// Permet de calculer la date de référence de la semaine pour le calcul du numéro de semaine
        /// </summary>
        /// <param name="weekNumberCalculationCulture">culture utilisée dans le calcul du numéro de semaine</param>
        /// <param name="dayDateInTargetWeek">date qui sert de référence dans la semaine</param>
        /// <param name="referenceDay">Jour à utiliser comme ancrage de référence pour la semaine (lundi, dimanche...)</param>
        /// <returns>Date de référence</returns>
        internal static DateTime GetReferenceDateInTargetWeek(CultureInfo weekNumberCalculationCulture, DateTime dayDateInTargetWeek, DayOfWeek referenceDay)
        {
            if (dayDateInTargetWeek.DayOfWeek == referenceDay)
            {
                return dayDateInTargetWeek;
            }

            DayOfWeek firstDayOfWeek = weekNumberCalculationCulture.DateTimeFormat.FirstDayOfWeek;

            // diff is the reference day's offset from the first day of the week, in 0..6. For
            // example, with Monday first and Thursday as reference, diff is 3. With Monday first
            // and Sunday as reference, (0 - 1 + 7) % 7 = 6.
            int diff = (referenceDay > firstDayOfWeek) ? referenceDay - firstDayOfWeek : (int)(referenceDay - firstDayOfWeek + 7) % 7;
            int dateDiff = (dayDateInTargetWeek.DayOfWeek > firstDayOfWeek) ? dayDateInTargetWeek.DayOfWeek - firstDayOfWeek : (int)(dayDateInTargetWeek.DayOfWeek - firstDayOfWeek + 7) % 7;

            // Moving toward the reference day within the same culture-defined week keeps the date
            // in that week. It goes forward if the date comes earlier in the week and backward if
            // it comes later.
            if (dateDiff < diff)
            {
                while (!dayDateInTargetWeek.DayOfWeek.Equals(referenceDay))
                {
                    dayDateInTargetWeek = dayDateInTargetWeek.AddDays(1);
                }
            }
            else if (dateDiff > diff)
            {
                while (!dayDateInTargetWeek.DayOfWeek.Equals(referenceDay))
                {
                    dayDateInTargetWeek = dayDateInTargetWeek.AddDays(-1);
                }
            }

            return dayDateInTargetWeek;
        }
    }
}
