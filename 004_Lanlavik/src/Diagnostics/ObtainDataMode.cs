/*
 * Internal choice of how a performance counter reading is obtained.
 */
namespace Lanlavik.Diagnostics
{
    internal enum ObtainDataMode
    {
        NextValue = 0, // NextValue(PerformanceCounter)
        RawValue = 1, // RawValue(PerformanceCounter)    
        DifferentialValue = 2, // NextValue(PerformanceCounter)
    }
}
