/*
 * Reserves one block of business error identifiers per application code, each obtained from
 * GetNewBaseId with BusinessErrorKinds.ApplicationBase. Every call passes the same width, 1000000,
 * and start offsets that grow by exactly that width, so the requested spans sit side by side. XX
 * asks from 1, MF from 1000001 and PV from 2000001, up to BP from 27000001. The fields are static
 * and are initialized in declaration order when the class is first used.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data
{
  /// <summary>
  /// Adds only static base identifiers on top of BusinessErrorKinds and declares no instance
  /// members.
  /// </summary>
  public class ApplicationsBusinessErrorKinds : BusinessErrorKinds
  {
    /// <summary>
    /// The start offset is 1 rather than 0, so each span starts one past a multiple of 1000000 and
    /// ends on one. XX covers offsets 1 to 1000000, and MF covers 1000001 to 2000000.
    /// </summary>
    public static int XXBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 1, 1000000);
    public static int MFBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 1000001, 1000000);
    public static int PVBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 2000001, 1000000);
    public static int COBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 3000001, 1000000);
    public static int GIBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 4000001, 1000000);
    public static int GCBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 5000001, 1000000);
    public static int PABase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 6000001, 1000000);
    public static int GTBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 7000001, 1000000);
    public static int PRBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 8000001, 1000000);
    public static int CVBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 9000001, 1000000);
    public static int CFGIPBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 10000001, 1000000);
    public static int SUBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 11000001, 1000000);
    public static int GDBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 12000001, 1000000);
    public static int JABase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 13000001, 1000000);
    public static int JBBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 14000001, 1000000);
    public static int APBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 15000001, 1000000);
    public static int VCBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 16000001, 1000000);
    public static int PCBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 17000001, 1000000);
    public static int CCBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 18000001, 1000000);
    public static int POBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 19000001, 1000000);
    public static int TNBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 20000001, 1000000);
    public static int TCBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 21000001, 1000000);
    public static int SDBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 22000001, 1000000);
    public static int ADBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 23000001, 1000000);
    public static int CPBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 24000001, 1000000);
    public static int EPBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 25000001, 1000000);
    /// <summary>
    /// A new application code would continue the pattern at 28000001 with the same width; reusing a
    /// listed offset would make two bases request the same span. The attribute only silences the
    /// analysis warning, and these fields can still be reassigned at run time.
    /// </summary>
    [SuppressMessage(
      "Microsoft.Usage",
      "CA2211:NonConstantFieldsShouldNotBeVisible"
        )]
    public static int KPBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 26000001, 1000000);
    [SuppressMessage(
      "Microsoft.Usage",
      "CA2211:NonConstantFieldsShouldNotBeVisible"
        )]
    public static int BPBase = BusinessErrorKinds.GetNewBaseId(BusinessErrorKinds.ApplicationBase, 27000001, 1000000);
  }
}
