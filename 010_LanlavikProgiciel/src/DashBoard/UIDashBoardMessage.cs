/*
 * UI-side models of a dashboard message and of its actions, filled from service data by the
 * message provider. A message decodes its HTML content and starts unread; IsRead is the only
 * property that stays publicly writable. An action resolves its registered action type once, at
 * construction, to pick up the icon that the view displays.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Web;

using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Progiciel.Data.DashBoard;

namespace Lanlavik.Progiciel.DashBoard
{
    #region UIDashBoardMessage
    /// <summary>
    /// Represents a display message for the view.
    /// </summary>
    public class UIDashBoardMessage
    {
        /// <summary>
        /// UIDashBoardMessage constructor, see the properties to get more explainations.
        /// </summary>
        public UIDashBoardMessage()
        {
        }

        /// <summary>
        /// UIDashBoardMessage constructor, see the properties to get more explainations.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public UIDashBoardMessage(string id, string title, DateTime sendDate, string content, bool important, DisplayContext displayContext, List<UIDashBoardVisualAction> actions)
        {
            Id = id;
            Title = title;
            SendDate = sendDate;
            // Content arrives HTML-encoded and is stored decoded. For example,
            // "&lt;b&gt;Hi&lt;/b&gt;" becomes "<b>Hi</b>".
            Content = HttpUtility.HtmlDecode(content);
            Important = important;
            // Every message built from service data starts unread, whatever its earlier state was.
            // Read state is then kept only by setting IsRead.
            IsRead = false;
            DisplayContext = displayContext;
            // The list passed in is stored as is. The provider fills it after construction through
            // this same reference.
            Actions = actions;
        }

        /// <summary>
        /// Backing field for IsRead. The parameterless constructor leaves it false and all other
        /// properties at their defaults, Actions included.
        /// </summary>
        bool _isRead = false;
        ///<summary>
        ///Get the identifier of the message. Get only.
        ///</summary>
        public string Id { get; private set; }
        ///<summary>
        ///Get the title of the message. Get only.
        ///</summary>
        public string Title { get; private set; }
        ///<summary>
        ///Get the sending date of the message. Get only.
        ///</summary>
        public DateTime SendDate { get; private set; }
        ///<summary>
        ///Get the content of the message. Get only.
        ///</summary>
        public string Content { get; private set; }
        ///<summary>
        ///Get the importance of the message. Get only.
        ///</summary>
        public bool Important { get; private set; }
        ///<summary>
        ///Gets or sets the reading state of the message. Most of thease values are marked at the closing of the view displaying that messag. Could be mark directly in the tray if the message is not opened in the same time. 
        ///</summary>
        public bool IsRead { get { return _isRead; } set { _isRead = value; } }
        ///<summary>
        ///In which the message should be displayed according how work this plugin (consters in a static class called HostContext. Value of "None" means neither Manager, not DashBoard). Get only.
        ///</summary>
        public DisplayContext DisplayContext { get; private set; }
        ///<summary>
        ///Gets List of all actions of the message.
        ///</summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<UIDashBoardVisualAction> Actions { get; private set; }
    }
    #endregion
    #region UIDashBoardVisualAction
    /// <summary>
    /// Represents a display message action for the view.
    /// </summary>
    public class UIDashBoardVisualAction
    {
        /// <summary>
        /// UIDashBoardVisualAction constructor. See the properties to get more descriptions and explainations. 
        /// </summary>
        public UIDashBoardVisualAction()
        {
        }

        /// <summary>
        /// UIDashBoardVisualAction constructor. See the properties to get more descriptions and explainations. 
        /// </summary>
        public UIDashBoardVisualAction(string messageId, int actionId, string actionTypeId, string arguments, string title, DisplayContext executionContext)
        {
            MessageId = messageId;
            ActionId = actionId;
            ActionTypeId = actionTypeId;
            Arguments = arguments;
            Title = title;
            ExecutionContext = executionContext;

            // Resolves an instance of the registered action type only to read its icon. The action
            // is not executed here.
            ObjectContext context = new ObjectContext(null);
            UIDashBoardActionBase actionBase = context.InstanceFor(UIDashBoardActionBase.Description[actionTypeId]);

            // When the type id does not yield an instance, Icon stays null. The parameterless
            // constructor leaves it null as well.
            if (actionBase != null)
                Icon = actionBase.Icon;
        }
        /// <summary>
        /// Message identifier. Identifies the message containing the action. This value should match with a exisiting UIDashBoardMessage.Id value.
        /// </summary>
        public string MessageId { get; set; }
        /// <summary>
        /// Identifier message action. Unquie by DashBoard message.
        /// </summary>
        public int ActionId { get; set; }
        /// <summary>
        /// Action Type identifier. It makes the dictionnary with the name of the method to execute in order to know wich action execution could be use. Observes the ActionTypes list.
        /// </summary>
        public string ActionTypeId { get; set; }
        /// <summary>
        /// Management by the action itself, the arguments of the action will be there. For example: A labels, a URLs or could be ... Is depacketed by the action.
        /// </summary>
        public string Arguments { get; set; }
        /// <summary>
        /// Action icon path in Images. Get only.
        /// </summary>
        public string Icon { get; private set; }
        /// <summary>
        /// Gets or sets action title.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// In which the message should be displayed according how work this plugin (consters in a static class called HostContext. Value of "None" means neither Manager, not DashBoard).
        /// </summary>
        public DisplayContext ExecutionContext { get; set; }
    }
    #endregion

}
