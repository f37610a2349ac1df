// Stand-in for the Infragistics control library: the formatted link label (Infragistics.Win.FormattedLinkLabel).
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
    public enum TreatValueAs { Text, FormattedText, URL }

    public class LinkClickedEventArgs : EventArgs
    {
        public LinkClickedEventArgs(string linkText) { LinkText = linkText; }
        public string LinkText { get; private set; }
    }

    public delegate void LinkClickedEventHandler(object sender, LinkClickedEventArgs e);

    // A link label: Value may hold <a href="...">text</a> markup (other tags are dropped) or, as URL, be one link.
    public class UltraFormattedLinkLabel : LinkLabel
    {
        string value;
        Appearance appearance;

        public Appearance Appearance { get { return AppearanceHost.Get(ref appearance, OnAppearanceChanged); } set { AppearanceHost.Set(ref appearance, value, OnAppearanceChanged); } }
        /// <summary>
        /// LinkAppearance, HotTrackLinkAppearance and VisitedLinkAppearance are only stored, so
        /// links keep the plain LinkLabel colours instead of taking these appearances as in the
        /// library.
        /// </summary>
        public Appearance LinkAppearance { get; set; }
        public Appearance HotTrackLinkAppearance { get; set; }
        public Appearance VisitedLinkAppearance { get; set; }
        public TextRenderingMode TextRenderingMode { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public string BaseURL { get; set; }
        public TreatValueAs TreatValueAs { get; set; }
        public new event LinkClickedEventHandler LinkClicked;

        public string Value
        {
            get { return value; }
            set { this.value = value; ShowValue(); }
        }

        void ShowValue()
        {
            Links.Clear();
            string v = value ?? string.Empty;
            if (TreatValueAs == TreatValueAs.URL) { Text = v; if (v.Length > 0) Links.Add(0, v.Length, Url(v)); return; }
            var text = new StringBuilder();
            var links = new System.Collections.Generic.List<LinkLabel.Link>();
            int last = 0;
            foreach (Match m in Regex.Matches(v, "<a\\s+href\\s*=\\s*[\"']([^\"']*)[\"'][^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                text.Append(Plain(v.Substring(last, m.Index - last)));
                string caption = Plain(m.Groups[2].Value);
                links.Add(new LinkLabel.Link(text.Length, caption.Length, Url(m.Groups[1].Value)));
                text.Append(caption);
                last = m.Index + m.Length;
            }
            text.Append(Plain(v.Substring(last)));
            Text = text.ToString();
            foreach (LinkLabel.Link link in links) Links.Add(link);
        }

        static string Plain(string s) { return System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(s, "<br\\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", string.Empty)); }

        string Url(string href) { return string.IsNullOrEmpty(BaseURL) || href.Contains(":") ? href : BaseURL + href; }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            e.Link.Visited = true;
            LinkClicked?.Invoke(this, new LinkClickedEventArgs(e.Link.LinkData as string));
        }

        void OnAppearanceChanged(object sender, EventArgs e) { AppearanceHost.Apply(this, appearance); }
    }
}
