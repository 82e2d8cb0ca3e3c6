#region Types importés
using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
#endregion

#region Types internes
using Lanlavik.Data;
#endregion

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow
{
  public class UIGestationFlowExitView : EntityViewBase<UIGestationFlowExit>
  {
    #region Construction
    public UIGestationFlowExitView()
    {
    }
    #endregion

    /// <summary>
    /// Type de flux de gestation affiché.
    /// </summary>
    public GestationFlowKind GestationFlowKind
    {
      get { return GetValue(GestationFlowKindProperty); }
      set { SetValue(GestationFlowKindProperty, value); }
    }

    /// <summary>
    /// Référence statique de la propriété GestationFlowKind.
    /// </summary>
    public static readonly ViewValueProperty<UIGestationFlowExitView, GestationFlowKind> GestationFlowKindProperty =
        new ViewValueProperty<UIGestationFlowExitView, GestationFlowKind>("GestationFlowKind");

    #region UIGestationFlowExitView

    /// <summary>
    /// Référence statique de la propriété UIGestationFlowExitView.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityInstanceProperty<UIGestationFlowExit, UIGestationFlowExitView> UIGestationFlowExitViewInstance =
               new EntityInstanceProperty<UIGestationFlowExit, UIGestationFlowExitView>();

    /// <summary>
    /// Référence statique de la propriété BatchExitKindId.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, BatchExitKind> BatchExitKindIdProperty =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, BatchExitKind>("BatchExitKindId");

    /// <summary>
    /// Référence statique de la propriété NumberWeek1.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek1Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek1");

    /// <summary>
    /// Référence statique de la propriété NumberWeek2.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek2Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek2");

    /// <summary>
    /// Référence statique de la propriété NumberWeek3.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek3Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek3");

    /// <summary>
    /// Référence statique de la propriété NumberWeek4.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek4Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek4");

    /// <summary>
    /// Référence statique de la propriété NumberWeek5.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek5Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek5");

    /// <summary>
    /// Référence statique de la propriété NumberWeek6.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek6Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek6");

    /// <summary>
    /// Référence statique de la propriété NumberWeek7.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek7Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek7");

    /// <summary>
    /// Référence statique de la propriété NumberWeek8.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek8Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek8");

    /// <summary>
    /// Référence statique de la propriété NumberWeek9.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek9Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek9");

    /// <summary>
    /// Référence statique de la propriété NumberWeek10.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek10Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek10");

    /// <summary>
    /// Référence statique de la propriété NumberWeek11.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek11Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek11");

    /// <summary>
    /// Référence statique de la propriété NumberWeek12.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek12Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek12");

    /// <summary>
    /// Référence statique de la propriété NumberWeek13.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek13Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek13");

    /// <summary>
    /// Référence statique de la propriété NumberWeek14.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek14Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek14");

    /// <summary>
    /// Référence statique de la propriété NumberWeek15.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek15Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek15");

    /// <summary>
    /// Référence statique de la propriété NumberWeek16.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek16Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek16");

    /// <summary>
    /// Référence statique de la propriété NumberWeek17.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>> NumberWeek17Property =
        new EntityValueProperty<UIGestationFlowExit, UIGestationFlowExitView, System.Nullable<System.Int32>>("NumberWeek17");

    /// <summary>
    /// Genre de sortie de lot.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public BatchExitKind BatchExitKindId
    {
      get { return GetValue<BatchExitKind>(BatchExitKindIdProperty); }
      set { SetValue<BatchExitKind>(BatchExitKindIdProperty, value); }
    }

    /// <summary>
    /// Effectif de la semaine 1.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek1
    {
      get { return GetValue<int?>(NumberWeek1Property); }
      set { SetValue<int?>(NumberWeek1Property, value); }
    }

    /// <summary>
    /// Effectif de la semaine 2.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek2
    {
      get { return GetValue<int?>(NumberWeek2Property); }
      set { SetValue<int?>(NumberWeek2Property, value); }
    }

    /// <summary>
    /// Effectif de la semaine 3.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek3
    {
      get { return GetValue<int?>(NumberWeek3Property); }
      set { SetValue<int?>(NumberWeek3Property, value); }
    }

    /// <summary>
    /// Effectif de la semaine 4.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek4
    {
      get { return GetValue<int?>(NumberWeek4Property); }
      set { SetValue<int?>(NumberWeek4Property, value); }
    }

    /// <summary>
    /// Effectif de la semaine 5.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek5
    {
      get { return GetValue<int?>(NumberWeek5Property); }
      set { SetValue<int?>(NumberWeek5Property, value); }
    }

    /// <summary>
    /// Effectif de la semaine 6.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek6
    {
      get { return GetValue<int?>(NumberWeek6Property); }
      set { SetValue<int?>(NumberWeek6Property, value); }
    }

    /// <summary>
    /// Effectif de la semaine 7.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek7
    {
      get { return GetValue<int?>(NumberWeek7Property); }
      set { SetValue<int?>(NumberWeek7Property, value); }
    }

    /// <summary>
    /// Effectif de la semaine 8.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek8
    {
      get { return GetValue<int?>(NumberWeek8Property); }
      set { SetValue<int?>(NumberWeek8Property, value); }
    }

    /// <summary>
    /// Effectif de la semaine 9.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek9
    {
      get { return GetValue<int?>(NumberWeek9Property); }
      set { SetValue<int?>(NumberWeek9Property, value); }
    }

    /// <summary>
    /// Effectif de la semaine 10.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek10
    {
      get { return GetValue<int?>(NumberWeek10Property); }
      set { SetValue<int?>(NumberWeek10Property, value); }
    }

    /// <summary>
    /// Effectif de la semaine 11.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek11
    {
      get { return GetValue<int?>(NumberWeek11Property); }
      set { SetValue<int?>(NumberWeek11Property, value); }
    }

    /// <summary>
    /// Effectif de la semaine 12.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek12
    {
      get { return GetValue<int?>(NumberWeek12Property); }
      set { SetValue<int?>(NumberWeek12Property, value); }
    }

    /// <summary>
    /// Effectif de la semaine 13.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek13
    {
      get { return GetValue<int?>(NumberWeek13Property); }
      set { SetValue<int?>(NumberWeek13Property, value); }
    }

    /// <summary>
    /// Effectif de la semaine 14.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek14
    {
      get { return GetValue<int?>(NumberWeek14Property); }
      set { SetValue<int?>(NumberWeek14Property, value); }
    }

    /// <summary>
    /// Effectif de la semaine 15.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek15
    {
      get { return GetValue<int?>(NumberWeek15Property); }
      set { SetValue<int?>(NumberWeek15Property, value); }
    }

    /// <summary>
    /// Effectif de la semaine 16.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek16
    {
      get { return GetValue<int?>(NumberWeek16Property); }
      set { SetValue<int?>(NumberWeek16Property, value); }
    }

    /// <summary>
    /// Effectif de la semaine 17.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? NumberWeek17
    {
      get { return GetValue<int?>(NumberWeek17Property); }
      set { SetValue<int?>(NumberWeek17Property, value); }
    }

    /// <summary>
    /// Total des effectifs des semaines.
    /// </summary>
    [DependOn("NumberWeek1")]
    [DependOn("NumberWeek2")]
    [DependOn("NumberWeek3")]
    [DependOn("NumberWeek4")]
    [DependOn("NumberWeek5")]
    [DependOn("NumberWeek6")]
    [DependOn("NumberWeek7")]
    [DependOn("NumberWeek8")]
    [DependOn("NumberWeek9")]
    [DependOn("NumberWeek10")]
    [DependOn("NumberWeek11")]
    [DependOn("NumberWeek12")]
    [DependOn("NumberWeek13")]
    [DependOn("NumberWeek14")]
    [DependOn("NumberWeek15")]
    [DependOn("NumberWeek16")]
    [DependOn("NumberWeek17")]
    public int? Total
    {
      get
      {
        int? ret = null;
        if ( NumberWeek1 != null 
          || NumberWeek2 != null
          || NumberWeek3 != null
          || NumberWeek4 != null
          || NumberWeek5 != null
          || NumberWeek6 != null
          || NumberWeek7 != null
          || NumberWeek8 != null
          || NumberWeek9 != null
          || NumberWeek10 != null
          || NumberWeek11 != null
          || NumberWeek12 != null
          || NumberWeek13 != null
          || NumberWeek14 != null
          || NumberWeek15 != null
          || NumberWeek16 != null
          || NumberWeek17 != null)
        {
          ret = (NumberWeek1 ?? 0) 
            + (NumberWeek2 ?? 0)
            + (NumberWeek3 ?? 0)
            + (NumberWeek4 ?? 0)
            + (NumberWeek5 ?? 0)
            + (NumberWeek6 ?? 0)
            + (NumberWeek7 ?? 0)
            + (NumberWeek8 ?? 0)
            + (NumberWeek9 ?? 0)
            + (NumberWeek10 ?? 0)
            + (NumberWeek11 ?? 0)
            + (NumberWeek12 ?? 0)
            + (NumberWeek13 ?? 0)
            + (NumberWeek14 ?? 0)
            + (NumberWeek15 ?? 0)
            + (NumberWeek16 ?? 0)
            + (NumberWeek17 ?? 0);
        }
        return ret;
      }
    }

    /// <summary>
    /// Effectif de la semaine 1 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek1
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek1); }
    }

    /// <summary>
    /// Effectif de la semaine 2 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek2
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek2); }
    }

    /// <summary>
    /// Effectif de la semaine 3 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek3
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek3); }
    }

    /// <summary>
    /// Effectif de la semaine 4 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek4
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek4); }
    }

    /// <summary>
    /// Effectif de la semaine 5 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek5
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek5); }
    }

    /// <summary>
    /// Effectif de la semaine 6 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek6
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek6); }
    }

    /// <summary>
    /// Effectif de la semaine 7 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek7
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek7); }
    }

    /// <summary>
    /// Effectif de la semaine 8 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek8
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek8); }
    }

    /// <summary>
    /// Effectif de la semaine 9 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek9
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek9); }
    }

    /// <summary>
    /// Effectif de la semaine 10 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek10
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek10); }
    }

    /// <summary>
    /// Effectif de la semaine 11 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek11
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek11); }
    }

    /// <summary>
    /// Effectif de la semaine 12 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek12
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek12); }
    }

    /// <summary>
    /// Effectif de la semaine 13 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek13
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek13); }
    }

    /// <summary>
    /// Effectif de la semaine 14 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek14
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek14); }
    }

    /// <summary>
    /// Effectif de la semaine 15 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek15
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek15); }
    }

    /// <summary>
    /// Effectif de la semaine 16 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek16
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek16); }
    }

    /// <summary>
    /// Effectif de la semaine 17 retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitWeek17
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, NumberWeek17); }
    }

    /// <summary>
    /// Total retenu pour le type de flux.
    /// </summary>
    [DependOn("GestationFlowKind")]
    public int? GestationFlowExitTotal
    {
        get { return GetGestationExitWeek(GestationFlowKind, BatchExitKindId, Total); }
    }

    private static int? GetGestationExitWeek(GestationFlowKind gestationFlowKind, BatchExitKind batchExitKindId, int? numberWeek)
    {
      int? ret = null;
      switch (gestationFlowKind)
      {
        case GestationFlowKind.Mixed:
        case GestationFlowKind.AllExits:
          ret = numberWeek;
          break;
        case GestationFlowKind.Closing:
          if (batchExitKindId == BatchExitKind.Preg_Mort
            || batchExitKindId == BatchExitKind.Preg_Reformee
            || batchExitKindId == BatchExitKind.Preg_Vendue
            || batchExitKindId == BatchExitKind.Preg_Abattue)
          {
            ret = numberWeek;
          }
          break;
        case GestationFlowKind.Closing_MPT:
          if (batchExitKindId == BatchExitKind.Preg_AutresNaisseurs)
          {
            ret = numberWeek;
          }
          break;
        case GestationFlowKind.Opening_Oestrus:
          if (batchExitKindId == BatchExitKind.Ovocyte_ChaleuresConstatees
            || batchExitKindId == BatchExitKind.Ovocyte_Saillie)
          {
            ret = numberWeek;
          }
          break;
        default:
          break;
      }
      return ret;
    }

    /// <summary>
    /// Nom du genre de sortie de lot.
    ///</summary>
    public string BatchExitKindName
    {
      get { return EnumHelper.GetResourceString(BatchExitKindId); }
    }

    #endregion
  }
}
