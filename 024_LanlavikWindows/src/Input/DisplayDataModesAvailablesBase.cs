/*
 * Holds shared display modes: Text, three image sizes, Form and Touch, plus the ImageGroup that
 * the three image modes belong to. The static constructor calls Initialize, which builds all seven
 * objects once and then sets _isRegistred so that later calls return without rebuilding. Both
 * branches pass the same names, keys and groups and differ only in where icons come from:
 * ThemeHelper.FindResource in design mode and ApplicationBase.Current.Resources otherwise.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

using Lanlavik.ComponentModel;
using Lanlavik.Resources;
using Lanlavik.Windows.Themes;

namespace Lanlavik.Windows.Input
{
   public static class DisplayDataModesAvailablesBase
   {
      #region Propriétés
      /// <summary>
      /// Set only after every field is assigned, so an exception partway through Initialize leaves
      /// it false and the next call rebuilds all fields from the start.
      /// </summary>
      private static bool _isRegistred;

      /// <summary>
      /// These are public, writable fields: a caller may replace one, and Initialize will not
      /// restore it once _isRegistred is true.
      /// </summary>
      public static DisplayDataMode Text;
      public static DisplayDataMode ImageWithSmallSize;
      public static DisplayDataMode ImageWithNormalSize;
      public static DisplayDataMode ImageWithLargeSize;
      public static DisplayDataMode Form;
      public static DisplayDataMode Touch;

      public static DisplayDataModeGroup ImageGroup;
      #endregion

      #region Constructeurs

      /// <summary>
      /// Runs before the first access to any member, so a later explicit Initialize call finds
      /// _isRegistred true and returns at once. If Initialize throws here, for example because
      /// ApplicationBase.Current is null outside design mode, the type fails with
      /// TypeInitializationException on every later access.
      /// </summary>
      static DisplayDataModesAvailablesBase()
      {
         _isRegistred = false;
         Initialize();
      }
      #endregion

      #region Méthodes

      public static void Initialize()
      {
         if (!_isRegistred)
         {
            if (Lanlavik.ComponentModel.DesignModeHelper.IsInDesignMode)
            {
               // ImageGroup is built first because the three image modes take it as an argument;
               // building it later would hand them a null group.
               ImageGroup = new DisplayDataModeGroup("Image",
                                                               ThemeHelper.FindResource("IconeImage") as ImageSource,
                                                               "//Ribbon.DisplayDataModeImageGroup",
                                                               "//Ribbon.DisplayDataModeImageTooltip");

               // Text belongs to no group, so it passes null where the image modes pass
               // ImageGroup.
               Text = new DisplayDataMode("Text",
                                                    ThemeHelper.FindResource("IconeTableau") as ImageSource,
                                                    "//Ribbon.DisplayDataModeText",
                                                    "//Ribbon.DisplayDataModeTextTooltip",
                                                    null, ResourcesSource.Framework);

               // The three image modes share one tooltip key and one ImageGroup and differ only in
               // name, icon and label key.
               ImageWithSmallSize = new DisplayDataMode("ImageWithSmallSize",
                                                                        ThemeHelper.FindResource("IconePetiteImage") as ImageSource,
                                                                        "//Ribbon.DisplayDataModeSmallImage",
                                                                        "//Ribbon.DisplayDataModeImageTooltip",
                                                                        ImageGroup, ResourcesSource.Framework);

               ImageWithNormalSize = new DisplayDataMode("ImageWithNormalSize",
                                                                         ThemeHelper.FindResource("IconeMoyenneImage") as ImageSource,
                                                                         "//Ribbon.DisplayDataModeNormalImage",
                                                                         "//Ribbon.DisplayDataModeImageTooltip",
                                                                         ImageGroup, ResourcesSource.Framework);

               ImageWithLargeSize = new DisplayDataMode("ImageWithLargeSize",
                                                                        ThemeHelper.FindResource("IconeGrandeImage") as ImageSource,
                                                                        "//Ribbon.DisplayDataModeLargeImage",
                                                                        "//Ribbon.DisplayDataModeImageTooltip",
                                                                        ImageGroup, ResourcesSource.Framework);

               // Form and Touch pass one argument fewer than the other modes and no tooltip key
               // string, so a different constructor overload is used.
               Form = new DisplayDataMode("Form",
                                                     ThemeHelper.FindResource("IconeFiche") as ImageSource,
                                                     "//Ribbon.DisplayDataModeForm",
                                                     null, ResourcesSource.Framework);

               // Touch reuses the IconeFiche icon that Form uses.
               Touch = new DisplayDataMode("Touch",
                                                     ThemeHelper.FindResource("IconeFiche") as ImageSource,
                                                     "//Ribbon.DisplayDataModeTouch",
                                                     null, ResourcesSource.Framework);
            }
            else
            {
               // The as cast yields a null icon rather than an exception when the resource is not
               // an ImageSource; ApplicationBase.Current must be non-null here, or a
               // NullReferenceException follows.
               ImageGroup = new DisplayDataModeGroup("Image",
                                                             ApplicationBase.Current.Resources["IconeImage"] as ImageSource,
                                                             "//Ribbon.DisplayDataModeImageGroup",
                                                             "//Ribbon.DisplayDataModeImageTooltip");

               // Same arguments as the design-mode branch; a change to a name, key or group has to
               // be made in both branches to keep them alike.
               Text = new DisplayDataMode("Text",
                                                    ApplicationBase.Current.Resources["IconeTableau"] as ImageSource,
                                                    "//Ribbon.DisplayDataModeText",
                                                    "//Ribbon.DisplayDataModeTextTooltip",
                                                    null, ResourcesSource.Framework);

               ImageWithSmallSize = new DisplayDataMode("ImageWithSmallSize",
                                                        ApplicationBase.Current.Resources["IconePetiteImage"] as ImageSource,
                                                        "//Ribbon.DisplayDataModeSmallImage",
                                                        "//Ribbon.DisplayDataModeImageTooltip",
                                                        ImageGroup, ResourcesSource.Framework);

               ImageWithNormalSize = new DisplayDataMode("ImageWithNormalSize",
                                                         ApplicationBase.Current.Resources["IconeMoyenneImage"] as ImageSource,
                                                         "//Ribbon.DisplayDataModeNormalImage",
                                                         "//Ribbon.DisplayDataModeImageTooltip",
                                                         ImageGroup, ResourcesSource.Framework);

               ImageWithLargeSize = new DisplayDataMode("ImageWithLargeSize",
                                                        ApplicationBase.Current.Resources["IconeGrandeImage"] as ImageSource,
                                                        "//Ribbon.DisplayDataModeLargeImage",
                                                        "//Ribbon.DisplayDataModeImageTooltip",
                                                        ImageGroup, ResourcesSource.Framework);

               Form = new DisplayDataMode("Form",
                                                     ApplicationBase.Current.Resources["IconeFiche"] as ImageSource,
                                                     "//Ribbon.DisplayDataModeForm",
                                                     null, ResourcesSource.Framework);

               Touch = new DisplayDataMode("Touch",
                                                     ApplicationBase.Current.Resources["IconeFiche"] as ImageSource,
                                                     "//Ribbon.DisplayDataModeTouch",
                                                     null, ResourcesSource.Framework);
            }

            // Reached only when every assignment above has succeeded.
            _isRegistred = true;
         }
      }
      #endregion
   }
}
