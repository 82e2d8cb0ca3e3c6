namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using Lanlavik.Transformer.Paml.Designer.Model;
    using Lanlavik.Windows.Input;

    #region TextInputSettingElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="TextInputSettingElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class TextInputSettingElementView<TElement> : TextBaseInputSettingTypeView<TElement>
        where TElement : TextInputSettingElement
    {
        #region Constructors
     
        #endregion
    }

    /// <summary>
    /// A view class that represents the <see cref="TextInputSettingElement"/> element.
    /// </summary>
    public class TextInputSettingElementView : TextInputSettingElementView<TextInputSettingElement>
    {
        #region Constructors

        #endregion
    }

    #endregion

    #region DecimalInputSettingElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="DecimalInputSettingElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class DecimalInputSettingElementView<TElement> : TextBaseInputSettingTypeView<TElement>
        where TElement : DecimalInputSettingElement
    {

    }


    /// <summary>
    /// A view class that represents the <see cref="DecimalInputSettingElement"/> element.
    /// </summary>
    public class DecimalInputSettingElementView : DecimalInputSettingElementView<DecimalInputSettingElement>
    {

    }

    #endregion

    #region DoubleInputSettingElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="DoubleInputSettingElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class DoubleInputSettingElementView<TElement> : TextBaseInputSettingTypeView<TElement>
        where TElement : DoubleInputSettingElement
    {

    }


    /// <summary>
    /// A view class that represents the <see cref="DoubleInputSettingElement"/> element.
    /// </summary>
    public class DoubleInputSettingElementView : DoubleInputSettingElementView<DoubleInputSettingElement>
    {
    }

    #endregion

    #region CurrencyInputSettingElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="CurrencyInputSettingElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class CurrencyInputSettingElementView<TElement> : TextBaseInputSettingTypeView<TElement>
        where TElement : CurrencyInputSettingElement
    {
    }


    /// <summary>
    /// A view class that represents the <see cref="CurrencyInputSettingElement"/> element.
    /// </summary>
    public class CurrencyInputSettingElementView : CurrencyInputSettingElementView<CurrencyInputSettingElement>
    {

    }

    #endregion

    #region IntInputSettingElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="IntInputSettingElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class IntInputSettingElementView<TElement> : TextBaseInputSettingTypeView<TElement>
        where TElement : IntInputSettingElement
    {

    }


    /// <summary>
    /// A view class that represents the <see cref="IntInputSettingElement"/> element.
    /// </summary>
    public class IntInputSettingElementView : IntInputSettingElementView<IntInputSettingElement>
    {

    }

    #endregion

    #region DateInputSettingElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="DateInputSettingElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class DateInputSettingElementView<TElement> : InputSettingBaseTypeView<TElement>
        where TElement : DateInputSettingElement
    {

    }


    /// <summary>
    /// A view class that represents the <see cref="DateInputSettingElement"/> element.
    /// </summary>
    public class DateInputSettingElementView : DateInputSettingElementView<DateInputSettingElement>
    {

    }

    #endregion

    #region BoolInputSettingElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="BoolInputSettingElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class BoolInputSettingElementView<TElement> : BoolInputSettingTypeView<TElement>
        where TElement : BoolInputSettingElement
    {

    }

    /// <summary>
    /// A view class that represents the <see cref="BoolInputSettingElement"/> element.
    /// </summary>
    public class BoolInputSettingElementView : BoolInputSettingElementView<BoolInputSettingElement>
    {

    }

    #endregion

    #region ListMultiInputSettingElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="ListMultiInputSettingElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class ListMultiInputSettingElementView<TElement> : ListBaseInputSettingTypeView<TElement>
        where TElement : ListMultiInputSettingElement
    {

    }


    /// <summary>
    /// A view class that represents the <see cref="ListMultiInputSettingElement"/> element.
    /// </summary>
    public class ListMultiInputSettingElementView : ListMultiInputSettingElementView<ListMultiInputSettingElement>
    {

    }

    #endregion

    #region ListSingleInputSettingElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="ListSingleInputSettingElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class ListSingleInputSettingElementView<TElement> : ListBaseInputSettingTypeView<TElement>
        where TElement : ListSingleInputSettingElement
    {

    }


    /// <summary>
    /// A view class that represents the <see cref="ListSingleInputSettingElement"/> element.
    /// </summary>
    public class ListSingleInputSettingElementView : ListSingleInputSettingElementView<ListSingleInputSettingElement>
    {

    }

    #endregion

    #region RadioInputSettingElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="RadioInputSettingElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class RadioInputSettingElementView<TElement> : BoolInputSettingTypeView<TElement>
        where TElement : RadioInputSettingElement
    {

    }


    /// <summary>
    /// A view class that represents the <see cref="RadioInputSettingElement"/> element.
    /// </summary>
    public class RadioInputSettingElementView : RadioInputSettingElementView<RadioInputSettingElement>
    {

    }

    #endregion

    #region LabelInputSettingElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="LabelInputSettingElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class LabelInputSettingElementView<TElement> : InputSettingBaseTypeView<TElement>
        where TElement : LabelInputSettingElement
    {

    }


    /// <summary>
    /// A view class that represents the <see cref="LabelInputSettingElement"/> element.
    /// </summary>
    public class LabelInputSettingElementView : LabelInputSettingElementView<LabelInputSettingElement>
    {

    }

    #endregion
}
