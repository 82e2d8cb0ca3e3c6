/*
 * Reads the whole request stream as text, parses it as JSON into an import object with custom
 * converters, and passes that object to an import manager. Parse failures, whether reported by the
 * helper's flag or thrown, become a business error in the response and a trace line instead of an
 * exception. An empty body skips both steps and returns a success result.
 */
using System;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.ServiceModel;
using Lanlavik.Diagnostics;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.ServiceModel.Web;
using Lanlavik.Porc.Core.Common.Repositories.Imports;

namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    public class ImportRepositoryServiceStreaming : ServiceBase, IImportRepositoryServiceStreaming
    {
        #region ============ MEMBRES PUBLICS ============

        /// <summary>
        /// Importe un flux données sur un référentiel
        /// </summary>
        public ResponseBase ImportStream(ImportRepositoryStreamParameter parameter)
        {
            if (parameter == null)
            {
                // A missing parameter throws, unlike parse failures, which come back inside the
                // response.
                throw new ArgumentNullException("parameter");
            }

            ResponseBase response = new ResponseBase();
            response.Br = new BusinessResult();

            ImportRepository importData = null;
            string importStr = string.Empty;
            // Disposing the reader also closes the caller's input stream.
            using (StreamReader sr = new StreamReader(parameter.InStream))
            {
                importStr = sr.ReadToEnd();

                // With an empty body, importData stays null and no import is attempted.
                if (!string.IsNullOrEmpty(importStr))
                {
                    bool deserializeSuccess = true;
                    string deserializationError = string.Empty;
                    try
                    {
                        importData = JsonHelper.Deserialize<ImportRepository>(importStr, ImportRepositoryHelper.GetJavascriptConverters(), out deserializeSuccess, out deserializationError);
                    }
                    catch (Exception ex)
                    {
                        // Any other exception is recorded as a parse error too, and the import
                        // data stays null.
                        deserializeSuccess = false;
                        // A message the helper already set before throwing is kept; only otherwise
                        // is the exception's own message used.
                        if (string.IsNullOrEmpty(deserializationError))
                        {
                            deserializationError = ex.Message;
                        }
                    }
                    // A parse error does not throw: the helper reports it through the flag.
                    if (!deserializeSuccess)
                    {
                        response.Br.AddError(BusinessErrorKindsCore.ImportRepository.DeserializationError, "Core.Common.Repositories.ImportRepository.DeserializationError", deserializationError);
                        Trace.WriteLine("Erreur de désérialisation d'un flux référentiel : " + deserializationError);
                    }
                }

                // An error recorded above blocks the import.
                if (response.Br.IsSuccess)
                {
                    if (importData != null)
                    {
                        // The manager's result replaces the whole response result, so its errors
                        // or success are what the caller sees.
                        response.Br = new ImportRepositoryManager().ImportRepositoryData(importData);
                    }
                }
            }

            return response;
        }

        #endregion ============ MEMBRES PUBLICS ============
    }
}
