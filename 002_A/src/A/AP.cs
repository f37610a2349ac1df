/*
 * Keeps one lazily created AP that subscribes to events on A.PP.JM, CC.RP and HD.W and reacts to
 * some of them: it refreshes node data, raises its own L and D events, or pushes settings values
 * into a CP proxy. Alongside that, static members load named groups of float entries from an XML
 * file once and share them. Lookups then read a value by group and entry, build display-name maps
 * through UA.P, or find which group holds an entry. The proxy is created in the constructor and
 * replaced by PJ(). Any handler that reads it assumes the instance was built with subscribe true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using SelbeZo.Data;

namespace A
{
	public sealed class AP
	{
		/// <summary>
		/// Built from A.PP.JM.IM.IP.S in the constructor and rebuilt by PJ(). OnSettingsChanged
		/// passes it to every settings writer.
		/// </summary>
		private CP proxy;

		private static AP instance;

		public static void T()
		{
		}

		/// <summary>
		/// The first access builds the instance with subscribe true, so all handlers attach then.
		/// Later accesses reuse it until Q clears it.
		/// </summary>
		public static AP W
		{
			get
			{
				if (AP.instance == null)
				{
					AP.instance = new AP(true);
				}
				return AP.instance;
			}
		}

		/// <summary>
		/// Only drops the reference; the next W access builds and subscribes a new instance. The
		/// old object stays attached to the events it joined.
		/// </summary>
		public static void Q()
		{
			AP.instance = null;
		}

		/// <summary>
		/// With subscribe false nothing is attached and proxy stays null. Both MP and XP route to
		/// OnSceneModified.
		/// </summary>
		private AP(bool subscribe)
		{
			if (subscribe)
			{
				this.ApplyLanguage(HD.W.H.DX);
				this.proxy = new CP(A.PP.JM.IM.IP.S);
				A.PP.JM.WP += new EventHandler<EventArgs>(this.OnModelChanged);
				A.PP.JM.GP += new EventHandler<CS>(this.OnSceneAdded);
				A.PP.JM.MP += new EventHandler<CS>(this.OnSceneModified);
				A.PP.JM.XP += new EventHandler<CS>(this.OnSceneModified);
				A.PP.JM.QP += new EventHandler(this.OnSettingsChanged);
				A.PP.JM.DP += new EventHandler<CS>(this.OnSceneRemoved);
				A.PP.JM.LP += new EventHandler<SS>(this.OnSelectionChanged);
				A.PP.JM.HP += new EventHandler<CS>(this.OnSceneRenamed);
				A.PP.JM.EP += new EventHandler<CS>(this.OnSceneActivated);
				A.PP.JM.OJ += new EventHandler(this.OnKernelReset);
				CC.RP.Q += new EventHandler<CL>(this.OnNodeAdded);
				CC.RP.D += new EventHandler<CL>(this.OnNodeRemoved);
				CC.RP.C += new EventHandler<CL>(this.OnNodeMoved);
				CC.RP.PP += new EventHandler<SL>(this.OnNodesSelected);
				CC.RP.JP += new EventHandler<CL>(this.OnNodeChanged);
				CC.RP.T += new EventHandler<CL>(this.OnNodeActivated);
				HD.W.P += new EventHandler<DJ>(this.OnStateChanged);
			}
		}

		private void OnKernelReset(object sender, EventArgs e)
		{
		}

		private void OnSceneActivated(object sender, CS e)
		{
		}

		/// <summary>
		/// The two checks are independent, so a state value matching both would reapply the
		/// language and refresh.
		/// </summary>
		private void OnStateChanged(object sender, DJ e)
		{
			if (e.P == A.LJ.P)
			{
				this.ApplyLanguage(HD.W.H.DX);
			}
			if (e.P == A.LJ.XP)
			{
				this.RefreshView();
			}
		}

		private void ApplyLanguage(string language)
		{
		}

		/// <summary>
		/// For a "de" UI culture the LCID is 7, so the result is 7.
		/// </summary>
		private static int GetCurrentLanguageId()
		{
			return AP.GetLanguageId(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
		}

		/// <summary>
		/// The CultureInfo constructor throws on null or unknown names; the catch falls back to the
		/// invariant culture, so this never throws and yields 127 in that case.
		/// </summary>
		private static int GetLanguageId(string name)
		{
			CultureInfo culture;
			try
			{
				culture = new CultureInfo(name);
			}
			catch
			{
				culture = new CultureInfo("");
			}
			return AP.GetLanguageId(culture);
		}

		/// <summary>
		/// Keeps the low 8 bits of the LCID; en-US is 0x0409, giving 9, so sublanguage bits are
		/// dropped.
		/// </summary>
		private static int GetLanguageId(CultureInfo culture)
		{
			return culture.LCID & 255;
		}

		public event EventHandler<EventArgs> L;

		private void OnStaticSceneChanged(object sender, EventArgs e)
		{
			if (this.L != null)
			{
				this.L(sender, e);
			}
		}

		public event EventHandler<EventArgs> D;

		private void OnValueChanged(object sender, EventArgs e)
		{
			if (this.D != null)
			{
				this.D(sender, e);
			}
		}

		/// <summary>
		/// Forwards the value to A.PP.JM.ER first, then raises D with this instance as sender.
		/// </summary>
		public void MP(int value)
		{
			A.PP.JM.ER(value);
			this.OnValueChanged(this, EventArgs.Empty);
		}

		private void OnNodeChanged(object sender, CL e)
		{
			this.UpdateNode(e.L, e.J);
		}

		private void OnNodesSelected(object sender, SL e)
		{
			this.UpdateNode(e.D, e.L);
		}

		/// <summary>
		/// Only StaticScene nodes update and raise L; other node types are ignored. XM is expected
		/// to return a node for e.J.
		/// </summary>
		private void OnNodeActivated(object sender, CL e)
		{
			KL node = A.PP.JM.XM(e.J);
			if (node.H == NodeType.StaticScene)
			{
				this.UpdateNode(e.L, e.J);
				this.OnStaticSceneChanged(this, new EventArgs());
			}
		}

		private void OnNodeAdded(object sender, CL e)
		{
			this.UpdateNode(e.L, e.J);
		}

		private void OnNodeMoved(object sender, CL e)
		{
		}

		private void OnNodeRemoved(object sender, CL e)
		{
		}

		private void RefreshView()
		{
		}

		private void UpdateNode(int nodeId)
		{
		}

		private void UpdateNode(int documentId, int nodeId)
		{
		}

		private void InsertNode(int documentId, int nodeId, int position)
		{
		}

		private void MoveNode(int documentId, int nodeId, int position)
		{
		}

		private void OnModelChanged(object sender, EventArgs e)
		{
		}

		private void OnSceneRenamed(object sender, CS e)
		{
		}

		private void OnSelectionChanged(object sender, SS e)
		{
		}

		private void OnSceneModified(object sender, CS e)
		{
		}

		private void OnSceneRemoved(object sender, CS e)
		{
		}

		private void OnSceneAdded(object sender, CS e)
		{
		}

		/// <summary>
		/// Copies fourteen settings values into the proxy, one static P call each, reading IM.PP,
		/// node KL.F's K and the six members of both IM.JP and IM.MP.
		/// </summary>
		private void OnSettingsChanged(object sender, EventArgs e)
		{
			IW.P(this.proxy, A.PP.JM.IM.PP);
			SW.P(this.proxy, A.PP.JM.XM(KL.F).K);
			CW.P(this.proxy, A.PP.JM.IM.JP.O);
			DW.P(this.proxy, A.PP.JM.IM.JP.H);
			LW.P(this.proxy, A.PP.JM.IM.JP.Q);
			XW.P(this.proxy, A.PP.JM.IM.JP.W);
			MW.P(this.proxy, A.PP.JM.IM.JP.S);
			JW.P(this.proxy, A.PP.JM.IM.JP.T);
			PW.P(this.proxy, A.PP.JM.IM.MP.O);
			FW.P(this.proxy, A.PP.JM.IM.MP.H);
			UT.P(this.proxy, A.PP.JM.IM.MP.Q);
			NT.P(this.proxy, A.PP.JM.IM.MP.W);
			BT.P(this.proxy, A.PP.JM.IM.MP.S);
			KT.P(this.proxy, A.PP.JM.IM.MP.T);
		}

		private void OnSceneLoaded(object sender, CS e)
		{
		}

		private void OnSceneSaved(object sender, CS e)
		{
		}

		private void OnKernelClosed(object sender, EventArgs e)
		{
		}

		private void OnSceneClosed(object sender, CS e)
		{
		}

		public void PJ(string value)
		{
		}

		/// <summary>
		/// Later settings pushes go to this new proxy; the old one is dropped.
		/// </summary>
		public void PJ()
		{
			this.proxy = new CP(A.PP.JM.IM.IP.S);
		}

		public void JJ(string value)
		{
		}

		public void MJ()
		{
		}

		public void XJ()
		{
		}

		/// <summary>
		/// A named group of j entries keyed by entry name; C overwrites an entry with the same
		/// name, so the last one wins.
		/// </summary>
		public sealed class k
		{
			private string name;

			private Dictionary<string, AP.j> entries = new Dictionary<string, AP.j>();

			public k(string name)
			{
				this.name = name;
			}

			public string J
			{
				get
				{
					return this.name;
				}
			}

			public ICollection<AP.j> L
			{
				get
				{
					return this.entries.Values;
				}
			}

			/// <summary>
			/// Returns 0 for a null or unknown key, so a missing entry reads the same as a stored
			/// zero.
			/// </summary>
			public float D(string key)
			{
				if (key != null)
				{
					if (this.entries.ContainsKey(key))
					{
						return this.entries[key].L;
					}
				}
				return 0f;
			}

			public void C(AP.j entry)
			{
				this.entries[entry.J] = entry;
			}
		}

		/// <summary>
		/// An immutable name and value pair.
		/// </summary>
		public sealed class j
		{
			private string name;

			private float value;

			public j(string name, float value)
			{
				this.name = name;
				this.value = value;
			}

			public string J
			{
				get
				{
					return this.name;
				}
			}

			public float L
			{
				get
				{
					return this.value;
				}
			}
		}

		/// <summary>
		/// Read once when the type initializes, so later changes to YI.XP are not seen.
		/// </summary>
		private static string groupsFilePath = YI.XP;

		private static bool groupsLoaded = false;

		/// <summary>
		/// Shared by all callers. LoadGroups adds to it without clearing it first.
		/// </summary>
		private static Dictionary<string, AP.k> groups = new Dictionary<string, AP.k>();

		/// <summary>
		/// Entries in each group element come from either of two sources. A value defined by name
		/// in the group's CA.P(6999) children is used when an entry refers to it through the
		/// CA.P(7054) attribute. Otherwise the CA.P(7024) text under the group element is used.
		/// Numbers parse with the invariant culture, so "0.5" reads the same in any UI culture. A
		/// missing CA.P(7024) node or bad number text throws and aborts the load.
		/// </summary>
		private static void LoadGroups(string path)
		{
			XmlDocument xmlDocument = new XmlDocument();
			// A null resolver stops the document from resolving external resources.
			xmlDocument.XmlResolver = null;
			xmlDocument.Load(path);
			IEnumerator enumerator = xmlDocument.SelectNodes(CA.P(6943)).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					XmlElement xmlElement = (XmlElement)enumerator.Current;
					AP.k group = new AP.k(xmlElement.GetAttribute(CA.P(6994)));
					Dictionary<string, float> dictionary = new Dictionary<string, float>();
					IEnumerator enumerator2 = xmlElement.SelectNodes(CA.P(6999)).GetEnumerator();
					try
					{
						while (enumerator2.MoveNext())
						{
							XmlElement xmlElement2 = (XmlElement)enumerator2.Current;
							// A repeated name overwrites the earlier value in this group's local
							// table.
							dictionary[xmlElement2.GetAttribute(CA.P(6994))] = Convert.ToSingle(xmlElement2.SelectSingleNode(CA.P(7024)).InnerText, CultureInfo.InvariantCulture);
						}
					}
					finally
					{
						IDisposable disposable = enumerator2 as IDisposable;
						if (disposable != null)
						{
							disposable.Dispose();
						}
					}
					IEnumerator enumerator3 = xmlElement.SelectNodes(CA.P(7031)).GetEnumerator();
					try
					{
						while (enumerator3.MoveNext())
						{
							XmlElement xmlElement3 = (XmlElement)enumerator3.Current;
							// A reference naming no known value falls through to the fallback
							// parse below.
							if (xmlElement3.HasAttribute(CA.P(7054)))
							{
								if (dictionary.ContainsKey(xmlElement3.GetAttribute(CA.P(7054))))
								{
									group.C(new AP.j(xmlElement3.GetAttribute(CA.P(6994)), dictionary[xmlElement3.GetAttribute(CA.P(7054))]));
									continue;
								}
							}
							group.C(new AP.j(xmlElement3.GetAttribute(CA.P(6994)), Convert.ToSingle(xmlElement.SelectSingleNode(CA.P(7024)).InnerText, CultureInfo.InvariantCulture)));
						}
					}
					finally
					{
						IDisposable disposable2 = enumerator3 as IDisposable;
						if (disposable2 != null)
						{
							disposable2.Dispose();
						}
					}
					// A later group with the same name replaces the earlier one.
					AP.groups[group.J] = group;
				}
			}
			finally
			{
				IDisposable disposable3 = enumerator as IDisposable;
				if (disposable3 != null)
				{
					disposable3.Dispose();
				}
			}
			// Set only after a full pass; if loading throws, the flag stays false and the next LJ
			// access retries, keeping any groups already added.
			AP.groupsLoaded = true;
		}

		private static CP CreateProxy(string name)
		{
			CP proxy = new CP(name);
			return proxy;
		}

		/// <summary>
		/// Returns the live shared dictionary, not a copy, so changes by callers affect every
		/// lookup.
		/// </summary>
		public static Dictionary<string, AP.k> LJ
		{
			get
			{
				if (!AP.groupsLoaded)
				{
					AP.LoadGroups(AP.groupsFilePath);
				}
				return AP.groups;
			}
		}

		/// <summary>
		/// Uses the current settings IP.S as the group name and IP.T as the entry name.
		/// </summary>
		public static float SJ()
		{
			return AP.SJ(A.PP.JM.IM.IP.S, A.PP.JM.IM.IP.T);
		}

		/// <summary>
		/// Returns 0 for an unknown group; a null groupName makes ContainsKey throw.
		/// </summary>
		public static float SJ(string groupName, string entryName)
		{
			if (AP.LJ.ContainsKey(groupName))
			{
				return AP.LJ[groupName].D(entryName);
			}
			return 0f;
		}

		/// <summary>
		/// Maps each group name to its UA.P text for CA.P(7069) plus the name, or to the name
		/// itself when UA.P returns null.
		/// </summary>
		public static Dictionary<string, string> IJ()
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			foreach (AP.k current in AP.LJ.Values)
			{
				string text = UA.P(CA.P(7069) + current.J);
				dictionary[current.J] = ((text != null) ? text : current.J);
			}
			return dictionary;
		}

		/// <summary>
		/// An unknown group gives an empty map; otherwise each entry is labelled as in IJ but with
		/// the CA.P(7086) prefix.
		/// </summary>
		public static Dictionary<string, string> AJ(string groupName)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (AP.LJ.ContainsKey(groupName))
			{
				IEnumerator<AP.j> enumerator = AP.LJ[groupName].L.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						AP.j current = enumerator.Current;
						string text = UA.P(CA.P(7086) + current.J);
						dictionary[current.J] = ((text != null) ? text : current.J);
					}
				}
				finally
				{
					if (enumerator != null)
					{
						enumerator.Dispose();
					}
				}
			}
			return dictionary;
		}

		/// <summary>
		/// Returns the first group found in dictionary enumeration order that holds the entry; if
		/// several do, that order decides.
		/// </summary>
		public static string RJ(string entryName, string defaultGroup)
		{
			foreach (KeyValuePair<string, AP.k> current in AP.LJ)
			{
				foreach (AP.j entry in current.Value.L)
				{
					if (entry.J == entryName)
					{
						return current.Value.J;
					}
				}
			}
			return defaultGroup;
		}

		public static IEnumerable<CultureInfo> TJ()
		{
			return new List<CultureInfo>();
		}

		public Dictionary<string, string> WJ()
		{
			return new Dictionary<string, string>();
		}

		public Dictionary<string, string> QJ()
		{
			return new Dictionary<string, string>();
		}
	}
}
