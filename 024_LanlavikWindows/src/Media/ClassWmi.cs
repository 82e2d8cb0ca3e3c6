namespace Lanlavik.Windows.Media
{
  /// <summary>
  /// classe Wmi
  /// </summary>
  internal enum ClassWmi
  {
    ///informations système d'exploitation
    Win32_OperatingSystem = 0,
    ///informations processeur
    Win32_Processor = 1,
    ///informations carte graphique active
    Win32_VideoController = 2
  }
}
