namespace A
{
 using System;
 using System.CodeDom.Compiler;
 using System.ComponentModel;
 using System.Diagnostics;
 using System.Globalization;
 using System.Resources;

 [DebuggerNonUserCode][GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
 internal sealed class CountryResources
 {
  private static System.Resources.ResourceManager resourceMan;
  private static System.Globalization.CultureInfo resourceCulture;

  internal CountryResources()
  {
  }

  [EditorBrowsable(EditorBrowsableState.Advanced)]
  internal static System.Resources.ResourceManager ResourceManager
  {
   get
   {
    if (object.ReferenceEquals(CountryResources.resourceMan, null))
    {
     var resourceManager = new System.Resources.ResourceManager(CA.P(64595 ), typeof(CountryResources).Assembly);
     CountryResources.resourceMan = resourceManager;
    }
    return CountryResources.resourceMan;
   }
  }

  [EditorBrowsable(EditorBrowsableState.Advanced)]
  internal static System.Globalization.CultureInfo Culture
  {
   get { return CountryResources.resourceCulture; }
   set { CountryResources.resourceCulture = value; }
  }

  internal static String Australia { get { return HV.P().GetString(CA.P(64604 ), CountryResources.resourceCulture); } }
  internal static String Austria { get { return HV.P().GetString(CA.P(64623 ), CountryResources.resourceCulture); } }
  internal static String Belgium { get { return HV.P().GetString(CA.P(64638 ), CountryResources.resourceCulture); } }
  internal static String Denmark { get { return HV.P().GetString(CA.P(64653 ), CountryResources.resourceCulture); } }
  internal static String Eire { get { return HV.P().GetString(CA.P(64668 ), CountryResources.resourceCulture); } }
  internal static String Finland { get { return HV.P().GetString(CA.P(64677 ), CountryResources.resourceCulture); } }
  internal static String France { get { return HV.P().GetString(CA.P(64692 ), CountryResources.resourceCulture); } }
  internal static String Germany { get { return HV.P().GetString(CA.P(64705 ), CountryResources.resourceCulture); } }
  internal static String Greece { get { return HV.P().GetString(CA.P(64720 ), CountryResources.resourceCulture); } }
  internal static String Italy { get { return HV.P().GetString(CA.P(64733 ), CountryResources.resourceCulture); } }
  internal static String Luxembourg { get { return HV.P().GetString(CA.P(64744 ), CountryResources.resourceCulture); } }
  internal static String Netherlands { get { return HV.P().GetString(CA.P(64765 ), CountryResources.resourceCulture); } }
  internal static String Portugal { get { return HV.P().GetString(CA.P(64788 ), CountryResources.resourceCulture); } }
  internal static String Spain { get { return HV.P().GetString(CA.P(64805 ), CountryResources.resourceCulture); } }
  internal static String Sweden { get { return HV.P().GetString(CA.P(64816 ), CountryResources.resourceCulture); } }
  internal static String UnitedKingdom { get { return HV.P().GetString(CA.P(64829 ), CountryResources.resourceCulture); } }
 };

 [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")][DebuggerNonUserCode]
 internal sealed class TimelineResources
 {
  private static System.Resources.ResourceManager resourceMan;
  private static System.Globalization.CultureInfo resourceCulture;

  internal TimelineResources()
  {
  }

  [EditorBrowsable(EditorBrowsableState.Advanced)]
  internal static System.Resources.ResourceManager ResourceManager
  {
   get
   {
    if (object.ReferenceEquals(TimelineResources.resourceMan, null))
    {
     var resourceManager = new System.Resources.ResourceManager(CA.P(64856 ), typeof(TimelineResources).Assembly);
     TimelineResources.resourceMan = resourceManager;
    }
    return TimelineResources.resourceMan;
   }
  }

  [EditorBrowsable(EditorBrowsableState.Advanced)]
  internal static System.Globalization.CultureInfo Culture
  {
   get { return TimelineResources.resourceCulture; }
   set { TimelineResources.resourceCulture = value; }
  }

  internal static String LockCurvePoint { get { return VV.P().GetString(CA.P(64865 ), TimelineResources.resourceCulture); } }
  internal static String LockTimeline { get { return VV.P().GetString(CA.P(64894 ), TimelineResources.resourceCulture); } }
  internal static String NoDynamicScene { get { return VV.P().GetString(CA.P(64919 ), TimelineResources.resourceCulture); } }
  internal static String NotValidError { get { return VV.P().GetString(CA.P(64948 ), TimelineResources.resourceCulture); } }
  internal static String UnlockCurvePoint { get { return VV.P().GetString(CA.P(64975 ), TimelineResources.resourceCulture); } }
  internal static String UnlockTimeline { get { return VV.P().GetString(CA.P(65008 ), TimelineResources.resourceCulture); } }
 };

 [DebuggerNonUserCode][GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
 internal sealed class PlayerResources
 {
  private static System.Resources.ResourceManager resourceMan;
  private static System.Globalization.CultureInfo resourceCulture;

  internal PlayerResources()
  {
  }

  [EditorBrowsable(EditorBrowsableState.Advanced)]
  internal static System.Resources.ResourceManager ResourceManager
  {
   get
   {
    if (object.ReferenceEquals(PlayerResources.resourceMan, null))
    {
     var resourceManager = new System.Resources.ResourceManager(CA.P(65037 ), typeof(PlayerResources).Assembly);
     PlayerResources.resourceMan = resourceManager;
    }
    return PlayerResources.resourceMan;
   }
  }

  [EditorBrowsable(EditorBrowsableState.Advanced)]
  internal static System.Globalization.CultureInfo Culture
  {
   get { return PlayerResources.resourceCulture; }
   set { PlayerResources.resourceCulture = value; }
  }

  internal static String EndTip { get { return EV.P().GetString(CA.P(65046 ), PlayerResources.resourceCulture); } }
  internal static String NextTip { get { return EV.P().GetString(CA.P(65059 ), PlayerResources.resourceCulture); } }
  internal static String PauseTip { get { return EV.P().GetString(CA.P(65074 ), PlayerResources.resourceCulture); } }
  internal static String PlayTip { get { return EV.P().GetString(CA.P(65091 ), PlayerResources.resourceCulture); } }
  internal static String PrevTip { get { return EV.P().GetString(CA.P(65106 ), PlayerResources.resourceCulture); } }
  internal static String RecordTip { get { return EV.P().GetString(CA.P(65121 ), PlayerResources.resourceCulture); } }
  internal static String StartTip { get { return EV.P().GetString(CA.P(65140 ), PlayerResources.resourceCulture); } }
  internal static String StopTip { get { return EV.P().GetString(CA.P(65157 ), PlayerResources.resourceCulture); } }
 };
}
