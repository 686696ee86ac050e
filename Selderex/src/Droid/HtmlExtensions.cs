/*
 * Loads a status page into a WebView and adds a stylesheet link for the current language. The page
 * HTML comes from StatusInfo by its display text. The stylesheet path comes from a table keyed by
 * the runtime type of Localization.Current.
 */
using System.Collections.Generic;
using Android.Webkit;
using Selderex.Data;

namespace Selderex.Droid
{
	public static class HtmlExtensions
	{
		const string HtmlPath = "file:///android_asset/Status/";
		const string StyleBlock = "</style>";
		const string StylePathPattern = "file:///android_asset/Status/style_{0}.css";

		static readonly Dictionary<System.Type,string> Languages;

		public static void LoadStatusPage(this WebView webView, string status)
		{
			var page = StatusInfo.StatusDictionary[status].Page;
			// Only the five listed language types have a stylesheet; any other type throws
			// KeyNotFoundException here.
			var insert = string.Format("<link rel='stylesheet' href='{0}' />", Languages[Localization.Current.GetType()]);
			var index = page.IndexOf(StyleBlock);
			// The link goes right after the first closing style tag, so the page must contain one.
			// For example, French inserts a link to style_fre.css at that point.
			page = page.Insert(index + StyleBlock.Length, insert);
			webView.LoadDataWithBaseURL(HtmlPath, page, "text/html", "UTF-8", null);
		}

		static HtmlExtensions()
		{
			Languages = new Dictionary<System.Type, string>
			{
				{typeof(EnglishLanguage), string.Format(StylePathPattern, "eng")},
				{typeof(FrenchLanguage), string.Format(StylePathPattern, "fre")},
				{typeof(GermanLanguage), string.Format(StylePathPattern, "ger")},
				{typeof(ItalianLanguage), string.Format(StylePathPattern, "ita")},
				{typeof(PolishLanguage), string.Format(StylePathPattern, "pol")},
			};
		}
	}
}
