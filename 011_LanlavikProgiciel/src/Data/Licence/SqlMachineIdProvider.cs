/*
 * Reads a machine identifier from the protection database by running a SQL script stored as an
 * embedded resource and parsing its scalar result as a Guid. Database, format and overflow errors
 * are caught and reported as a critical violation in the returned BusinessResult, with Guid.Empty
 * returned instead.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.Internal;

namespace Lanlavik.Progiciel.Data.Licence
{
    public static class SqlMachineIdProvider
    {
        public static Guid GetMachineId(out BusinessResult br)
        {
            br = new BusinessResult();
            String error = String.Empty;
            try
            {
                using (Connect database = new InternalProtection.InternalProtectionConnect())
                {
                    database.Open();
                    // The script text is read from the assembly's manifest resources, so it ships
                    // inside the binary.
                    using (StreamReader reader = new StreamReader(
                      Assembly.GetExecutingAssembly().
                        GetManifestResourceStream("Lanlavik.Progiciel.Data.Licence.Ressources.RegReadMachineId.sql")))
                    {
                        using (var command = database.CreateSqlCommand(reader.ReadToEnd()))
                        {
                            // The first column of the first row is turned into text and parsed;
                            // text that is not a Guid raises FormatException, which is caught
                            // below.
                            return new Guid(command.ExecuteScalar().ToString());
                        }
                    }
                }
            }
            catch (SqlHelperException e)
            {
                error = e.Message;
            }
            catch (SqlException e)
            {
                error = e.Message;
            }
            catch (FormatException e)
            {
                error = e.Message;
            }
            catch (OverflowException e)
            {
                error = e.Message;
            }

            // Reached only after one of the caught exceptions; error carries its message into the
            // violation.
            br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.GetComputerIdError,
              BusinessViolationLevel.Critical, ResourceTypes.UserProtectionIdentifierFormat, error);

            return Guid.Empty;
        }


    }
}
