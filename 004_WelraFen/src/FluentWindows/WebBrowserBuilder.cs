/*
 * Wraps a fill-docked WebBrowser. After OnLinkClicked is set, each navigation is passed to the
 * handler and cancelled when the handler returns false.
 */
using System;
using System.Windows.Forms;

namespace WelraFen.FluentWindows
{
	public class WebBrowserBuilder : ControlBuilder<WebBrowserBuilder>
	{
		private Func<Uri, bool> linkClickedHandler;
		private readonly WebBrowser webBrowser;

		public WebBrowserBuilder(WebBrowser webBrowser) : base(webBrowser)
		{
			this.webBrowser = webBrowser;
			Dock(DockStyle.Fill);
		}

		public void Navigate(Uri url)
		{
			webBrowser.Navigate(url);
		}

		public void OnLinkClicked(Func<Uri, bool> linkClickedHandler)
		{
			this.linkClickedHandler = linkClickedHandler;
			webBrowser.Navigating += WebBrowserNavigating;
		}

		private void WebBrowserNavigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			// This runs for every navigation, including those started through Navigate.
			e.Cancel = !linkClickedHandler.Invoke(e.Url);
		}
	}
}
