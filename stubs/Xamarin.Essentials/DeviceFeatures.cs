// Stand-in for Xamarin.Essentials (Share, Browser, Launcher, Clipboard, Email): each keeps what it was asked.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException()
        {
        }

        public FeatureNotSupportedException(string message) : base(message)
        {
        }
    }

    public class ShareRequestBase
    {
        public string Title { get; set; }
    }

    public class ShareTextRequest : ShareRequestBase
    {
        public string Uri { get; set; }
        public string Text { get; set; }
    }

    public class ShareFileRequest : ShareRequestBase
    {
        public ShareFile File { get; set; }
    }

    public class ShareFile
    {
        public ShareFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }

    public static class Share
    {
        public static ShareRequestBase LastRequest { get; private set; }

        public static Task RequestAsync(ShareTextRequest request) => Keep(request);

        public static Task RequestAsync(ShareFileRequest request) => Keep(request);

        private static Task Keep(ShareRequestBase request)
        {
            LastRequest = request;
            return Task.CompletedTask;
        }
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Browser
    {
        public static List<Uri> Opened { get; } = new List<Uri>();

        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            Opened.Add(uri);
            return Task.CompletedTask;
        }
    }

    public static class Launcher
    {
        public static List<Uri> Asked { get; } = new List<Uri>();

        // No other apps are installed here, so nothing can open the uri.
        public static Task<bool> TryOpenAsync(Uri uri)
        {
            Asked.Add(uri);
            return Task.FromResult(false);
        }
    }

    public static class Clipboard
    {
        public static string Text { get; private set; }

        public static Task SetTextAsync(string text)
        {
            Text = text;
            return Task.CompletedTask;
        }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<string> To { get; set; }
    }

    public static class Email
    {
        public static EmailMessage LastMessage { get; private set; }

        /// <summary>
        /// This never throws; Essentials raises FeatureNotSupportedException when the device has no
        /// email client.
        /// </summary>
        public static Task ComposeAsync(EmailMessage message)
        {
            LastMessage = message;
            return Task.CompletedTask;
        }
    }
}
