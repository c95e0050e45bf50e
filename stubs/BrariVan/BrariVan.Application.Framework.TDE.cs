// Stand-in for the BrariVan Technician Client host framework (BrariVan.Application.Framework.AOM): TDE's dialogs and explorer state.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>Answers a dialog in place of the user: gets what the dialog would show, returns the button chosen.</summary>
    public delegate DialogResult DialogAnswer(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);

    public partial class TDE
    {
        /// <summary>
        /// When set, TDE's dialogs are not shown: this gives their answer (a test sets it). When null, a message box
        /// asks the user; outside a running program (no message loop) nobody could answer, so the dialog throws instead.
        /// </summary>
        public static DialogAnswer AnswerDialogs { get; set; }

        /// <summary>
        /// True from a message loop's first idle moment until the thread's loop exits. Mono's Application.MessageLoop
        /// turns false whenever a nested (modal) loop ends, although the main window's loop still runs.
        /// </summary>
        private static bool _loopRuns;

        static TDE()
        {
            System.Windows.Forms.Application.Idle += delegate { _loopRuns = true; };
            System.Windows.Forms.Application.ThreadExit += delegate { _loopRuns = false; };
        }

        /// <summary>Shows an error dialog for an exception: its error code's message when it carries one, else its message.</summary>
        public static void ShowErrorDialog(Exception exception)
        {
            BaseException baseException = exception as BaseException;
            string text = baseException != null && baseException.ErrorCode != null
                ? baseException.Message + " (" + baseException.ErrorCode.Code + ")"
                : exception.GetType().Name + ": " + exception.Message;
            Ask(text, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, exception);
        }

        /// <summary>Shows the error dialog of a command's error code, with what went wrong underneath.</summary>
        internal static void ShowErrorDialog(ErrorCode code, Exception exception)
        {
            string text = code.DefaultMessage + " (" + code.Code + ")" + Environment.NewLine + Environment.NewLine + exception.Message;
            Ask(text, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, exception);
        }

        private static DialogResult Ask(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, Exception cause = null)
        {
            DialogAnswer answer = AnswerDialogs;
            if (answer != null) return answer(text, caption, buttons, icon);
            if (!System.Windows.Forms.Application.MessageLoop && !_loopRuns)
                throw new InvalidOperationException("No one can answer the dialog \"" + text + "\" outside a running program; set TDE.AnswerDialogs.", cause);
            IWin32Window owner = ActiveExplorer is IWindow ? ((IWindow)ActiveExplorer).ParentForm : null;
            return owner != null
                ? MessageBox.Show(owner, text, caption, buttons, icon)
                : MessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>Tells the client that the technician's preferences changed (OnTechPreferencesChanged).</summary>
        internal static void RaiseTechPreferencesChanged()
        {
            EventHandler<TechPreferencesEventArgs> handler = OnTechPreferencesChanged;
            if (handler != null) handler(null, new TechPreferencesEventArgs());
        }

        /// <summary>True when the explorer is the active one and its window is on the screen.</summary>
        private static bool IsShowing(IExplorer explorer)
        {
            if (explorer == null || !ReferenceEquals(explorer, ActiveExplorer) || !explorer.IsActive) return false;
            IWindow window = explorer as IWindow;
            Form form = window == null ? null : window.ParentForm;
            return form != null && form.Visible && form.WindowState != FormWindowState.Minimized;
        }

        internal static void RaiseBeforeActiveExplorerChanged(IExplorer explorer)
        {
            EventHandler<ExplorerEventArgs> handler = BeforeActiveExplorerChanged;
            if (handler != null) handler(null, new ExplorerEventArgs(explorer));
        }

        /// <summary>The message of a WarningId/InformationId value (its Description).</summary>
        internal static string GetMessage(Enum id)
        {
            FieldInfo field = id.GetType().GetField(id.ToString());
            DescriptionAttribute description = field == null ? null
                : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description != null ? description.Description : id.ToString();
        }

        internal static string FormatText(string text, object[] args)
        {
            if (args == null || args.Length == 0) return text;
            try
            {
                return string.Format(CultureInfo.CurrentCulture, text, args);
            }
            catch (FormatException)
            {
                return text;
            }
        }
    }
}
