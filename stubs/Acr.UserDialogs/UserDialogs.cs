// Stand-in for Acr.UserDialogs: dialogs are recorded; one with choices stays open until a test answers it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public enum InputType
    {
        Default
    }

    public enum MaskType
    {
        Black,
        Gradient,
        Clear,
        None
    }

    public class PromptResult
    {
        public PromptResult(bool ok, string text)
        {
            Ok = ok;
            Text = text;
        }

        public bool Ok { get; }
        public string Text { get; }
    }

    public interface IUserDialogs
    {
        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
        Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default, CancellationToken? cancelToken = null);
        Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons);
        void ShowLoading(string title = null, MaskType? maskType = null);
        void HideLoading();
        IDisposable Toast(string title, TimeSpan? dismissTimer = null);
    }

    public static class UserDialogs
    {
        private static Android.App.Activity activity;

        public static IUserDialogs Instance { get; } = new UserDialogsImpl();

        public static void Init(Android.App.Activity activity)
        {
            UserDialogs.activity = activity;
        }
    }

    public class Dialog
    {
        private readonly Action<string, string> answered;

        internal Dialog(string kind, string title, string message, bool isOpen, Action<string, string> answered, params string[] buttons)
        {
            Kind = kind;
            Title = title;
            Message = message;
            IsOpen = isOpen;
            this.answered = answered;
            // Null or empty button texts are dropped, so a dialog called without okText has no OK
            // button to answer, while Acr.UserDialogs fills in its default button texts.
            Buttons = buttons.Where(b => !string.IsNullOrEmpty(b)).ToArray();
        }

        public string Kind { get; }
        public string Title { get; }
        public string Message { get; }
        public string[] Buttons { get; }
        public bool IsOpen { get; internal set; }

        // A finger pressing one of the dialog's buttons (and, for a prompt, having typed text).
        public void Answer(string buttonText, string text = null)
        {
            if (!IsOpen || answered == null)
            {
                throw new InvalidOperationException("The " + Kind + " dialog is not waiting for an answer.");
            }
            if (!Buttons.Contains(buttonText))
            {
                throw new ArgumentException("\"" + buttonText + "\" is not a button of this dialog.", nameof(buttonText));
            }
            IsOpen = false;
            answered(buttonText, text);
        }
    }

    public class UserDialogsImpl : IUserDialogs
    {
        public List<Dialog> Dialogs { get; } = new List<Dialog>();

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            // Completes at once and records the alert as already closed, where Acr.UserDialogs
            // completes the task only when the OK button is tapped.
            Dialogs.Add(new Dialog("Alert", title, message, false, null, okText));
            return Task.CompletedTask;
        }

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
        {
            var done = new TaskCompletionSource<bool>();
            // The cancel token is ignored here, while in Acr.UserDialogs cancelling it dismisses
            // the dialog.
            Dialogs.Add(new Dialog("Confirm", title, message, true, (button, text) => done.SetResult(button == okText), okText, cancelText));
            return done.Task;
        }

        public Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default, CancellationToken? cancelToken = null)
        {
            var done = new TaskCompletionSource<PromptResult>();
            Dialogs.Add(new Dialog("Prompt", title, message, true, (button, text) => done.SetResult(new PromptResult(button == okText, text ?? string.Empty)), okText, cancelText));
            return done.Task;
        }

        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
        {
            var done = new TaskCompletionSource<string>();
            string[] offered = new[] { cancel, destructive }.Concat(buttons ?? new string[0]).ToArray();
            Dialogs.Add(new Dialog("ActionSheet", title, null, true, (button, text) => done.SetResult(button), offered));
            return done.Task;
        }

        public void ShowLoading(string title = null, MaskType? maskType = null)
        {
            Dialogs.Add(new Dialog("Loading", title, null, true, null));
        }

        public void HideLoading()
        {
            foreach (Dialog dialog in Dialogs.Where(d => d.Kind == "Loading"))
            {
                dialog.IsOpen = false;
            }
        }

        /// <summary>
        /// dismissTimer is ignored and the toast is recorded as closed at once, while
        /// Acr.UserDialogs shows it until the timer runs out or the returned handle is disposed.
        /// </summary>
        public IDisposable Toast(string title, TimeSpan? dismissTimer = null)
        {
            var toast = new Dialog("Toast", title, null, false, null);
            Dialogs.Add(toast);
            return new Closer(toast);
        }

        private class Closer : IDisposable
        {
            private readonly Dialog dialog;

            public Closer(Dialog dialog)
            {
                this.dialog = dialog;
            }

            public void Dispose()
            {
                dialog.IsOpen = false;
            }
        }
    }
}
