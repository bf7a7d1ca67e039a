// Stands in for the Acr.UserDialogs package (UserDialogs.Instance and the dialog calls the app makes).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public enum InputType
    {
        Default,
        Email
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
        public string Value => Text;
    }

    public interface IUserDialogs
    {
        IDisposable Alert(string message, string title = null, string okText = null);
        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
        Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons);
        Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default, CancellationToken? cancelToken = null);
        void ShowLoading(string title = null);
        void HideLoading();
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new UserDialogsImpl();
    }

    /// <summary>
    /// With nobody to answer: alerts are written out and kept, every question is answered as cancelled.
    /// </summary>
    public class UserDialogsImpl : IUserDialogs
    {
        public List<string> Messages { get; } = new List<string>();
        public string Loading { get; private set; }

        /// <summary>
        /// Disposing does nothing here. In Acr.UserDialogs, disposing what Alert returns dismisses
        /// the dialog.
        /// </summary>
        class Closed : IDisposable
        {
            public void Dispose()
            {
            }
        }

        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            lock (Messages)
                Messages.Add(message);
            Console.WriteLine(string.IsNullOrEmpty(title) ? message : title + ": " + message);
            return new Closed();
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            Alert(message, title, okText);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The task is already complete and cancelToken is ignored. The real dialog completes only
        /// when the user answers or the token cancels.
        /// </summary>
        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
        {
            Alert(message, title, okText);
            return Task.FromResult(false);
        }

        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
        {
            Alert(string.Join(", ", buttons ?? new string[0]), title);
            return Task.FromResult(cancel);
        }

        public Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default, CancellationToken? cancelToken = null)
        {
            Alert(message, title, okText);
            return Task.FromResult(new PromptResult(false, null));
        }

        public void ShowLoading(string title = null) => Loading = title ?? "";

        public void HideLoading() => Loading = null;
    }
}
