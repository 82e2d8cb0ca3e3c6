/*
 * Supplies the color lookup's list of choices and the operations the picker container uses on it.
 * The list is 12 named colors followed by 12 gradients of 12 steps each, built once and cached.
 * Each load copies it, writes a custom color over the last gradient entry, and appends Transparent
 * as the final item. The custom color persists across loads in a field, so the second-to-last item
 * is always the custom slot and the last is the no-color choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;
using System.Windows.Media;
using System.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Module UI de lookup sélection des couleurs.
    /// </summary>
    public class ColorValueLookupModule : UIValueLookupModule<ColorValueLookupModule, Color, LookupParamsEmpty>
    {
        #region ======================================== Membres privées ==========================================

        /// <summary>
        /// Steps per gradient. Generate splits the count into a dark half and a light half, so an
        /// odd value would produce one step fewer (13 gives 12).
        /// </summary>
        private const int _degradedCount = 12;
        private List<Color> _colorList = null;
        private List<Color> ColorList
        {
            get
            {
                // Built lazily on first access and never rebuilt: 12 + 12 × 12 = 156 colors.
                if (_colorList == null)
                {
                    _colorList = new List<Color>();
                    _colorList.Add(Colors.Black);
                    _colorList.Add(Colors.White);
                    _colorList.Add(Colors.BlanchedAlmond);
                    _colorList.Add(Colors.LightSalmon);
                    _colorList.Add(Colors.OrangeRed);
                    _colorList.Add(Colors.Gold);
                    _colorList.Add(Colors.GreenYellow);
                    _colorList.Add(Colors.Green);
                    _colorList.Add(Colors.MediumTurquoise);
                    _colorList.Add(Colors.LightSkyBlue);
                    _colorList.Add(Colors.BlueViolet);
                    _colorList.Add(Colors.Pink);
                    _colorList.AddRange(Generate(Color.FromArgb(255, 128, 128, 128), _degradedCount));
                    _colorList.AddRange(Generate(Color.FromArgb(255, 255, 0, 0), _degradedCount));
                    _colorList.AddRange(Generate(Color.FromArgb(255, 255, 128, 0), _degradedCount));
                    _colorList.AddRange(Generate(Color.FromArgb(255, 255, 255, 0), _degradedCount));
                    _colorList.AddRange(Generate(Color.FromArgb(255, 0, 255, 0), _degradedCount));
                    _colorList.AddRange(Generate(Color.FromArgb(255, 0, 255, 128), _degradedCount));
                    _colorList.AddRange(Generate(Color.FromArgb(255, 0, 255, 255), _degradedCount));
                    _colorList.AddRange(Generate(Color.FromArgb(255, 0, 128, 255), _degradedCount));
                    _colorList.AddRange(Generate(Color.FromArgb(255, 0, 0, 255), _degradedCount));
                    _colorList.AddRange(Generate(Color.FromArgb(255, 128, 0, 255), _degradedCount));
                    _colorList.AddRange(Generate(Color.FromArgb(255, 255, 0, 255), _degradedCount));
                    _colorList.AddRange(Generate(Color.FromArgb(255, 255, 0, 128), _degradedCount));
                }

                return _colorList;
            }
        }

        /// <summary>
        /// Charge les valeurs que le module doit sélectionner.
        /// </summary>
        /// <returns>Les valeurs à sélectionner</returns>
        protected override IEnumerable<Color> LoadValues()
        {
            List<Color> result = new List<Color>(this.ColorList);

            // Casting to Color? makes an empty selection come out as null rather than as a default
            // Color, so "nothing selected" stays distinguishable from a real color.
            Color? selectedColor = SelectedKeys.Select(c => (Color?)c).FirstOrDefault();
            // A selected color that is neither Transparent nor already in the list becomes the
            // custom color. Otherwise a previously stored custom color, if any, is restored into
            // the same slot.
            if (selectedColor.HasValue && selectedColor.Value != Colors.Transparent && !result.Contains(selectedColor.Value))
            {
                // La couleur n'est pas prédéfinie --> il faut rajouter la couleur dans les choix.
                result[result.Count - 1] = selectedColor.Value;
                _customColor = selectedColor;
            }
            else if (_customColor.HasValue)
            {
                result[result.Count - 1] = _customColor.Value;
            }

            // Appended after the custom slot so it is always the last item. SelectTransparentColor
            // and SetAndSelectCustomColor index from the end on this layout.
            result.Add(Colors.Transparent);

            return result;
        }

        /// <summary>
        /// Génère une suite de couleurs de Black à <paramref name="color"/> pendant la moitié du <paramref name="count"/> puis
        /// de <paramref name="color"/> à White pour l'autre moitié.
        /// </summary>
        private static IEnumerable<Color> Generate(Color color, int count)
        {
            // Example with count 12: the first call makes 8 steps from black toward color and
            // skips the first 2, keeping 6. The second makes 6 steps from color toward white,
            // starting with color itself, for 12 in total.
            return Generate(Colors.Black, color, (count / 2) + 2).Skip(2)
                .Concat(Generate(color, Colors.White, count / 2));
        }

        private static IEnumerable<Color> Generate(Color from, Color to, int count)
        {
            for (int i = 0; i < count; i++)
            {
                // Linear interpolation with integer division and i < count, so the end color
                // itself is never produced. For black to (255,0,0) over 8 steps, i = 2 gives R =
                // 255 × 2 / 8 = 63, and i = 7 gives 223.
                int R = from.R + (to.R - from.R) * i / count;
                int G = from.G + (to.G - from.G) * i / count;
                int B = from.B + (to.B - from.B) * i / count;
                int A = from.A + (to.A - from.A) * i / count;
                yield return new Color() { R = (byte)R, G = (byte)G, B = (byte)B, A = (byte)A };
            }
        }

        /// <summary>
        /// Converti la valeur de type TValue à mettre dans la liste en un string.
        /// </summary>
        protected override string ValueToText(Color value)
        {
            return value.ToString();
        }

        #endregion

        #region ======================================== Membres internes ==========================================

        private Color? _customColor = null;

        internal void SetAndSelectCustomColor(Color color)
        {
            _customColor = color;
            // Relies on the custom slot being second-to-last in Items, as LoadValues lays it out.
            // The entity value is overwritten in place and the view refreshed, so the swatch shows
            // the new color before it is selected.
            EntityViewBase<ValueEntity<Color>> view = Items[Items.Count - 2];
            view.Entity.Value = color;
            view.Refresh();
            view.IsSelected = true;

        }

        internal void SelectTransparentColor()
        {
            EntityViewBase<ValueEntity<Color>> view = Items[Items.Count - 1];
            view.IsSelected = true;
        }

        #endregion



        /// <summary>
        /// Returns the first selected key, or a default Color with all channels zero when nothing
        /// is selected. The container seeds its color dialog from this value.
        /// </summary>
        public Color SelectedColor
        {
            get
            {
                return SelectedKeys.FirstOrDefault();
            }
        }
    }
}
