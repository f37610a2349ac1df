using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

#pragma warning disable

namespace A
{
    /// <summary>
    ///   Provides localized content for frequent messages.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal sealed class FrequentMessages
    {
        private static ResourceManager _resourceManager;

        private static CultureInfo _culture;

        internal FrequentMessages()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(_resourceManager, null))
                {
                    ResourceManager manager = new ResourceManager(CA.P(127140)
                                                                   , typeof (FrequentMessages).Assembly);
                    _resourceManager = manager;
                }
                return _resourceManager;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return _culture; }
            set { _culture = value; }
        }

        internal static string CannotBeFound
        {
            get { return AK.P().GetString(CA.P(127149), _culture); }
        }

        internal static string ConvertProject
        {
            get { return AK.P().GetString(CA.P(127176), _culture); }
        }

        internal static string DoYouWantToConvertToLx
        {
            get { return AK.P().GetString(CA.P(127205), _culture); }
        }

        internal static string LxPanelProject
        {
            get { return AK.P().GetString(CA.P(127250), _culture); }
        }

        internal static string Offline
        {
            get { return AK.P().GetString(CA.P(127279), _culture); }
        }

        internal static string Online
        {
            get { return AK.P().GetString(CA.P(127294), _culture); }
        }

        internal static string OpenAsStandartProject
        {
            get { return AK.P().GetString(CA.P(127307), _culture); }
        }

        internal static string Project
        {
            get { return AK.P().GetString(CA.P(15967), _culture); }
        }

        internal static string SaveChangesTo
        {
            get { return AK.P().GetString(CA.P(127350), _culture); }
        }

        internal static string UnableToConnectDali
        {
            get { return AK.P().GetString(CA.P(127377), _culture); }
        }
    }
}
