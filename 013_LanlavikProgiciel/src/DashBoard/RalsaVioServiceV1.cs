/*
 * Serves dashboard messages to a calling application by forwarding its framework details to the
 * RalsaVio reader SOAP service, then filtering the reply by the caller's licence state.
 * GetMessages builds the request and fetches the raw messages. Only when some come back does it
 * ask CheckUser for the user's status, which decides whether the caller gets one generated
 * red-zone warning, nothing, or the converted messages. ConvertEAMessageCIToDashBoardMessageV1
 * maps each raw message and its actions into the dashboard contract, re-serializing the arguments
 * of three action types. Exceptions raised in the try block are logged and reported through
 * ErrorId and ErrorMessage rather than rethrown.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Data.DashBoard;
using Lanlavik.Progiciel.RalsaVioReaderService;
using Lanlavik.Progiciel.Web.Data.RalsaVio;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.Configuration;
using System.ServiceModel;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel.Channels;

namespace Lanlavik.Progiciel.DashBoard
{
  /// <summary>
  /// Implémentation du service de récupération des messages sur RalsaVio sous forme de web service
  /// </summary>
  public class RalsaVioServiceV1 : ServiceBase, IRalsaVioServiceV1
  {
    /// <summary>
    /// Implémentation de la méthode de récupérations des messages
    /// </summary>
    /// <param name="requestFrameworkInfos">Informations du framework demandeur</param>
    /// <param name="requestApplicationInfos">Informations de l'application demandeur</param>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public SimpleBusinessResult<IList<DashBoardMessageV1>> GetMessages(RequestFrameworkInfosV1 requestFrameworkInfos, RequestApplicationInfosV1 requestApplicationInfos)
    {
      // The result is created before the try block so that the catch block can fill in its error
      // fields and a result is still returned.
      SimpleBusinessResult<IList<DashBoardMessageV1>> result = new SimpleBusinessResult<IList<DashBoardMessageV1>>();
      // Starts empty and is replaced or filled only in the status branches below, so an exception
      // thrown before those branches leaves it empty and the error result carries an empty list.
      List<DashBoardMessageV1> messages = new List<DashBoardMessageV1>();

      try
      {
        // Récupération des messages
        string urlServiceRalsaVio = ConfigurationManager.AppSettings["URLWebServiceRalsaVioReader"];
        // A new SOAP client is built on every call, using a default BasicHttpBinding and the
        // endpoint read from the URLWebServiceRalsaVioReader app setting. The same client is later
        // passed to CheckUser.
        RalsaVioReaderService.RalsaVioReaderSoapClient serviceDRI = new RalsaVioReaderService.RalsaVioReaderSoapClient(new BasicHttpBinding(), new EndpointAddress(urlServiceRalsaVio));
        
        string productId = requestFrameworkInfos.PluginProductId;
        int productVersionMajor = requestFrameworkInfos.ApplicationVersion.Major;
        int productVersionMinor = requestFrameworkInfos.ApplicationVersion.Minor;
        int productVersionBuild = requestFrameworkInfos.ApplicationVersion.Build;
        string language = requestFrameworkInfos.Language;
        // Local server time, not UTC, is sent as the request date.
        DateTime dateDemand = DateTime.Now;
        // Set to false here, so this request never asks for silent messages to be filtered out.
        bool filterSilentMsg = false;

        FrameworkInfos frameworkInfos = new FrameworkInfos();
        frameworkInfos.ProductId = productId;
        frameworkInfos.ProductVersionMajor = productVersionMajor;
        frameworkInfos.ProductVersionMinor = productVersionMinor;
        frameworkInfos.ProductVersionBuild = productVersionBuild;
        frameworkInfos.Language = language;
        frameworkInfos.DateDemand = dateDemand;
        frameworkInfos.FilterSilentMsg = filterSilentMsg;
        // The caller's ClientId is sent in the reader's CodeGisa field.
        frameworkInfos.CodeGisa = requestFrameworkInfos.ClientId;
        frameworkInfos.ApplicationName = requestFrameworkInfos.ApplicationName;
        frameworkInfos.IdentificationKind = requestFrameworkInfos.IdentificationKind;
        frameworkInfos.OSVersion = requestFrameworkInfos.OSVersion;
        frameworkInfos.OSPlatform = requestFrameworkInfos.OSPlatform;
        frameworkInfos.DomainId = requestFrameworkInfos.DomainId;

        // The caller's remote IP is passed along so that the reader service receives the original
        // client address. It is an empty string when there is no WCF operation context.
        EAMessageCI[] EAMessageCIList = serviceDRI.GetMessages(requestApplicationInfos.Infos, frameworkInfos, GetRemoteIp());

        // The licence check is skipped when the reader returns no messages, so an empty reply
        // yields an empty list without any user verification call.
        if (EAMessageCIList.Length > 0)
        {
          UserStatus userStatus = CheckUser(requestFrameworkInfos.ApplicationName, requestFrameworkInfos.ClientId, requestFrameworkInfos.IdentificationKind, serviceDRI);
          // The red-zone status takes precedence: the reader's messages are dropped and replaced
          // by one generated message whose title and content come from framework resources.
          if (userStatus == UserStatus.RedZone)
          {
            string redZoneTitle = FrameworkResources.Instance.GetString("DashBoard.DashBoardForm.RedZoneLicenseMessageTitle");
            string redZoneContent = FrameworkResources.Instance.GetString("DashBoard.DashBoardForm.RedZoneLicenseMessageContent");

            // A fresh Guid gives the generated message a new Id on each call, and Important is set
            // so that the message is flagged for the client.
            DashBoardMessageV1 redZoneMessage = new DashBoardMessageV1
                                                                      {
                                                                        Id = Guid.NewGuid().ToString(),
                                                                        Title = redZoneTitle,
                                                                        Content = redZoneContent,
                                                                        Important = true,
                                                                        DisplayContext = DisplayContextV1.NONE,
                                                                        SendDate = DateTime.Now
                                                                      };
            messages.Add(redZoneMessage);
          }
          else if (userStatus == UserStatus.NotActiveConvention)
          {
            // A user without an active convention receives no messages, even when the reader
            // returned some.
            messages = new List<DashBoardMessageV1>();
          }
          else if (userStatus == UserStatus.ActiveConvention)
          {
            // The reader's messages are passed on, after conversion to the dashboard contract,
            // only when the convention is active.
            messages = ConvertEAMessageCIToDashBoardMessageV1(EAMessageCIList);
          }
        }
      }
      catch (Exception exception)
      {
        // Logs the exception together with the caller's IP, then the serialized request objects,
        // all at error level.
        Trace.Write(exception, "Remote ip address = " + GetRemoteIp(), TraceLevel.Error);
        Trace.WriteLine("RequestFrameworkInfos : " + requestFrameworkInfos.SerializeObject(), TraceLevel.Error);
        Trace.WriteLine("RequestApplicationInfos : " + requestApplicationInfos.Infos, TraceLevel.Error);
        
        // ErrorId -1 marks failure, and the exception text is passed to the caller. The
        // NotSupportedException that CheckUser raises for an unknown identification kind also ends
        // up here.
        result.ErrorId = -1;
        result.ErrorMessage = exception.Message;
      }

      // Value is set on both the success path and the failure path.
      result.Value = messages;

      return result;
    }

    /// <summary>
    /// Retourne l'adresse IP de l'appelant
    /// </summary>
    /// <returns>Adresse IP de l'appelant</returns>
    private static string GetRemoteIp()
    {
      // Récupération de l'@ip de l'appelant
      if (OperationContext.Current != null)
      {
        // The caller's address is read from the remote endpoint property of the incoming message.
        OperationContext op = OperationContext.Current;
        MessageProperties messageProperties = op.IncomingMessageProperties;
        RemoteEndpointMessageProperty endpointProperty = messageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
        return endpointProperty.Address;
      }

      // Outside a WCF operation there is no incoming message, so an empty string is returned as
      // the address.
      return "";
    }

    /// <summary>
    /// Convert a table of <see cref="EAMessageCI"/> into a list of <see cref="DashBoardMessageV1"/>.
    /// </summary>
    /// <param name="messages">EAMessageCI table to convert</param>
    /// <returns>List of <see cref="DashBoardMessageV1"/></returns>
    private static List<DashBoardMessageV1> ConvertEAMessageCIToDashBoardMessageV1(EAMessageCI[] messages)
    {
      List<DashBoardMessageV1> dashBoardMessages = new List<DashBoardMessageV1>();
      foreach (EAMessageCI message in messages)
      {
        MessageFrameworkInfos frameworkInfos = new MessageFrameworkInfos();
        // FrameworkInfos arrives as XML and is parsed to obtain the content, the importance flag
        // and the display context, which are not top-level fields of the raw message.
        frameworkInfos.LoadWithXml(message.FrameworkInfos);

        // Id, title and send date come from the raw message, and the rest comes from the parsed
        // XML. DisplayContext is cast by its numeric value, so both enumerations must keep
        // matching numbers.
        DashBoardMessageV1 dashBoardMessage = new DashBoardMessageV1
                                              {
                                                Id = message.GuidMessage,
                                                Title = message.Lib,
                                                Content = frameworkInfos.Content,
                                                Important = frameworkInfos.ImportantMessage,
                                                DisplayContext = (DisplayContextV1) frameworkInfos.DisplayContext,
                                                SendDate = message.DateOp
                                              };

        foreach (EAMessageCIAction action in message.Actions)
        {
          // By default the action's raw Info string is passed through unchanged. Only the three
          // action types handled below replace it with a serialized arguments object.
          string arguments = action.Info;
          switch (action.ActionType)
          {
            case MessageActionType.ActionType_OpenWebURL:
              InfoActionUrl actionUrl = new InfoActionUrl();
              // For URL actions the target URL is read from the Info XML, whereas the two download
              // cases below take it from action.Url.
              actionUrl.LoadWithXml(action.Info);

              // new Uri throws on a malformed URL, which aborts the whole GetMessages call and
              // sends it to the catch block.
              arguments = new ActionOpenWebUrlArguments { WebUrl = new Uri(actionUrl.Url) }.SerializeObject();
              break;
            case MessageActionType.ActionType_DownloadFileAndExecute:
              InfoActionApplicationFile downloadAndExecuteArguments = new InfoActionApplicationFile();
              downloadAndExecuteArguments.LoadWithXml(action.Info);

              // File type and the BellaTroTreatmentOnce flag come from the Info XML, while the
              // file URL comes from action.Url.
              arguments = new ActionDownloadFileAndExecuteArguments { FileType = downloadAndExecuteArguments.FileType, FileUrl = new Uri(action.Url), BellaTroTreatmentOnce = downloadAndExecuteArguments.BellaTroTreatmentOnce }.SerializeObject();
              break;
            case MessageActionType.ActionType_DownloadFileAndOpenShell:
              // Only the URL is kept; Info is not read for this action type.
              arguments = new ActionDownloadFileAndOpenShellArguments { FileUrl = new Uri(action.Url) }.SerializeObject();
              break;
          }
          // ActionTypeId takes the action's GuidAction and Title takes its Lib.
          dashBoardMessage.Actions.Add(new DashBoardActionV1
                                       {
                                         ActionId = action.ActionId,
                                         ActionTypeId = action.GuidAction,
                                         Title = action.Lib,
                                         Arguments = arguments
                                       });
        }
        dashBoardMessages.Add(dashBoardMessage);
      }
      return dashBoardMessages;
    }

    /// <summary>
    /// Outcome of CheckUser, which GetMessages uses to choose between passing the messages on,
    /// suppressing them, or sending the red-zone warning.
    /// </summary>
    private enum UserStatus
    {
      ActiveConvention,
      NotActiveConvention,
      RedZone
    }

    /// <summary>
    /// Vérifie si l'utilisateur a une licence active en red zone
    /// </summary>
    /// <param name="applicationName">Nom de l'application</param>
    /// <param name="clientId">Identifiant unique d'un client connu RalsaVio par exemple GISA ou ISADEV</param>
    /// <param name="identificationKind">Mode d'identification d'un client RalsaVio</param>
    /// <param name="serviceDRI">Service</param>
    /// <returns>retourne <i>UserStatus.RedZone</i> si l'utilisateur a une licence active redzone</returns>
    /// <returns>retourne <i>UserStatus.ActiveConvention</i> si l'utilisateur a une convention active</returns>
    /// <returns>retourne <i>UserStatus.NotActiveConvention</i> si l'utilisateur n'a pas une convention active</returns>
    private static UserStatus CheckUser(string applicationName, string clientId, int identificationKind, RalsaVioReaderSoapClient serviceDRI)
    {
      bool inRedZone;
      UserState userState;
      string message;
      
      // The identification kind selects the verification call. Kind 0 passes the application name
      // parsed as an invariant-culture integer, so a non-numeric name throws FormatException here.
      if (identificationKind == 0)
      {
        serviceDRI.VerifyUser(clientId, int.Parse(applicationName, CultureInfo.InvariantCulture), out inRedZone, out userState, out message);
      }
      else if (identificationKind == 1)
      {
        // Kind 1 sends the application name as a string.
        serviceDRI.VerifyUserProtection2013(clientId, applicationName, out inRedZone, out userState, out message);
      }
      else
      {
        // Any other kind is rejected, and GetMessages catches the exception and returns it as an
        // error result.
        throw new NotSupportedException("Identification client non reconnu (IdentificationKind = (" + identificationKind.ToString(CultureInfo.InvariantCulture) + ")");
      }

      // The red-zone flag is checked first, so a red-zone user is reported as RedZone whatever its
      // convention state. The message output is not used.
      if (inRedZone)
      {
        return UserStatus.RedZone;
      }

      // Every state other than ActiveConvention counts as not active.
      if (userState != UserState.ActiveConvention)
      {
        return UserStatus.NotActiveConvention;
      }

      return UserStatus.ActiveConvention;
    }
  }
}
