/*
 * Keeps an open lighting project in memory as a tree of nodes in id-keyed dictionaries, with a
 * side table per node kind for that kind's data, and serves it through the single instance JM
 * builds on first use. New nodes take ids from ZX and are created through PL, which also makes the
 * room, luminaire, scene, plane or group entry the type needs; NX, KX, BX and SL wrap PL and then
 * raise MP. Tree queries follow parent ids: DM lists a node's children by id, SM gathers a subtree
 * by type and CM climbs to the nearest ancestor of a type. CM results are kept until GX, and DX
 * results until a node is added or removed. RL removes a node and its subtree through
 * RemoveNodeRecursive, strips the removed ids from control groups, may pick a new active scene and
 * reports all removals in one LP event. Many setters assign only when the value differs and then
 * raise one or more change events, whose add and remove accessors swap the handler with a
 * compare-and-exchange loop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace A
{
    internal sealed partial class PP
	{
        /// <summary>
        /// The single instance; JM creates it on first access and MM drops it so that the next JM
        /// call builds a fresh project.
        /// </summary>
        private static PP instance;
        /// <summary>
        /// GX replaces this with a new ZL rather than clearing it, so a reference taken from IM
        /// before a reset keeps pointing at the old project.
        /// </summary>
        private ZL project;
		private H hostMode;
		/// <summary>
		/// Next id that ZX hands out. Node ids, the image ids made in BL and NL, and the daylight
		/// element ids made in ED all draw from this one counter, so none of them collide within a
		/// project.
		/// </summary>
		private int nextId;
		/// <summary>
		/// Id of the scene treated as active; KS, BS and RL change it, and ND, XT, GI and YI read
		/// it. It stays 0 until a scene is selected, and GX doesn't reset it.
		/// </summary>
		private int activeSceneId;
		/// <summary>
		/// Backing delegates for the events declared below; each Raise method reads its field and
		/// calls it only when at least one handler is attached.
		/// </summary>
		private System.EventHandler<CS> mpHandler;
		private System.EventHandler<CS> xpHandler;
		private System.EventHandler<SS> lpHandler;
		private System.EventHandler<CS> dpHandler;
		private System.EventHandler<CS> cpHandler;
		private System.EventHandler<CS> spHandler;
		private System.EventHandler<CS> ipHandler;
		private System.EventHandler<CS> apHandler;
		private System.EventHandler<CS> rpHandler;
		private System.EventHandler<IS> tpHandler;
		private System.EventHandler<System.EventArgs> wpHandler;
		private System.EventHandler qpHandler;
		private System.EventHandler<CS> hpHandler;
		private System.EventHandler<CS> vpHandler;
		private System.EventHandler<CS> epHandler;
		private System.EventHandler<CS> gpHandler;
		private System.EventHandler<CS> ypHandler;
		private System.EventHandler<CS> zpHandler;
		private System.EventHandler<CS> kpHandler;
		private System.EventHandler bpHandler;
		private System.EventHandler<DL> npHandler;
		private System.EventHandler<CS> upHandler;
		private System.EventHandler<CS> fjHandler;
		private System.EventHandler<CS> pjHandler;
		private System.EventHandler<System.EventArgs> jjHandler;
		private System.EventHandler<CS> mjHandler;
		private System.EventHandler<CS> xjHandler;
		private System.EventHandler<System.EventArgs> ljHandler;
		private System.EventHandler<System.EventArgs> djHandler;
		private System.EventHandler<System.EventArgs> cjHandler;
		private System.EventHandler<System.EventArgs> sjHandler;
		private System.EventHandler<System.EventArgs> ijHandler;
		private System.EventHandler<System.EventArgs> ajHandler;
		private System.EventHandler<System.EventArgs> rjHandler;
		private System.EventHandler<System.EventArgs> tjHandler;
		private System.EventHandler<CS> wjHandler;
		private System.EventHandler<CS> qjHandler;
		private System.EventHandler<CS> hjHandler;
		private System.EventHandler<CS> vjHandler;
		private System.EventHandler<System.EventArgs> ejHandler;
		private System.EventHandler<CS> gjHandler;
		private System.EventHandler<CS> yjHandler;
		private System.EventHandler ojHandler;
        private bool isInMeasurementTapeMode;
		/// <summary>
		/// Comparison delegates built on first use and then reused by every instance; DM sorts with
		/// the first, ED with the second and OD with the third.
		/// </summary>
		private static System.Comparison<KL> nodeIdComparison;
		private static System.Comparison<DI> daylightElementComparison;
		private static System.Comparison<DI> daylightElementResortComparison;
		/// <summary>
		/// Every node keyed by its id. The tree exists only through each node's Q, which PL fills
		/// with the parent id, so DM and CM rebuild parent and child links by scanning this table.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, KL> nodes = new System.Collections.Generic.Dictionary<int, KL>();
		/// <summary>
		/// Side tables keyed by the id of the node they belong to; PL adds to the one matching the
		/// node type and RemoveNodeRecursive removes from it. rooms holds W entries for rooms and Q
		/// entries for facades.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, W> rooms = new System.Collections.Generic.Dictionary<int, W>();
		/// <summary>
		/// Holds plain MJ entries plus DC entries for facade backgrounds and OS entries for facade
		/// luminaires, which EM, QM and the icon code tell apart by type test.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, MJ> luminaires = new System.Collections.Generic.Dictionary<int, MJ>();
		private System.Collections.Generic.Dictionary<int, RI> libraryEntries = new System.Collections.Generic.Dictionary<int, RI>();
		private System.Collections.Generic.Dictionary<int, YC> daylightSequences = new System.Collections.Generic.Dictionary<int, YC>();
		private System.Collections.Generic.Dictionary<int, RD> controlGroups = new System.Collections.Generic.Dictionary<int, RD>();
		private System.Collections.Generic.Dictionary<int, UC> scenes = new System.Collections.Generic.Dictionary<int, UC>();
		private System.Collections.Generic.Dictionary<int, XS> dynamicScenes = new System.Collections.Generic.Dictionary<int, XS>();
		private System.Collections.Generic.Dictionary<int, LS> calculationPlanes = new System.Collections.Generic.Dictionary<int, LS>();
		/// <summary>
		/// Id of the selected calculation plane, or -1 when the selection isn't a plane; KS(int)
		/// sets it and RS and KS report it through UP.
		/// </summary>
		private int activePlaneId = -1;
		/// <summary>
		/// Room used by RL when it picks a new active scene and by ZI; KS(int, VirtualNodeType)
		/// moves it to the selected room or to the room above the selection.
		/// </summary>
		private int activeRoomId = 2;
		/// <summary>
		/// CM results keyed by start id and wanted type, holding the ancestor id found. Cleared by
		/// GX.
		/// </summary>
		private System.Collections.Generic.Dictionary<PP.O, int> ancestorCache = new System.Collections.Generic.Dictionary<PP.O, int>();
		/// <summary>
		/// DX results per node id; PL and RemoveNodeRecursive clear the whole table whenever a node
		/// is added or removed.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>> luminaireIdCache = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>>();

		/// <summary>
		/// Private, so JM is the way to get an instance. The instance subscribes to A.HD.W.P for
		/// its whole lifetime, including after MM has dropped it.
		/// </summary>
		private PP()
		{
			A.HD.W.P += new System.EventHandler<DJ>(this.OnSettingChanged);
		}

		/// <summary>
		/// Set to A.H.StandAlone by TX and to A.H.LxProject by WX before the project node is
		/// created.
		/// </summary>
		public H UJ
		{
			get
			{
				return hostMode;
			}
			set
			{
				hostMode = value;
			}
		}

		/// <summary>
		/// Lets other code read or move the id counter. Moving it back onto an id that is still in
		/// use makes the next PL call throw, because nodes.Add rejects a duplicate key.
		/// </summary>
		internal int FM
		{
			get
			{
				return nextId;
			}
			set
			{
				nextId = value;
			}
		}

		/// <summary>
		/// Reacts only to the setting change whose key is A.LJ.LP: every facade luminaire whose OS
		/// reports YM gets UM called, and the view is refreshed once afterwards instead of once per
		/// luminaire.
		/// </summary>
		private void OnSettingChanged(object F, DJ P)
		{
			if (P.P == A.LJ.LP)
			{
				// In projects built by TX or WX, A.KL.F is the project node's id (GX restarts the
				// counter there and CreateProjectNode takes the first id), so this walks every
				// facade in the project.
				List<KL> list = SM(A.KL.F, SelbeZo.Data.NodeType.Facade);
				int num = 0;
				using (List<KL>.Enumerator enumerator = list.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KL current = enumerator.Current;
						List<KL> list2 = SM(current.W, SelbeZo.Data.NodeType.FacadeLuminaire);
						using (List<KL>.Enumerator enumerator2 = list2.GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								KL current2 = enumerator2.Current;
								// EM gives null for a facade luminaire entry that isn't an OS, and
								// the pattern test skips it.
								if (EM(current2.W) is OS oS && oS.YM)
								{
									oS.UM();
									num++;
								}
							}
						}
					}
				}
				// FTP runs only if at least one luminaire changed, so a project where nothing
				// matched triggers no redraw.
				if (num > 0)
				{
					SelbeZo.UI.MainForm.LM.CX.FTP(true);
				}
			}
		}

		/// <summary>
		/// Builds the instance on first access. It is stored before TX runs, so anything TX
		/// triggers that reads JM, such as an event handler, gets this same instance instead of
		/// starting another build.
		/// </summary>
		public static PP JM
		{
			get
			{
				if (PP.instance == null)
				{
					PP.instance = new PP();
					PP.instance.TX();
					// Runs only for the project built here; a later TX or WX replaces the project
					// through GX, and this assignment isn't repeated for the new one.
					PP.instance.IM.DP = A.FX.P;
				}
				return PP.instance;
			}
		}

		/// <summary>
		/// Clears only the static reference: the old instance keeps its handlers and its A.HD.W.P
		/// subscription, and the next JM call builds a new default project.
		/// </summary>
		public static void MM()
		{
			PP.instance = null;
		}

		/// <summary>
		/// Returns null for an unknown id; LM below gives NodeType.None instead, so callers can
		/// switch on the type without a null test.
		/// </summary>
		public KL XM(int F)
		{
			KL result;
			if (nodes.TryGetValue(F, out result))
			{
				return result;
			}
			return null;
		}

		public SelbeZo.Data.NodeType LM(int F)
		{
			KL value;
			if (nodes.TryGetValue(F, out value))
			{
				return value.H;
			}
			return SelbeZo.Data.NodeType.None;
		}

		/// <summary>
		/// Direct children of F, found by scanning every node and sorted by ascending id. Ids only
		/// grow, so siblings come out in the order they got their ids. DM(0) returns the project
		/// node, whose parent is 0.
		/// </summary>
		public List<KL> DM(int F)
		{
			List<KL> list = new List<KL>();
			foreach (KL current in nodes.Values)
			{
				if (current.Q == F)
				{
					list.Add(current);
				}
			}
			if (PP.nodeIdComparison == null)
			{
				PP.nodeIdComparison = new System.Comparison<KL>(PP.CompareNodeIds);
			}
			list.Sort(PP.nodeIdComparison);
			return list;
		}

		/// <summary>
		/// Nearest node of type P at or above F, found by following parent ids; a facade counts as
		/// a room. Returns 0 when the walk passes the root or meets an unknown id. Example: a plane
		/// 12 in folder 11 in room 5 gives CM(12, Room) = 5 after checking 12, 11 and 5. Only hits
		/// are cached.
		/// </summary>
		public int CM(int F, SelbeZo.Data.NodeType P)
		{
            // The key is built from the caller's F and P before the loop reassigns F, so the entry
            // is stored under the id the caller asked about.
            PP.O item = default(PP.O);
            A.VR.P(ref item, F);
			A.HR.P(ref item, P);
			int num;
			if (ancestorCache.TryGetValue(item, out num))
			{
				return num;
			}
			while (true)
			{
				KL node = XM(F);
				if (node == null)
				{
					break;
				}
				// Same facade-as-room rule as in SM, so code that asks for a room also works
				// inside a facade.
				if (node.H == P || (P == SelbeZo.Data.NodeType.Room && node.H == SelbeZo.Data.NodeType.Facade))
				{
					ancestorCache[item] = node.W;
					return node.W;
				}
				// Step to the parent. 0 is the parent of the project node, so reaching it ends the
				// walk above the root.
				F = node.Q;
				if (F == 0)
				{
					return 0;
				}
			}
			return 0;
		}

		/// <summary>
		/// Depth-first collection of F and every node below it whose type is P, with the same
		/// facade-as-room rule as CM. Each level calls DM, which scans all nodes, so a walk over
		/// the whole project costs about the square of the node count. Example: SM(A.KL.F, Room)
		/// lists every room and facade.
		/// </summary>
		public List<KL> SM(int F, SelbeZo.Data.NodeType P)
		{
			List<KL> list = new List<KL>();
			KL kL = XM(F);
			if (kL != null)
			{
				if (kL.H == P || (kL.H == SelbeZo.Data.NodeType.Facade && P == SelbeZo.Data.NodeType.Room))
				{
					list.Add(kL);
				}
			}
			List<KL> list2 = DM(F);
			if (list2.Count > 0)
			{
				using (List<KL>.Enumerator enumerator = list2.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KL current = enumerator.Current;
						list.AddRange(SM(current.W, P));
					}
				}
			}
			return list;
		}

		/// <summary>
		/// The live project object. GX swaps it, so hold node ids rather than this reference across
		/// a reset.
		/// </summary>
		public ZL IM
		{
			get
			{
				return project;
			}
		}

		public W AM(int F)
		{
			W result;
			if (rooms.TryGetValue(F, out result))
			{
				return result;
			}
			return null;
		}

		/// <summary>
		/// Facades are stored in rooms as Q; this returns null for a plain room as well as for an
		/// unknown id.
		/// </summary>
		public Q RM(int F)
		{
			W value;
			if (rooms.TryGetValue(F, out value))
			{
				return value as Q;
			}
			return null;
		}

		public MJ TM(int F)
		{
			MJ result;
			if (luminaires.TryGetValue(F, out result))
			{
				return result;
			}
			return null;
		}

		public RI WM(int F)
		{
			RI result;
			if (libraryEntries.TryGetValue(F, out result))
			{
				return result;
			}
			return null;
		}

		/// <summary>
		/// Facade backgrounds are the DC entries, so other luminaire ids give null.
		/// </summary>
		public DC QM(int F)
		{
			MJ value;
			if (luminaires.TryGetValue(F, out value))
			{
				return value as DC;
			}
			return null;
		}

		/// <summary>
		/// Linear search for the first library entry whose C equals F, giving that entry's node id
		/// or -1. When several entries match, the one returned follows dictionary order.
		/// </summary>
		public int HM(int F)
		{
			using (Dictionary<int, RI>.Enumerator enumerator = libraryEntries.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<int, RI> current = enumerator.Current;
					if (current.Value.C == F)
					{
						return current.Key;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// If F is itself an OS luminaire the list holds F alone; otherwise it lists every OS whose
		/// TX equals F. PL sets TX from its D argument, so for a library entry id this yields the
		/// facade luminaires created against that entry.
		/// </summary>
		public List<int> VM(int F)
		{
			List<int> list = new List<int>();
			OS oS = EM(F);
			if (oS != null)
			{
				list.Add(F);
			}
			else
			{
				using (Dictionary<int, MJ>.Enumerator enumerator = luminaires.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<int, MJ> current = enumerator.Current;
						oS = (current.Value as OS);
						if (oS != null)
						{
							if (oS.TX == F)
							{
								list.Add(current.Key);
							}
						}
					}
				}
			}
			return list;
		}

		public OS EM(int F)
		{
			MJ value;
			if (luminaires.TryGetValue(F, out value))
			{
				return value as OS;
			}
			return null;
		}

		/// <summary>
		/// The luminaire table is checked before control groups; an id in neither gives
		/// LuminaireType.None.
		/// </summary>
		public SelbeZo.Data.LuminaireType GM(int F)
		{
			if (luminaires.ContainsKey(F))
			{
				return TM(F).WJ;
			}
			if (controlGroups.ContainsKey(F))
			{
				return ZM(F).S;
			}
			return SelbeZo.Data.LuminaireType.None;
		}

		public YC YM(int F)
		{
			YC result;
			if (daylightSequences.TryGetValue(F, out result))
			{
				return result;
			}
			return null;
		}

		/// <summary>
		/// Searches only sequence F; an element id that belongs to another sequence gives null.
		/// </summary>
		public DI OM(int F, int P)
		{
			YC yC = YM(F);
			if (yC != null)
			{
				using (List<DI>.Enumerator enumerator = yC.C.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						DI current = enumerator.Current;
						if (current.D == P)
						{
							return current;
						}
					}
				}
			}
			return null;
		}

		public RD ZM(int F)
		{
			RD result;
			if (controlGroups.TryGetValue(F, out result))
			{
				return result;
			}
			return null;
		}

		public UC KM(int F)
		{
			UC result;
			if (scenes.TryGetValue(F, out result))
			{
				return result;
			}
			return null;
		}

		/// <summary>
		/// Linear scan comparing each node's U with F by ordinary string equality; the first match
		/// in dictionary order wins and null means none.
		/// </summary>
		public KL XM(string F)
		{
			using (Dictionary<int, KL>.ValueCollection.Enumerator enumerator = nodes.Values.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KL current = enumerator.Current;
					if (current.U == F)
					{
						return current;
					}
				}
			}
			return null;
		}

		public XS BM(int F)
		{
			XS result;
			if (dynamicScenes.TryGetValue(F, out result))
			{
				return result;
			}
			return null;
		}

		public LS NM(int F)
		{
			LS result;
			if (calculationPlanes.TryGetValue(F, out result))
			{
				return result;
			}
			return null;
		}

		/// <summary>
		/// These three return the live key collections. Adding or removing entries while a caller
		/// iterates one throws InvalidOperationException, so loops that change the tree must copy
		/// the keys first.
		/// </summary>
		public IEnumerable<int> UM()
		{
			return scenes.Keys;
		}

		public IEnumerable<int> FX()
		{
			return nodes.Keys;
		}

		public IEnumerable<int> PX()
		{
			return dynamicScenes.Keys;
		}

		/// <summary>
		/// For every top-level room or facade, adds its id once if any channel of any of its
		/// luminaires is in F, compared with XJ equality. The flag leaves the three nested loops
		/// after the first hit so the room isn't listed twice.
		/// </summary>
		public List<int> JX(List<XJ> F)
		{
			List<int> list = new List<int>();
			List<KL> list2 = DM(A.KL.F);
			foreach (KL current in list2)
			{
				bool flag = false;
				List<MJ> list3 = XX(current.W);
				foreach (MJ current2 in list3)
				{
					List<BL> fM = current2.FM;
					foreach (BL current3 in fM)
					{
						List<XJ> p = current3.P;
						foreach (XJ current4 in p)
						{
							if (F.Contains(current4))
							{
								list.Add(current.W);
								flag = true;
								break;
							}
						}
						if (flag)
						{
							break;
						}
					}
					if (flag)
					{
						break;
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Flattens every channel of every channel group of every luminaire in table order; nothing
		/// is deduplicated.
		/// </summary>
		public List<XJ> MX()
		{
			List<XJ> list = new List<XJ>();
			foreach (MJ current in luminaires.Values)
			{
				List<BL> fM = current.FM;
				foreach (BL current2 in fM)
				{
					List<XJ> p = current2.P;
					foreach (XJ current3 in p)
					{
						list.Add(current3);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Luminaire objects under F: facade luminaires when F is a facade, single luminaires
		/// otherwise. The indexer throws KeyNotFoundException for a luminaire node without a table
		/// entry; PL always creates one.
		/// </summary>
		public List<MJ> XX(int F)
		{
			List<MJ> list = new List<MJ>();
			List<KL> list2 = new List<KL>();
			if (LM(F) == SelbeZo.Data.NodeType.Facade)
			{
				list2.AddRange(SM(F, SelbeZo.Data.NodeType.FacadeLuminaire));
			}
			else
			{
				list2.AddRange(SM(F, SelbeZo.Data.NodeType.SingleLuminaire));
			}
			using (List<KL>.Enumerator enumerator = list2.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KL current = enumerator.Current;
					list.Add(luminaires[current.W]);
				}
			}
			return list;
		}

		/// <summary>
		/// Luminaire groups under F; a facade yields an empty list because groups are searched only
		/// outside facades.
		/// </summary>
		public List<MJ> LX(int F)
		{
			List<MJ> list = new List<MJ>();
			List<KL> list2 = new List<KL>();
			if (LM(F) != SelbeZo.Data.NodeType.Facade)
			{
				list2.AddRange(SM(F, SelbeZo.Data.NodeType.LuminaireGroup));
			}
			using (List<KL>.Enumerator enumerator = list2.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KL current = enumerator.Current;
					list.Add(luminaires[current.W]);
				}
			}
			return list;
		}

		/// <summary>
		/// Results are cached per F until a node is added or removed; the cached list is returned
		/// by reference, so callers that modify it change the cache.
		/// </summary>
		public List<int> DX(int F)
		{
			List<int> list;
			if (luminaireIdCache.TryGetValue(F, out list))
			{
				return list;
			}
			list = new List<int>();
			// Single luminaires come first, then groups, each in SM order, so callers reading by
			// position see every single luminaire before any group.
			List<KL> list2 = SM(F, SelbeZo.Data.NodeType.SingleLuminaire);
			list2.AddRange(SM(F, SelbeZo.Data.NodeType.LuminaireGroup));
			using (List<KL>.Enumerator enumerator = list2.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KL current = enumerator.Current;
					list.Add(current.W);
				}
			}
			luminaireIdCache[F] = list;
			return list;
		}

		/// <summary>
		/// Plane data for every calculation plane node under F, in SM order; a plane node without
		/// an entry makes the indexer throw.
		/// </summary>
		public List<LS> CX(int F)
		{
			List<LS> list = new List<LS>();
			List<KL> list2 = SM(F, SelbeZo.Data.NodeType.CalculationPlane);
			using (List<KL>.Enumerator enumerator = list2.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KL current = enumerator.Current;
					list.Add(calculationPlanes[current.W]);
				}
			}
			return list;
		}

		/// <summary>
		/// First plane under F, in SM order, whose U is set; null when F is unknown or no plane
		/// qualifies.
		/// </summary>
		public LS SX(int F)
		{
			KL kL = XM(F);
			if (kL == null)
			{
				return null;
			}
			List<KL> list = SM(F, SelbeZo.Data.NodeType.CalculationPlane);
			using (List<KL>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KL current = enumerator.Current;
					if (calculationPlanes[current.W].U)
					{
						return calculationPlanes[current.W];
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Id form of SX: the first plane under F with U set, or 0, which ES treats as no plane.
		/// </summary>
		private int GetActivePlaneId(int F)
		{
			KL kL = XM(F);
			if (kL == null)
			{
				return 0;
			}
			List<KL> list = SM(F, SelbeZo.Data.NodeType.CalculationPlane);
			using (List<KL>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KL current = enumerator.Current;
					if (calculationPlanes[current.W].U)
					{
						return current.W;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// True when the room already uses IlluminanceAndLuminance; otherwise only when every plane
		/// of the room has PP above zero. PL creates planes with PP = -1, so a room with a freshly
		/// added plane returns false until RS stores a positive value. An unknown room id throws at
		/// w.IJ.
		/// </summary>
		public bool AX(int F)
		{
			W w = AM(F);
			if (w.IJ == SelbeZo.Data.LightingValueOption.IlluminanceAndLuminance)
			{
				return true;
			}
			using (List<LS>.Enumerator enumerator = CX(F).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					LS current = enumerator.Current;
					if (current.PP <= 0)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Mirror of AX for Illuminance; ZR consults these two before switching a room's value
		/// option.
		/// </summary>
		public bool RX(int F)
		{
			W w = AM(F);
			if (w.IJ == SelbeZo.Data.LightingValueOption.Illuminance)
			{
				return true;
			}
			using (List<LS>.Enumerator enumerator = CX(F).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					LS current = enumerator.Current;
					if (current.PP <= 0)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Builds a fresh default project. GX must run first to empty the tables and restart ids,
		/// so the project node gets A.KL.F, which KX and BX then use as parent. Whether the first
		/// child is a room or a facade depends on the InitialProjectSetupModes setting.
		/// </summary>
		public void TX()
		{
			GX();
			YX();
			UJ = A.H.StandAlone;
			CreateProjectNode();
			A.AP.W.PJ();
			// QP fires once the empty project exists but before its first room, so listeners see
			// the reset before any MP events for new nodes.
			RaiseQP(this, System.EventArgs.Empty);
			if (A.HD.W.H.HL == SelbeZo.Data.InitialProjectSetupModes.Facade)
			{
				BX();
			}
			else
			{
				KX();
			}
			QX();
		}

		/// <summary>
		/// Same sequence as TX with host mode A.H.LxProject, except that the first node is always a
		/// room.
		/// </summary>
		public void WX()
		{
			GX();
			YX();
			UJ = A.H.LxProject;
			CreateProjectNode();
			A.AP.W.PJ();
			RaiseQP(this, System.EventArgs.Empty);
			KX();
			QX();
		}

		/// <summary>
		/// Adds an entry to IM.TP through W and stamps it with the current UTC time. version is the
		/// text after the first '-' of A.YI.H, or the whole text when there is none; Split with a
		/// limit of 2 keeps later dashes, so "a-b-c" gives "b-c". The trimmed value also goes to
		/// project.CP.
		/// </summary>
		public void QX()
        {
			string text = A.CA.P(4511);
			string text2 = A.CA.P(4544);
			string text3 = A.CA.P(4559);
			string text4 = A.YI.H;
			string text5 = text2;
			string version = A.YI.H;
			string[] array = version.Split(new char[]
			{
				'-'
			}, 2);
			if (array.Length > 1)
			{
				version = array[1];
			}
			string agentType = text;
            C entry = this.IM.TP.W(text2, text4, text, text5, version, agentType, text3);
			entry.PP(DateTime.Now.ToUniversalTime());
			this.project.CP = version;
        }

		/// <summary>
		/// Creates the root with parent 0 so upward walks in CM stop there, copies defaults from
		/// settings into the project, trims the version as QX does, and finally computes the
		/// project factor, which reads the IP.H value set just before.
		/// </summary>
		private void CreateProjectNode()
		{
			int num = ZX();
			PL(num, 0, SelbeZo.Data.NodeType.Project, A.UA.P(A.CA.P(4566)), -1);
			IM.PP = DateTime.Now;
			IM.JP.K(A.HD.W.H.IM);
			project.CP = A.YI.H;
			string version = project.CP;
			string[] array = version.Split(new char[]
			{
				'-'
			}, 2);
			if (array.Length > 1)
			{
				project.CP = array[1];
			}
			project.IP.T = A.HD.W.H.UX;
			project.IP.S = A.HD.W.H.NX;
			project.IP.O = A.HD.W.H.BX;
			project.IP.H = A.HD.W.H.PL;
			UpdateProjectFactor();
		}

		public void VX(string F)
		{
		}

		public void EX(string F)
		{
		}

		/// <summary>
		/// Clears every table and restarts ids at A.KL.F.
		/// </summary>
		public void GX()
		{
			luminaireIdCache.Clear(); // ids restart: the cached lists of the old project are stale
			nodes.Clear();
			project = new ZL();
			rooms.Clear();
			luminaires.Clear();
			libraryEntries.Clear();
			daylightSequences.Clear();
			controlGroups.Clear();
			scenes.Clear();
			dynamicScenes.Clear();
			calculationPlanes.Clear();
			ancestorCache.Clear();
			// The next ZX call returns A.KL.F, which CreateProjectNode takes for the project node.
			nextId = A.KL.F;
		}

		public void YX()
		{
			OX();
		}

		/// <summary>
		/// Rebuilds project.RP.J from the settings list LL, one QC per entry in the same order,
		/// after discarding what J held, then copies CL into RP.D.
		/// </summary>
		public void OX()
		{
			project.RP.J.Clear();
			int num = 0;
			while (num < A.HD.W.H.LL.Count)
			{
				project.RP.J.Add(new QC(A.HD.W.H.LL[num].W, A.HD.W.H.LL[num].Q, A.HD.W.H.LL[num].H, A.HD.W.H.LL[num].O, A.HD.W.H.LL[num].K));
				num++;
			}
			project.RP.D = A.HD.W.H.CL;
		}

		/// <summary>
		/// Returns the current value and advances the counter by one, so the first call after GX
		/// returns A.KL.F.
		/// </summary>
		public int ZX()
		{
			int id = nextId;
			nextId = id + 1;
			return id;
		}

		/// <summary>
		/// Adds a top-level room. project.XP is raised before use, so the first room is numbered 1
		/// and the next 2, and removing a room doesn't lower it. MP fires for the room before
		/// CreateRoomFolders adds its folders and first static scene, each of which raises its own
		/// MP.
		/// </summary>
		public int KX()
		{
			int num = ZX();
			string text = DefaultNodeName(SelbeZo.Data.NodeType.Room);
			int number = ++project.XP;
			text = string.Format(A.CA.P(4633), text, number);
			PL(num, A.KL.F, SelbeZo.Data.NodeType.Room, text, -1);
			UX(this, new CS(num));
			CreateRoomFolders(num);
			return num;
		}

		/// <summary>
		/// Facade counterpart of KX with project.LP as counter; the two counters are independent,
		/// so the first room and the first facade are both numbered 1.
		/// </summary>
		public int BX()
		{
			int num = ZX();
			string text = DefaultNodeName(SelbeZo.Data.NodeType.Facade);
			int number = ++project.LP;
			text = string.Format(A.CA.P(4633), text, number);
			PL(num, A.KL.F, SelbeZo.Data.NodeType.Facade, text, -1);
			UX(this, new CS(num));
			CreateFacadeFolders(num);
			return num;
		}

		/// <summary>
		/// Adds a node of type P below the room or facade F, inside the folder for that type,
		/// creating the folder through SL when absent. The node's id is taken before SL may
		/// allocate the folder, so a folder created here has the larger id. Types not listed leave
		/// the parent at 0, making the node a sibling of the project node. J goes to PL as D.
		/// </summary>
		public int NX(int F, SelbeZo.Data.NodeType P, int J = -1)
		{
			int num = ZX();
			string text = NextNodeName(F, P);
			int num2 = 0;
			switch (P)
			{
			case SelbeZo.Data.NodeType.SingleLuminaire:
			case SelbeZo.Data.NodeType.LuminaireGroup:
			case SelbeZo.Data.NodeType.FacadeLuminaire:
				num2 = SL(F, SelbeZo.Data.NodeType.LuminairesFolder);
				break;
			case SelbeZo.Data.NodeType.FacadeLuminaireLibraryEntry:
				num2 = SL(F, SelbeZo.Data.NodeType.FacadeLuminairesFolder);
				break;
			case SelbeZo.Data.NodeType.DaylightSequence:
				num2 = SL(F, SelbeZo.Data.NodeType.DaylightFolder);
				break;
			case SelbeZo.Data.NodeType.ControlGroup:
			case SelbeZo.Data.NodeType.FacadeControlGroup:
				num2 = SL(F, SelbeZo.Data.NodeType.ControlGroupsFolder);
				break;
			case SelbeZo.Data.NodeType.StaticScene:
				num2 = SL(F, SelbeZo.Data.NodeType.StaticScenesFolder);
				break;
			case SelbeZo.Data.NodeType.DynamicScene:
				num2 = SL(F, SelbeZo.Data.NodeType.DynamicScenesFolder);
				break;
			case SelbeZo.Data.NodeType.CalculationPlane:
				num2 = SL(F, SelbeZo.Data.NodeType.CalculationPlanesFolder);
				break;
			case SelbeZo.Data.NodeType.FacadeBackground:
				num2 = SL(F, SelbeZo.Data.NodeType.FacadeBackgroundsFolder);
				break;
			}
			// PL looks up the room above the parent for luminaire, scene and plane types, so the
			// folder found or created above must already be in the tree.
			PL(num, num2, P, text, J);
			UX(this, new CS(num));
			// QJ fires for single luminaires and groups; facade luminaires and the other types
			// raise MP alone.
			if (P == SelbeZo.Data.NodeType.SingleLuminaire || P == SelbeZo.Data.NodeType.LuminaireGroup)
			{
				RaiseQJ(this, new CS(num));
			}
			return num;
		}

		/// <summary>
		/// Add and remove swap the handler list with Interlocked.CompareExchange: each pass builds
		/// the combined or reduced delegate from the value just read and retries when another
		/// thread replaced the field in between, so no subscription is lost. Every event below uses
		/// this pattern. MP is raised through UX after each node is created.
		/// </summary>
		public event System.EventHandler<CS> MP
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.mpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.mpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.mpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.mpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		/// <summary>
		/// Public raiser for MP; this class calls it after each node it creates, with the new id.
		/// </summary>
		public void UX(object F, CS P)
		{
			if (this.mpHandler != null)
			{
				this.mpHandler(F, P);
			}
		}

		public event System.EventHandler<CS> XP
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.xpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.xpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.xpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.xpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseXP(object F, CS P)
		{
			if (this.xpHandler != null)
			{
				this.xpHandler(F, P);
			}
		}

		/// <summary>
		/// Creates node F with parent P, type J and name L, then the side-table entry its type
		/// needs. D becomes TX of a new OS luminaire and, for a facade control group, is passed to
		/// A.CC.RP.WP when positive. No MP is raised here, so callers raise it. Luminaire, scene
		/// and plane types look up the room above P, so P must already sit under a room or facade.
		/// </summary>
		internal void PL(int F, int P, SelbeZo.Data.NodeType J, string L, int D = -1)
		{
			KL kL = new KL();
			kL.W = F;
			kL.Q = P;
			kL.H = J;
			kL.O = L;
			luminaireIdCache.Clear(); // a new luminaire must appear in its room's list (DX)
			// Throws ArgumentException when F is already a node id, before any side table is
			// touched.
			nodes.Add(kL.W, kL);
			if (J == SelbeZo.Data.NodeType.Room)
			{
				// A new room starts at scale 1, in pixel size mode, with HJ.JP, SJ and XJ taken
				// from the settings object; ZP places it after every existing room and facade.
				W room = new W();
				room.YP = 1f;
				room.KP = true;
				room.ZP = NextRoomOrder();
                room.TJ = true;
				room.WJ = true;
				room.QJ = SelbeZo.Data.SizeMode.Pixels;
				A.AP.W.QJ().Keys.GetEnumerator().MoveNext();
				room.HJ.JP = A.HD.W.H.FL;
				room.SJ = A.HD.W.H.TM;
				room.XJ.H(A.HD.W.H.ZM);
				rooms.Add(F, room);
			}
			if (J == SelbeZo.Data.NodeType.Facade)
			{
				// Same defaults as a room, except that XJ comes from the settings' KM value and
				// uses a duration timeline.
				Q facade = new Q();
				facade.YP = 1f;
				facade.KP = true;
				facade.ZP = NextRoomOrder();
                facade.TJ = true;
				facade.WJ = true;
				facade.QJ = SelbeZo.Data.SizeMode.Pixels;
				A.AP.W.QJ().Keys.GetEnumerator().MoveNext();
				facade.HJ.JP = A.HD.W.H.FL;
				facade.SJ = A.HD.W.H.TM;
				facade.XJ.H(A.HD.W.H.KM);
				facade.XJ.C = SelbeZo.Data.TimelineDefinition.Duration;
				rooms.Add(F, facade);
			}
			if (J == SelbeZo.Data.NodeType.FacadeLuminaireLibraryEntry)
			{
				RI value2 = new RI();
				// N is the index among siblings: the node was added above, so a parent with two
				// earlier children gives Count 3 and N 2. RL keeps these indices contiguous on
				// removal.
				kL.N = DM(kL.Q).Count - 1;
				libraryEntries.Add(F, value2);
			}
			if (J == SelbeZo.Data.NodeType.FacadeBackground)
			{
				DC dC = new DC();
				dC.WJ = SelbeZo.Data.LuminaireType.White;
				dC.OJ = A.YJ.H();
				dC.EJ.Add(new TS());
				dC.UJ = -1;
				dC.QJ = false;
				kL.N = DM(kL.Q).Count - 1;
				luminaires.Add(F, dC);
			}
			if (J == SelbeZo.Data.NodeType.SingleLuminaire || J == SelbeZo.Data.NodeType.LuminaireGroup || J == SelbeZo.Data.NodeType.FacadeLuminaire)
			{
				MJ mJ = null;
				// The room or facade above P; a luminaire placed under no room leaves w null and
				// the next line throws.
				W w = AM(CM(P, SelbeZo.Data.NodeType.Room));
				// A facade luminaire in a room whose QP is set becomes an OS linked to its library
				// entry through TX; every other luminaire gets a plain MJ with default colour
				// data.
				if (w.QP && J == SelbeZo.Data.NodeType.FacadeLuminaire)
				{
					OS oS = new OS(kL.W);
					oS.TX = D;
					mJ = oS;
				}
				else
				{
					mJ = new MJ();
					mJ.WJ = SelbeZo.Data.LuminaireType.White;
					mJ.OJ = A.YJ.H();
					mJ.EJ.Add(new TS());
					// Channel values are OJ's 0 to 255 components scaled to 0 to 1: a component of
					// 255 gives 1.0 and 128 gives about 0.502.
					mJ.EJ[0].SP = (float)mJ.OJ.T / 255f;
					mJ.EJ[0].IP = (float)mJ.OJ.W / 255f;
					mJ.EJ[0].AP = (float)mJ.OJ.Q / 255f;
					mJ.QJ = true;
					mJ.HJ = A.CA.P(4648);
				}
				// Every new luminaire, OS or MJ, starts with one channel group holding one channel
				// built from byte.MaxValue; ZC and HC later resize or rebuild this list.
				BL channelGroup = new BL();
				XJ item = new XJ(byte.MaxValue);
				channelGroup.P.Add(item);
				mJ.FM.Add(channelGroup);
				mJ.UJ = -1;
				kL.N = DM(kL.Q).Count - 1;
				luminaires.Add(F, mJ);
			}
			if (J == SelbeZo.Data.NodeType.DaylightSequence)
			{
				YC value3 = new YC();
				daylightSequences.Add(F, value3);
			}
			if (J == SelbeZo.Data.NodeType.ControlGroup)
			{
				RD value4 = new RD();
				controlGroups.Add(F, value4);
			}
			if (J == SelbeZo.Data.NodeType.FacadeControlGroup)
			{
				TD value5 = new TD();
				controlGroups.Add(F, value5);
				// A positive D is passed on and followed by AP for the new group; with the default
				// -1 the group starts unlinked.
				if (D > 0)
				{
					A.CC.RP.WP(D, F, true);
					RaiseAP(this, new CS(F));
				}
			}
			if (J == SelbeZo.Data.NodeType.StaticScene || J == SelbeZo.Data.NodeType.DynamicScene)
			{
				UC uC = new UC();
				// Scenes under a facade use linear tone mapping with GP 0.001 and YP 100; scenes
				// under a room use logarithmic mapping and keep UC's defaults for those two.
				if (CM(P, SelbeZo.Data.NodeType.Facade) > 0)
				{
					uC.TP = SelbeZo.Data.ToneMapping.Linear;
					uC.GP = 0.001f;
					uC.YP = 100f;
				}
				else
				{
					uC.TP = SelbeZo.Data.ToneMapping.Logarithmic;
				}
				uC.VP = false;
				uC.EP = 1f;
                uC.DP = 0;
				scenes.Add(F, uC);
			}
			// A dynamic scene has entries in both scenes and dynamicScenes, and
			// RemoveNodeRecursive removes both.
			if (J == SelbeZo.Data.NodeType.DynamicScene)
			{
				XS xS = new XS();
				// xS.W is initialised from the settings' OM value for scenes under a facade and
				// from YM otherwise.
				int num = CM(P, SelbeZo.Data.NodeType.Facade);
				if (num > 0)
				{
					xS.W.YP(A.HD.W.H.OM);
				}
				else
				{
					xS.W.YP(A.HD.W.H.YM);
				}
				// O keeps the starting WP before the facade case below resets WP to zero and takes
				// QP from the facade's XJ.Q.
				xS.O = xS.W.WP;
				if (num > 0)
				{
					Q q = RM(num);
					if (q != null)
					{
						xS.W.WP = TimeSpan.Zero;
						xS.W.QP = q.XJ.Q;
					}
				}
				SelbeZo.UI.OutputPanel.JJ(xS);
				dynamicScenes.Add(F, xS);
			}
			if (J == SelbeZo.Data.NodeType.CalculationPlane)
			{
				LS plane = new LS();
				// The new plane is already a child of P, so Count 1 means it is the only child of
				// its folder and starts with U set; later planes start with U clear.
				if (DM(P).Count == 1)
				{
					plane.U = true;
				}
				else
				{
					plane.U = false;
				}
				// PP starts at -1, which makes AX and RX fail for the room until RS stores a
				// positive value.
				plane.PP = -1;
				plane.FP.L = SelbeZo.Data.RegionMode.Polygon;
				int num2 = CM(F, SelbeZo.Data.NodeType.Room);
				W w2 = AM(num2);
				// Default region is the middle fifth of the room image: for 1000 x 500 the
				// rectangle starts at (400, 200) with size 200 x 100, and the polygon takes its
				// four corners clockwise from top-left. Integer division truncates, so an image
				// narrower than 5 pixels gives a zero-width rectangle.
				plane.FP.D = new System.Drawing.Rectangle(w2.UP.Width * 2 / 5, w2.UP.Height * 2 / 5, w2.UP.Width / 5, w2.UP.Height / 5);
				plane.FP.C.AddRange(new Point[]
				{
					plane.FP.D.Location,
					new Point(plane.FP.D.Right, plane.FP.D.Top),
					new Point(plane.FP.D.Right, plane.FP.D.Bottom),
					new Point(plane.FP.D.Left, plane.FP.D.Bottom)
				});
				calculationPlanes.Add(F, plane);
			}
		}

		/// <summary>
		/// True when IP.S differs from the A.CA.P(4685) text; ML below is its negation.
		/// </summary>
		public bool JL()
		{
			return IM.IP.S != A.CA.P(4685);
		}

		public bool ML()
		{
			return IM.IP.S == A.CA.P(4685);
		}

		/// <summary>
		/// Smallest number from 0 to 63 not used as RP by any channel, or -1 when none is free.
		/// Example: used values 0, 1 and 3 give 2. The early exit counts every non-negative RP,
		/// duplicates included.
		/// </summary>
		public int XL()
		{
			List<int> list = new List<int>();
			foreach (MJ current in luminaires.Values)
			{
				List<BL> fM = current.FM;
				foreach (BL current2 in fM)
				{
					List<XJ> p = current2.P;
					foreach (XJ current3 in p)
					{
						if (current3.RP >= 0)
						{
							list.Add((int)current3.RP);
						}
					}
				}
			}
			if (list.Count >= 64)
			{
				return -1;
			}
			for (int i = 0; i < 64; i++)
			{
				if (!list.Contains(i))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// One more than the largest ZP among existing rooms and facades, or 0 when there are none.
		/// Example: orders 0 and 3 give 4; gaps left by removed rooms stay.
		/// </summary>
		private int NextRoomOrder()
		{
			if (rooms.Count == 0)
			{
				return 0;
			}
			int num = 0;
			foreach (W current in rooms.Values)
			{
				if (current.ZP > num)
				{
					num = current.ZP;
				}
			}
			return ++num;
		}

		/// <summary>
		/// Each room starts with a luminaires folder, a daylight folder and one static scene; NX
		/// creates the static scenes folder for that scene on demand.
		/// </summary>
		private void CreateRoomFolders(int F)
		{
			SL(F, SelbeZo.Data.NodeType.LuminairesFolder);
			SL(F, SelbeZo.Data.NodeType.DaylightFolder);
			NX(F, SelbeZo.Data.NodeType.StaticScene, -1);
		}

		/// <summary>
		/// Facade counterpart with backgrounds and facade luminaires folders plus the first static
		/// scene.
		/// </summary>
		private void CreateFacadeFolders(int F)
		{
			SL(F, SelbeZo.Data.NodeType.FacadeBackgroundsFolder);
			SL(F, SelbeZo.Data.NodeType.FacadeLuminairesFolder);
			NX(F, SelbeZo.Data.NodeType.StaticScene, -1);
		}

		/// <summary>
		/// Find-or-create: returns the first direct child of F with type P, or creates one with the
		/// default name and raises MP for it. Only direct children are checked, so F must be the
		/// room or facade itself.
		/// </summary>
		public int SL(int F, SelbeZo.Data.NodeType P)
		{
			List<KL> list = DM(F);
			using (List<KL>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KL current = enumerator.Current;
					if (current.H == P)
					{
						return current.W;
					}
				}
			}
			int num = ZX();
			string text = DefaultNodeName(P);
			PL(num, F, P, text, -1);
			UX(this, new CS(num));
			return num;
		}

		/// <summary>
		/// Name is the default for P plus a per-room counter kept in the room's PJ by type. The
		/// counter only rises: with luminaires 1 to 3 created and 2 removed, the next is still 4.
		/// When F isn't a room or facade the number is 0.
		/// </summary>
		private string NextNodeName(int F, SelbeZo.Data.NodeType P)
		{
			string text = DefaultNodeName(P);
			int value = 0;
			W w = AM(F);
			if (w != null)
			{
				w.PJ.TryGetValue(P, out value);
				w.PJ[P] = ++value;
			}
			return string.Format(A.CA.P(4633), text, value);
		}

		/// <summary>
		/// Returns null for types without a case, such as Project; string.Format then renders that
		/// argument as empty text.
		/// </summary>
		private string DefaultNodeName(SelbeZo.Data.NodeType F)
		{
			SelbeZo.Data.NodeType nodeType = F;
			switch (nodeType)
			{
			case SelbeZo.Data.NodeType.Room:
				return A.UA.P(A.CA.P(4690));
			case SelbeZo.Data.NodeType.LuminairesFolder:
				return A.UA.P(A.CA.P(4719));
			case SelbeZo.Data.NodeType.SingleLuminaire:
				return A.UA.P(A.CA.P(4760));
			case SelbeZo.Data.NodeType.LuminaireGroup:
				return A.UA.P(A.CA.P(4811));
			case SelbeZo.Data.NodeType.DaylightFolder:
				return A.UA.P(A.CA.P(4862));
			case SelbeZo.Data.NodeType.DaylightSequence:
				return A.UA.P(A.CA.P(4899));
			case SelbeZo.Data.NodeType.ControlGroupsFolder:
				return A.UA.P(A.CA.P(4952));
			case SelbeZo.Data.NodeType.ControlGroup:
			case SelbeZo.Data.NodeType.FacadeControlGroup:
				return A.UA.P(A.CA.P(4999));
			case SelbeZo.Data.NodeType.StaticScenesFolder:
				return A.UA.P(A.CA.P(5044));
			case SelbeZo.Data.NodeType.StaticScene:
				return A.UA.P(A.CA.P(5089));
			case SelbeZo.Data.NodeType.DynamicScenesFolder:
				return A.UA.P(A.CA.P(5132));
			case SelbeZo.Data.NodeType.DynamicScene:
				return A.UA.P(A.CA.P(5179));
			case SelbeZo.Data.NodeType.CalculationPlanesFolder:
				return A.UA.P(A.CA.P(5224));
			case SelbeZo.Data.NodeType.CalculationPlane:
				return A.UA.P(A.CA.P(5279));
			case SelbeZo.Data.NodeType.Facade:
				return A.UA.P(A.CA.P(5332));
			case SelbeZo.Data.NodeType.FacadeBackgroundsFolder:
				return A.UA.P(A.CA.P(5365));
			case SelbeZo.Data.NodeType.FacadeLuminairesFolder:
				return A.UA.P(A.CA.P(5432));
			case SelbeZo.Data.NodeType.FacadeBackground:
				return A.UA.P(A.CA.P(5497));
			case SelbeZo.Data.NodeType.FacadeLuminaire:
			case SelbeZo.Data.NodeType.FacadeLuminaireLibraryEntry:
				return A.UA.P(A.CA.P(5550));
			default:
				return null;
			}
		}

		/// <summary>
		/// Removes node F and everything under it after any confirmation its type needs, then keeps
		/// sibling indices, emptied folders, control group members and the active scene consistent
		/// and reports the result. Removal should go through here rather than through
		/// RemoveNodeRecursive, which does none of that.
		/// </summary>
		public void RL(int F)
		{
			KL node = XM(F);
			SelbeZo.Data.NodeType h = node.H;
			int q = node.Q;
			if (h == SelbeZo.Data.NodeType.CalculationPlanesFolder)
			{
				// Removing a planes folder always asks; Cancel leaves the project unchanged.
				if (System.Windows.Forms.MessageBox.Show(A.UA.P(A.CA.P(5601)), A.UA.P(A.CA.P(5674)), System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Cancel)
				{
					return;
				}
			}
			else if (h == SelbeZo.Data.NodeType.ControlGroup)
			{
				// A control group asks only while it still has members; an empty one goes without
				// a dialog.
				if (ZM(F).D.Count > 0 && System.Windows.Forms.MessageBox.Show(A.UA.P(A.CA.P(5719)), A.UA.P(A.CA.P(5674)), System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Cancel)
				{
					return;
				}
			}
			else if (h == SelbeZo.Data.NodeType.SingleLuminaire || h == SelbeZo.Data.NodeType.LuminaireGroup || h == SelbeZo.Data.NodeType.FacadeLuminaireLibraryEntry || h == SelbeZo.Data.NodeType.FacadeLuminaire)
			{
				// Closes the gap in the siblings' N. Example: siblings 0, 1, 2 and 3 with 1
				// removed leave 0, 1 and 2.
				List<KL> list = DM(node.Q);
				using (List<KL>.Enumerator enumerator = list.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KL current = enumerator.Current;
						if (node.N < current.N)
						{
							current.N--;
						}
					}
				}
			}
			List<int> list2 = new List<int>();
			List<EJ> list3 = new List<EJ>();
			if (h == SelbeZo.Data.NodeType.FacadeLuminaire)
			{
				// A facade luminaire gets FX and UM on its OS while it is still registered, before
				// the removal below.
				OS oS = EM(node.W);
				oS.FX();
				oS.UM();
			}
			// list2 collects every removed id and list3 a matching record, deepest nodes first.
			RemoveNodeRecursive(F, list2, list3);
			int num = -1;
			// Removing the last control group, dynamic scene or plane from its folder also removes
			// the folder. It is taken out of nodes directly because folder types have no
			// side-table entry.
			if (h == SelbeZo.Data.NodeType.ControlGroup || h == SelbeZo.Data.NodeType.DynamicScene || h == SelbeZo.Data.NodeType.CalculationPlane)
			{
				List<KL> list4 = DM(q);
				if (list4.Count == 0)
				{
					if (h == SelbeZo.Data.NodeType.DynamicScene)
					{
						// For a dynamic scene, the first static scene of the active room becomes
						// the candidate for the next active scene.
						using (List<KL>.Enumerator enumerator2 = SM(activeRoomId, SelbeZo.Data.NodeType.StaticScene).GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								KL current2 = enumerator2.Current;
								num = current2.W;
								break;
							}
						}
					}
					// nodes[q] still exists here because only F's subtree was removed.
					list3.Add(new EJ(nodes[q].U, nodes[q].H));
					nodes.Remove(q);
					list2.Add(q);
				}
			}
			List<int> list5 = new List<int>();
			// Strips removed ids from every control group's member list D and raises IP once per
			// group that changed; list5 is reused and cleared for each group.
			using (Dictionary<int, RD>.Enumerator enumerator3 = controlGroups.GetEnumerator())
			{
				while (enumerator3.MoveNext())
				{
					KeyValuePair<int, RD> current3 = enumerator3.Current;
					foreach (int current4 in current3.Value.D)
					{
						if (list2.Contains(current4))
						{
							list5.Add(current4);
						}
					}
					if (list5.Count > 0)
					{
						foreach (int current5 in list5)
						{
							current3.Value.D.Remove(current5);
						}
						RaiseIP(this, new CS(current3.Key));
						list5.Clear();
					}
				}
			}
			// When the active scene is gone, the first scene of the active room is selected, or
			// any scene if that room is gone too; scenes of other rooms are passed over.
			if (XM(activeSceneId) == null)
			{
				bool flag = false;
				int num2 = OI();
				if (XM(activeRoomId) == null)
				{
					flag = true;
				}
				foreach (KeyValuePair<int, KL> current6 in nodes)
				{
					if (LM(current6.Key) == SelbeZo.Data.NodeType.StaticScene || LM(current6.Key) == SelbeZo.Data.NodeType.DynamicScene)
					{
						if (!flag && CM(current6.Key, SelbeZo.Data.NodeType.Room) != num2)
						{
							continue;
						}
						num = current6.Key;
						break;
					}
				}
			}
			// One LP event carries every removed id and record, so listeners can update once per
			// RL call.
			RaiseLP(this, new SS(list2, list3));
			// num comes from the dynamic-scene branch or from the reselection above; the
			// dynamic-scene candidate is applied whether or not the active scene was removed.
			if (num != -1)
			{
				activeSceneId = num;
				RaiseMJ(this, new CS(num));
			}
		}

		/// <summary>
		/// Whether F may be removed: rooms and facades only while more than one exists, static
		/// scenes only while their room holds another, the listed types always, and every other
		/// type, folders other than the planes folder included, never.
		/// </summary>
		public bool TL(int F)
		{
			SelbeZo.Data.NodeType nodeType = LM(F);
			switch (nodeType)
			{
			case SelbeZo.Data.NodeType.Room:
			case SelbeZo.Data.NodeType.Facade:
			{
				// Counts rooms and facades anywhere under the project, because SM treats both as
				// Room.
				List<KL> roomNodes = SM(A.KL.F, SelbeZo.Data.NodeType.Room);
				return roomNodes.Count > 1;
			}
			case SelbeZo.Data.NodeType.StaticScene:
			{
				int roomId = CM(F, SelbeZo.Data.NodeType.Room);
				List<KL> staticScenes = SM(roomId, SelbeZo.Data.NodeType.StaticScene);
				return staticScenes.Count > 1;
			}
			case SelbeZo.Data.NodeType.SingleLuminaire:
			case SelbeZo.Data.NodeType.LuminaireGroup:
			case SelbeZo.Data.NodeType.DaylightSequence:
			case SelbeZo.Data.NodeType.ControlGroup:
			case SelbeZo.Data.NodeType.FacadeBackground:
			case SelbeZo.Data.NodeType.FacadeLuminaireLibraryEntry:
			case SelbeZo.Data.NodeType.DynamicScene:
			case SelbeZo.Data.NodeType.CalculationPlanesFolder:
			case SelbeZo.Data.NodeType.CalculationPlane:
				return true;
			}
			return false;
		}

		/// <summary>
		/// Raised once per RL call with every removed id and a record for each removed node.
		/// </summary>
		public event System.EventHandler<SS> LP
		{
			add
			{
				System.EventHandler<SS> eventHandler = this.lpHandler;
				System.EventHandler<SS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<SS> value2 = (System.EventHandler<SS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<SS>>(ref this.lpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<SS> eventHandler = this.lpHandler;
				System.EventHandler<SS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<SS> value2 = (System.EventHandler<SS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<SS>>(ref this.lpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseLP(object F, SS P)
		{
			if (this.lpHandler != null)
			{
				this.lpHandler(F, P);
			}
		}

		/// <summary>
		/// Post-order removal: children first, then F's own side-table entry, then F is appended to
		/// P and J, so P ends with F. An id that is already gone is ignored, which lets the extra
		/// paths below reach the same node without failing.
		/// </summary>
		private void RemoveNodeRecursive(int F, List<int> P, List<EJ> J)
		{
			KL node = XM(F);
			if (node != null)
			{
				List<KL> list = DM(F);
				using (List<KL>.Enumerator enumerator = list.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KL current = enumerator.Current;
						RemoveNodeRecursive(current.W, P, J);
					}
				}
				nodes.Remove(F);
				luminaireIdCache.Clear(); // a removed luminaire must leave its room's list (DX)
				SelbeZo.Data.NodeType type = node.H;
				if (type == SelbeZo.Data.NodeType.Room)
				{
					rooms.Remove(F);
				}
				// Removing a library entry also removes every OS luminaire linked to it through
				// TX, wherever it sits in the tree; their ids are gathered first because the
				// removal changes luminaires.
				if (type == SelbeZo.Data.NodeType.FacadeLuminaireLibraryEntry)
				{
					libraryEntries.Remove(F);
					List<int> list2 = new List<int>();
					using (Dictionary<int, MJ>.Enumerator enumerator2 = luminaires.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							KeyValuePair<int, MJ> current2 = enumerator2.Current;
							if (current2.Value is OS && (current2.Value as OS).TX == F)
							{
								list2.Add(current2.Key);
							}
						}
					}
					using (List<int>.Enumerator enumerator3 = list2.GetEnumerator())
					{
						while (enumerator3.MoveNext())
						{
							int current3 = enumerator3.Current;
							RemoveNodeRecursive(current3, P, J);
						}
					}
				}
				if (type == SelbeZo.Data.NodeType.FacadeBackground)
				{
					// Facade backgrounds are DC entries; VM runs on them before the entry goes.
					DC dC = luminaires[F] as DC;
					if (dC != null)
					{
						dC.VM();
					}
					luminaires.Remove(F);
				}
				if (type == SelbeZo.Data.NodeType.SingleLuminaire || type == SelbeZo.Data.NodeType.LuminaireGroup || type == SelbeZo.Data.NodeType.FacadeLuminaire)
				{
					OS oS = luminaires[F] as OS;
					if (oS != null)
					{
						oS.VM();
					}
					luminaires.Remove(F);
				}
				if (type == SelbeZo.Data.NodeType.DaylightSequence)
				{
					daylightSequences.Remove(F);
				}
				if (type == SelbeZo.Data.NodeType.ControlGroup)
				{
					controlGroups.Remove(F);
				}
				if (type == SelbeZo.Data.NodeType.DynamicScene)
				{
					dynamicScenes.Remove(F);
				}
				// Scene members are handled before the scene entry goes: AD members get LJ called,
				// and for OC members the node with their QP id is removed as part of this scene.
				if (type == SelbeZo.Data.NodeType.StaticScene || type == SelbeZo.Data.NodeType.DynamicScene)
				{
					UC uC = scenes[F];
					using (List<PJ>.Enumerator enumerator4 = uC.LP.GetEnumerator())
					{
						while (enumerator4.MoveNext())
						{
							PJ current4 = enumerator4.Current;
							if (current4 is AD)
							{
								(current4 as AD).LJ();
							}
							else if (current4 is OC)
							{
								RemoveNodeRecursive(current4.QP, P, J);
							}
						}
					}
					scenes.Remove(F);
				}
				if (type == SelbeZo.Data.NodeType.CalculationPlane)
				{
					calculationPlanes.Remove(F);
				}
				// F is recorded last, after everything below it and linked to it.
				P.Add(F);
				J.Add(new EJ(node.U, node.H));
			}
		}

		/// <summary>
		/// Renames F and raises DP only when the name changes; an unknown id or an equal name does
		/// nothing.
		/// </summary>
		public void HL(int F, string P)
		{
			KL node = XM(F);
			if (node != null)
			{
				if (node.O != P)
				{
					node.O = P;
					RaiseDP(this, new CS(F));
				}
			}
		}

		public bool VL(int F)
		{
			SelbeZo.Data.NodeType nodeType = LM(F);
			switch (nodeType)
			{
			case SelbeZo.Data.NodeType.Project:
			case SelbeZo.Data.NodeType.Room:
			case SelbeZo.Data.NodeType.SingleLuminaire:
			case SelbeZo.Data.NodeType.LuminaireGroup:
			case SelbeZo.Data.NodeType.DaylightSequence:
			case SelbeZo.Data.NodeType.ControlGroup:
			case SelbeZo.Data.NodeType.StaticScene:
			case SelbeZo.Data.NodeType.DynamicScene:
			case SelbeZo.Data.NodeType.CalculationPlane:
			case SelbeZo.Data.NodeType.Facade:
			case SelbeZo.Data.NodeType.FacadeBackground:
			case SelbeZo.Data.NodeType.FacadeLuminaireLibraryEntry:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Raised with a node id after its name changed, by HL and RenameFolders and, through HL,
		/// by NI and FA.
		/// </summary>
		public event System.EventHandler<CS> DP
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.dpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.dpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.dpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.dpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		/// <summary>
		/// A renamed library entry hands its new name to every luminaire linked to it. HL raises DP
		/// for each of those, which comes back here and stops because they aren't library entries.
		/// Linked nodes are renamed before listeners hear about the entry itself.
		/// </summary>
		private void RaiseDP(object F, CS P)
		{
			if (LM(P.P) == SelbeZo.Data.NodeType.FacadeLuminaireLibraryEntry)
			{
				KL kL = XM(P.P);
				using (List<int>.Enumerator enumerator = VM(P.P).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						int current = enumerator.Current;
						HL(current, kL.O);
					}
				}
			}
			if (this.dpHandler != null)
			{
				this.dpHandler(F, P);
			}
		}

		/// <summary>
		/// Applies the items in P, taken from node F, to target node J and returns the id of the
		/// last node made, or -1. Scene and facade control group sources put facade luminaires or
		/// facade control groups into a scene; the chain further down handles folder-to-folder
		/// cases for matching types under the same room checks YL uses. RP does the per-item work.
		/// </summary>
		public int GL(int F, List<PX> P, int J)
		{
			int num = -1;
			SelbeZo.Data.NodeType nodeType = LM(J);
			int targetRoom = CM(J, SelbeZo.Data.NodeType.Room);
			SelbeZo.Data.NodeType nodeType2 = LM(F);
			int sourceRoom = CM(F, SelbeZo.Data.NodeType.Room);
            RP rP = new RP();
			if (nodeType2 == SelbeZo.Data.NodeType.StaticScene || nodeType2 == SelbeZo.Data.NodeType.DynamicScene || nodeType2 == SelbeZo.Data.NodeType.FacadeControlGroup)
			{
				int num2 = J;
				// A facade luminaire target is redirected to the first scene containing it and, if
				// that scene holds a facade control group with that luminaire, to the group, whose
				// id replaces J.
				if (nodeType == SelbeZo.Data.NodeType.FacadeLuminaire)
				{
					List<int> list = this.TD(J);
					if (list.Count > 0)
					{
						num2 = list[0];
						UC uC = this.KM(num2);
						if (uC != null)
						{
							nodeType = SelbeZo.Data.NodeType.StaticScene;
							using (List<PJ>.Enumerator enumerator = uC.LP.GetEnumerator())
							{
								while (enumerator.MoveNext())
								{
									PJ current = enumerator.Current;
									if (current is ZC && ZM(current.QP) is TD tD && tD.D.Contains(J))
									{
										nodeType = SelbeZo.Data.NodeType.FacadeControlGroup;
										J = current.QP;
										break;
									}
								}
							}
						}
					}
				}
				// Scene target: facade luminaires and facade control groups are applied,
				// backgrounds are skipped and other types ignored.
				if (num2 > 0 && (nodeType == SelbeZo.Data.NodeType.StaticScene || nodeType == SelbeZo.Data.NodeType.DynamicScene))
				{
					List<int> list2 = new List<int>();
					try
					{
						// BRP and NRP bracket the batch; the finally block makes NRP run even when
						// an item throws, before the refresh below.
						SelbeZo.UI.MainForm.LM.CX.BRP();
						using (List<PX>.Enumerator enumerator2 = P.GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								PX current2 = enumerator2.Current;
								SelbeZo.Data.NodeType nodeType3 = LM(current2.L);
								if (nodeType3 != SelbeZo.Data.NodeType.FacadeBackground)
								{
									if (nodeType3 == SelbeZo.Data.NodeType.FacadeLuminaire)
									{
										num = rP.D(current2.L, num2);
										UX(this, new CS(num));
										list2.Add(num);
									}
									else if (nodeType3 == SelbeZo.Data.NodeType.FacadeControlGroup)
									{
										num = rP.K(current2.L, sourceRoom, num2);
										UX(this, new CS(num));
										list2.Add(num);
									}
								}
							}
						}
					}
					finally
					{
						SelbeZo.UI.MainForm.LM.CX.NRP();
					}
					SelbeZo.UI.MainForm.LM.CX.PTP();
					SelbeZo.UI.MainForm.LM.CX.FTP(true);
					SelbeZo.UI.MainForm.LM.YX.EP();
					using (List<int>.Enumerator enumerator3 = list2.GetEnumerator())
					{
						while (enumerator3.MoveNext())
						{
							int current3 = enumerator3.Current;
							SelbeZo.UI.MainForm.LM.YX.GP(SelbeZo.Data.VirtualNodeType.SceneMember, current3);
						}
					}
				}
				// Facade control group target: each facade luminaire is put into the group's first
				// scene and then joins the group when CD allows it.
				if (nodeType == SelbeZo.Data.NodeType.FacadeControlGroup)
				{
					// The group's first scene as listed by TD; when it is in no scene, num2 keeps
					// its earlier value.
					List<int> list3 = this.TD(J);
					if (list3.Count > 0)
					{
						num2 = list3[0];
					}
					List<int> list4 = new List<int>();
					try
					{
						SelbeZo.UI.MainForm.LM.CX.BRP();
						using (List<PX>.Enumerator enumerator4 = P.GetEnumerator())
						{
							while (enumerator4.MoveNext())
							{
								PX current4 = enumerator4.Current;
								if (LM(current4.L) == SelbeZo.Data.NodeType.FacadeLuminaire)
								{
									num = rP.D(current4.L, num2);
									UX(this, new CS(num));
									list4.Add(num);
									// CD applies the membership rules; on success VP is called
									// with false and DD adds the new luminaire, raising IP and
									// possibly AP.
									if (CD(J, num))
									{
										A.CC.RP.VP(num2, num, new bool?(false));
										DD(J, num);
									}
								}
							}
						}
					}
					finally
					{
						SelbeZo.UI.MainForm.LM.CX.NRP();
					}
					SelbeZo.UI.MainForm.LM.CX.PTP();
					SelbeZo.UI.MainForm.LM.CX.FTP(true);
					SelbeZo.UI.MainForm.LM.YX.EP();
					using (List<int>.Enumerator enumerator5 = list4.GetEnumerator())
					{
						while (enumerator5.MoveNext())
						{
							int current5 = enumerator5.Current;
							SelbeZo.UI.MainForm.LM.YX.GP(SelbeZo.Data.VirtualNodeType.SceneMember, current5);
						}
					}
				}
			}
			// Folder-to-folder branches. Each first checks that the two rooms match, through
			// AreRoomsCompatible or rP.MP for groups and scenes, and raises MP for each node made.
			if (nodeType2 == SelbeZo.Data.NodeType.Project && nodeType == SelbeZo.Data.NodeType.Project)
			{
				foreach (PX current6 in P)
				{
					num = rP.L(current6.L);
					UX(this, new CS(num));
				}
			}
			else if (nodeType2 == SelbeZo.Data.NodeType.LuminairesFolder && (nodeType == SelbeZo.Data.NodeType.LuminairesFolder || nodeType == SelbeZo.Data.NodeType.Room))
			{
				if (this.AreRoomsCompatible(sourceRoom, targetRoom))
				{
					foreach (PX current7 in P)
					{
						num = rP.W(current7.L, targetRoom);
						UX(this, new CS(num));
					}
				}
			}
			else if (nodeType2 == SelbeZo.Data.NodeType.DaylightFolder && (nodeType == SelbeZo.Data.NodeType.DaylightFolder || nodeType == SelbeZo.Data.NodeType.Room))
			{
				if (this.AreRoomsCompatible(sourceRoom, targetRoom))
				{
					foreach (PX current8 in P)
					{
						num = rP.Q(current8.L, targetRoom);
						UX(this, new CS(num));
					}
				}
			}
			else if (nodeType2 == SelbeZo.Data.NodeType.DaylightSequence && nodeType == SelbeZo.Data.NodeType.DaylightSequence)
			{
				if (this.AreRoomsCompatible(sourceRoom, targetRoom))
				{
					foreach (PX current9 in P)
					{
						rP.H(F, current9.L, J);
					}
					// Daylight items are applied into sequence J rather than creating nodes, so RP
					// fires once for J and num stays -1.
					RaiseRP(this, new CS(J));
				}
			}
			else if (nodeType2 == SelbeZo.Data.NodeType.ControlGroupsFolder && (nodeType == SelbeZo.Data.NodeType.ControlGroupsFolder || nodeType == SelbeZo.Data.NodeType.Room))
			{
				if (rP.MP(sourceRoom, targetRoom, true))
				{
					foreach (PX current10 in P)
					{
						num = rP.O(current10.L, targetRoom);
						UX(this, new CS(num));
					}
				}
			}
			else if (nodeType2 == SelbeZo.Data.NodeType.StaticScenesFolder && (nodeType == SelbeZo.Data.NodeType.StaticScenesFolder || nodeType == SelbeZo.Data.NodeType.Room))
			{
				if (rP.MP(sourceRoom, targetRoom, false))
				{
					foreach (PX current11 in P)
					{
						num = rP.U(current11.L, targetRoom);
						UX(this, new CS(num));
					}
				}
			}
			else if (nodeType2 == SelbeZo.Data.NodeType.DynamicScenesFolder && (nodeType == SelbeZo.Data.NodeType.DynamicScenesFolder || nodeType == SelbeZo.Data.NodeType.Room))
			{
				if (rP.MP(sourceRoom, targetRoom, false))
				{
					foreach (PX current12 in P)
					{
						num = rP.PP(current12.L, targetRoom);
						UX(this, new CS(num));
					}
				}
			}
			else if (nodeType2 == SelbeZo.Data.NodeType.CalculationPlanesFolder && (nodeType == SelbeZo.Data.NodeType.CalculationPlanesFolder || nodeType == SelbeZo.Data.NodeType.Room))
			{
				if (this.AreRoomsCompatible(sourceRoom, targetRoom))
				{
					foreach (PX current13 in P)
					{
						num = rP.JP(current13.L, targetRoom);
						UX(this, new CS(num));
					}
				}
			}
			return num;
		}

		/// <summary>
		/// Answers whether GL's folder branches would act for source F and target P, without
		/// changing anything. Scene and facade control group sources aren't covered and give false.
		/// </summary>
		public bool YL(int F, int P)
		{
			SelbeZo.Data.NodeType nodeType = LM(P);
			int targetRoom = CM(P, SelbeZo.Data.NodeType.Room);
			SelbeZo.Data.NodeType nodeType2 = LM(F);
			int sourceRoom = CM(F, SelbeZo.Data.NodeType.Room);
			if (nodeType2 == SelbeZo.Data.NodeType.Project && nodeType == SelbeZo.Data.NodeType.Project)
			{
				return true;
			}
			if (nodeType2 == SelbeZo.Data.NodeType.LuminairesFolder && (nodeType == SelbeZo.Data.NodeType.LuminairesFolder || nodeType == SelbeZo.Data.NodeType.Room))
			{
				return this.AreRoomsCompatible(sourceRoom, targetRoom);
			}
			if (nodeType2 == SelbeZo.Data.NodeType.DaylightFolder && (nodeType == SelbeZo.Data.NodeType.DaylightFolder || nodeType == SelbeZo.Data.NodeType.Room))
			{
				return this.AreRoomsCompatible(sourceRoom, targetRoom);
			}
			if (nodeType2 == SelbeZo.Data.NodeType.DaylightSequence && nodeType == SelbeZo.Data.NodeType.DaylightSequence)
			{
				return this.AreRoomsCompatible(sourceRoom, targetRoom);
			}
			if (nodeType2 == SelbeZo.Data.NodeType.ControlGroupsFolder && (nodeType == SelbeZo.Data.NodeType.ControlGroupsFolder || nodeType == SelbeZo.Data.NodeType.Room))
			{
                RP rP = new RP();
				return rP.MP(sourceRoom, targetRoom, true);
			}
			if (nodeType2 == SelbeZo.Data.NodeType.StaticScenesFolder && (nodeType == SelbeZo.Data.NodeType.StaticScenesFolder || nodeType == SelbeZo.Data.NodeType.Room))
			{
                RP rP = new RP();
				return rP.MP(sourceRoom, targetRoom, false);
			}
			if (nodeType2 == SelbeZo.Data.NodeType.DynamicScenesFolder && (nodeType == SelbeZo.Data.NodeType.DynamicScenesFolder || nodeType == SelbeZo.Data.NodeType.Room))
			{
                RP rP = new RP();
				return rP.MP(sourceRoom, targetRoom, false);
			}
			return nodeType2 == SelbeZo.Data.NodeType.CalculationPlanesFolder && (nodeType == SelbeZo.Data.NodeType.CalculationPlanesFolder || nodeType == SelbeZo.Data.NodeType.Room) && this.AreRoomsCompatible(sourceRoom, targetRoom);
		}

		/// <summary>
		/// Two different rooms match when both exist and share BP, and the target's UP is empty or
		/// equal to the source's and its NP is empty or equal. Only the target's blanks are waived:
		/// a target with empty UP and NP accepts items from any room of the same BP, but not the
		/// other way round.
		/// </summary>
		private bool AreRoomsCompatible(int F, int P)
		{
			if (F == P)
			{
				return true;
			}
			W w = AM(F);
			W w2 = AM(P);
			return w != null && w2 != null && w.BP == w2.BP && (w2.UP == System.Drawing.Size.Empty || w.UP == w2.UP) && (string.IsNullOrEmpty(w2.NP) || w.NP == w2.NP);
		}

		/// <summary>
		/// Adds a static scene to F's room and has RP.FP fill it from F. The name counter is
		/// advanced and the id taken before SL may create the scenes folder.
		/// </summary>
		public int ZL(int F)
		{
			int roomId = CM(F, SelbeZo.Data.NodeType.Room);
			int num = ZX();
			string text = NextNodeName(roomId, SelbeZo.Data.NodeType.StaticScene);
            int num2 = SL(roomId, SelbeZo.Data.NodeType.StaticScenesFolder);
			PL(num, num2, SelbeZo.Data.NodeType.StaticScene, text, -1);
            RP rP = new RP();
			rP.FP(F, num);
			UX(this, new CS(num));
			return num;
		}

		/// <summary>
		/// Creates a dynamic scene in the room of F[0] from the nodes in F and the times in L,
		/// which must pair up one to one; empty or mismatched input gives 0 and creates nothing. P
		/// and J are passed through to A.CC.RP.AX.
		/// </summary>
		public int KL(List<KL> F, TimeSpan P, TimeSpan J, List<TimeSpan> L)
		{
            if (F.Count > 0 && F.Count == L.Count)
            {
                int num = CM(F[0].W, SelbeZo.Data.NodeType.Room);
                int num2 = ZX();
                string text = NextNodeName(num, SelbeZo.Data.NodeType.DynamicScene);
                int num3 = SL(num, SelbeZo.Data.NodeType.DynamicScenesFolder);
                PL(num2, num3, SelbeZo.Data.NodeType.DynamicScene, text, -1);
                List<int> list = new List<int>();
                using (List<KL>.Enumerator enumerator = F.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KL current = enumerator.Current;
                        list.Add(current.W);
                    }
                }
                A.CC.RP.AX(list, L, num2, P, J);
                UX(this, new CS(num2));
                return num2;
            }
			return 0;
		}

		/// <summary>
		/// Replaces the luminaire's image list with a single LI for file P, whose id comes from the
		/// shared counter, sets ZJ and raises CP. An unknown id does nothing.
		/// </summary>
		public void BL(int F, string P)
		{
			MJ mJ = TM(F);
			if (mJ != null)
			{
				mJ.NJ.Clear();
				LI image = new LI();
				image.C = ZX();
				image.S = P;
				mJ.NJ.Add(image);
				mJ.ZJ = true;
				RaiseCP(this, new CS(F));
			}
		}

		/// <summary>
		/// Same for element P of daylight sequence F: only the first element with that id is
		/// touched, and TP carries both ids.
		/// </summary>
		public void NL(int F, int P, string J)
		{
			YC yC = YM(F);
			if (yC != null)
			{
				using (List<DI>.Enumerator enumerator = yC.C.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						DI current = enumerator.Current;
						if (current.D == P)
						{
							current.S.Clear();
							LI image = new LI();
							image.C = ZX();
							image.S = J;
							current.S.Add(image);
							RaiseTP(this, new IS(F, P));
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Checks a set of image files and reports the mode P, the common CM value J, the value
		/// kind L, the common size D and the number of accepted files C. Files with another CM
		/// value or size are skipped rather than rejected. Shows a message and returns false when
		/// files conflict or none is accepted.
		/// </summary>
		public bool UL(string[] F, out SelbeZo.Data.ImageMode P, out string J, out string L, out Size D, out short C)
		{
			P = SelbeZo.Data.ImageMode.Advanced;
			J = "";
			D = Size.Empty;
			L = string.Empty;
			C = 0;
			List<string> list = new List<string>();
			// flag: every regular image so far had its VM companion, so the set may stay Advanced.
			// flag2: no regular image seen yet, which an HDR file needs.
			bool flag = true;
			bool flag2 = true;
			string[] array = F;
			for (int i = 0; i < array.Length; i++)
			{
				string text = array[i];
				string extension = Path.GetExtension(text);
				bool flag3 = false;
				string a;
				if ((a = extension) != null)
				{
					// The extension table is built on first use and kept in A.LA.D; A.LA.K is
					// tried for extensions not in it.
					if (A.LA.D == null)
					{
						Dictionary<string, int> dictionary = new Dictionary<string, int>(7);
						dictionary.Add(A.CA.P(5790), 0);
						dictionary.Add(A.CA.P(5799), 1);
						dictionary.Add(A.CA.P(5810), 2);
						dictionary.Add(A.CA.P(5819), 3);
						dictionary.Add(A.CA.P(5828), 4);
						dictionary.Add(A.CA.P(5837), 5);
						dictionary.Add(A.CA.P(5848), 6);
						A.LA.D = dictionary;
					}
					int num;
					if (A.LA.D.TryGetValue(a, out num) || A.LA.K(text, out num))
					{
						// Codes 0 to 5 take the regular-image branch and 6 the HDR branch.
						switch (num)
						{
						case 0:
						case 1:
						case 2:
						case 3:
						case 4:
						case 5:
						{
							flag2 = false;
							if (flag)
							{
								// While the set is still Advanced, files whose base name ends with
								// the A.CA.P(5857) text are skipped outright and not counted.
								if (Path.GetFileNameWithoutExtension(text).EndsWith(A.CA.P(5857)))
								{
									continue;
								}
								// A regular image with a VM companion must also have its HM
								// companion or the whole set is rejected; one without a VM
								// companion drops the set to Simple.
								if (System.IO.File.Exists(A.ZM.VJ.VM(text, true)))
								{
									string str = A.ZM.VJ.HM(text, true);
									if (System.IO.File.Exists(str))
									{
										P = SelbeZo.Data.ImageMode.Advanced;
									}
									else
									{
										System.Windows.Forms.MessageBox.Show(A.UA.P(A.CA.P(5869)), A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                                        return false;
									}
								}
								else
								{
									flag = false;
								}
							}
							// Once any file has dropped the set to Simple, later regular images
							// stay Simple.
							if (!flag)
							{
								flag = false;
								P = SelbeZo.Data.ImageMode.Simple;
							}
							flag3 = true;
							break;
						}
						case 6:
						{
							// An HDR file after a regular image is rejected, but a regular image
							// after an HDR file turns the mode to Simple because flag is already
							// clear.
							flag = false;
							if (!flag2)
							{
								System.Windows.Forms.MessageBox.Show(A.UA.P(A.CA.P(5869)), A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                                return false;
							}
							P = SelbeZo.Data.ImageMode.HDR;
							flag3 = true;
							break;
						}
						}
					}
				}
				if (flag3)
				{
					string text2 = A.ZM.VJ.CM(text);
					// The first accepted file fixes J and D and later files must match both.
					// Example: sizes 1024 x 768, 1024 x 768 and 800 x 600 with one CM value accept
					// the first two, so C is 2.
					if (J == "" || J == text2)
					{
						J = text2;
						Size size = A.ZM.VJ.IM(text, P);
						if (D == Size.Empty || D == size)
						{
							D = size;
							list.Add(text);
						}
					}
				}
			}
			C = (short)list.Count;
			if (list.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show(A.UA.P(A.CA.P(5869)), A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			// In Advanced mode each file with the A.CA.P(6011) extension gets its partner by
			// dropping the last eight characters of the path, keeping the file name and searching
			// its folder for that name plus the A.CA.P(6020) text. The partner must pass
			// ValidateValueFile and have size D.
			if (P == SelbeZo.Data.ImageMode.Advanced)
			{
				string[] array2 = F;
				for (int j = 0; j < array2.Length; j++)
				{
					string text3 = array2[j];
					if (Path.GetExtension(text3) == A.CA.P(6011))
					{
						string text4 = text3.Remove(text3.Length - 8);
						text4 = Path.GetFileName(text4);
						string path = Directory.GetFiles(Path.GetDirectoryName(text3), text4 + A.CA.P(6020))[0];
						if (!this.ValidateValueFile(path, ref L))
						{
							return false;
						}
						if (D != A.ZM.VJ.IM(path, P))
						{
							System.Windows.Forms.MessageBox.Show(A.UA.P(A.CA.P(5869)), A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// For a room in Advanced mode, each file needs existing HM and VM companions and a valid
		/// value file; num passes the file's position to ValidateValueFile. Rooms in other modes
		/// accept the files as they are, and an unknown room gives false.
		/// </summary>
		public bool UL(int F, string[] P)
		{
			W w = AM(F);
			if (w != null)
			{
				if (w.BP == SelbeZo.Data.ImageMode.Advanced)
				{
					int num = 0;
					string[] array = P;
					for (int i = 0; i < array.Length; i++)
					{
						string text = array[i];
						if (!System.IO.File.Exists(A.ZM.VJ.HM(text, true)))
						{
							System.Windows.Forms.MessageBox.Show(A.UA.P(A.CA.P(6025)) + A.CA.P(6086) + A.ZM.VJ.HM(text, false) + A.UA.P(A.CA.P(6089)), A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
							bool result = false;
							return result;
						}
						if (!System.IO.File.Exists(A.ZM.VJ.VM(text, true)))
						{
							System.Windows.Forms.MessageBox.Show(A.CA.P(6144) + A.UA.P(A.CA.P(6153)) + A.CA.P(6086) + A.ZM.VJ.VM(text, false) + A.CA.P(6086) + A.UA.P(A.CA.P(6089)), A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
							bool result = false;
							return result;
						}
						if (!this.ValidateValueFile(text, F, num++))
						{
							bool result = false;
							return result;
						}
					}
				}
				return true;
			}
            return false;
		}

		/// <summary>
		/// Reads the VM companion of F through A.ZM.VJ.PX. A first call with empty P records the
		/// file's value option name and later calls must match it; each file also needs more than
		/// two values. Example: a first file reading Illuminance sets P to "Illuminance" and a
		/// second reading IlluminanceAndLuminance fails. Every failure, exceptions included, shows
		/// a message and returns false.
		/// </summary>
		private bool ValidateValueFile(string F, ref string P)
		{
			try
			{
				F = A.ZM.VJ.VM(F, true);
				StreamReader streamReader = System.IO.File.OpenText(F);
				float[] array;
				int[] array2;
				SelbeZo.Data.LightingValueOption lightingValueOption = SelbeZo.Data.LightingValueOption.IlluminanceAndLuminance;
				try
				{
					lightingValueOption = A.ZM.VJ.PX(streamReader, out array, out array2);
				}
				catch
				{
					DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(A.UA.P(A.CA.P(6192)), A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					bool result = false;
					return result;
				}
				if (string.IsNullOrEmpty(P))
				{
					P = lightingValueOption.ToString();
				}
				else if (!P.Equals(lightingValueOption.ToString()))
				{
					DialogResult dialogResult2 = System.Windows.Forms.MessageBox.Show(A.UA.P(A.CA.P(6192)), A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					bool result = false;
					return result;
				}
				if (array.Length <= 2)
				{
					DialogResult dialogResult3 = System.Windows.Forms.MessageBox.Show(A.UA.P(A.CA.P(6192)), A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					bool result = false;
					return result;
				}
				return true;
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				bool result = false;
				return result;
			}
		}

		/// <summary>
		/// Room variant: when the room already has luminaires or groups, or this isn't the first
		/// file (J &gt; 0), the file's option must equal the room's IJ; otherwise the first file of
		/// an empty room sets IJ. Example: in an empty room file 0 sets IJ and file 1 is compared
		/// with it.
		/// </summary>
		private bool ValidateValueFile(string F, int P, int J)
		{
			try
			{
				F = A.ZM.VJ.VM(F, true);
				StreamReader streamReader = System.IO.File.OpenText(F);
				float[] array;
				int[] array2;
				SelbeZo.Data.LightingValueOption lightingValueOption;
				try
				{
					lightingValueOption = A.ZM.VJ.PX(streamReader, out array, out array2);
				}
				catch
				{
					DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(A.UA.P(A.CA.P(6192)), A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					bool result = false;
					return result;
				}
				W w = AM(P);
				if (w != null)
				{
					if (XX(P).Count + LX(P).Count + J > 0)
					{
                        if (w.IJ != lightingValueOption)
                        {
                            DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(A.UA.P(A.CA.P(6192)), A.UA.P(A.CA.P(1846)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							bool result = false;
							return result;
						}
					}
					else
					{
						w.IJ = lightingValueOption;
					}
				}
				if (array.Length <= 2)
				{
					DialogResult dialogResult2 = System.Windows.Forms.MessageBox.Show(A.UA.P(A.CA.P(6192)), A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					bool result = false;
					return result;
				}
				return true;
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				bool result = false;
				return result;
			}
		}

		/// <summary>
		/// Checks image files P for room F and, when the room has no NP yet, adopts the first name
		/// and size. Each file must give a non-empty CM value equal to the room's unless QP is set,
		/// a non-empty size within the limits read from A.AC.ND, and a size equal to the others
		/// unless QP is set.
		/// </summary>
		public bool PD(int F, string[] P)
		{
			W w = AM(F);
			if (w != null)
			{
				string text = w.NP;
				Size size = w.UP;
				string[] array = P;
				for (int i = 0; i < array.Length; i++)
				{
					string text2 = array[i];
					string text3 = A.ZM.VJ.CM(text2);
					if (string.IsNullOrEmpty(text3))
					{
						return false;
					}
					if (string.IsNullOrEmpty(text))
					{
						text = text3;
					}
					else if (text3 != text && !w.QP)
					{
						return false;
					}
					// Rooms with QP set read sizes in Simple mode whatever their BP.
					Size size2 = A.ZM.VJ.IM(text2, w.QP ? SelbeZo.Data.ImageMode.Simple : w.BP);
					if (size2 == Size.Empty)
					{
						return false;
					}
					int minWidth = A.AC.ND(4105);
					int minHeight = A.AC.ND(4106);
					int maxWidth = A.AC.ND(4107);
					int maxHeight = A.AC.ND(4108);
					if (size2.Width < minWidth || size2.Height < minHeight || size2.Width > maxWidth || size2.Height > maxHeight)
					{
						return false;
					}
					// Sizes are rounded down to multiples of 4 by clearing the low two bits: 1023
					// x 767 leaves remainders 3 and 3 and becomes 1020 x 764. Files whose CM value
					// equals the A.CA.P(6263) text keep their size.
					int num = size2.Width % 4;
					int num2 = size2.Height % 4;
					if (num != 0 || num2 != 0)
					{
						if (!text.Equals(A.CA.P(6263), System.StringComparison.InvariantCultureIgnoreCase))
						{
							size2 = new Size(size2.Width & -4, size2.Height & -4);
						}
						// The warning appears once per room through w.MJ and only while the AX
						// setting is on; when the dialog's out flag comes back true, AX is turned
						// off so later rooms aren't warned.
						if (!w.MJ)
						{
							if (A.HD.W.H.AX)
							{
								if (size == Size.Empty)
								{
									size = size2;
								}
								else if (!w.QP && size2 != size)
								{
									return false;
								}
								string text4;
								if (text.Equals(A.CA.P(6263), System.StringComparison.InvariantCultureIgnoreCase))
								{
									text4 = A.UA.P(A.CA.P(6270)) + A.CA.P(6086);
								}
								else
								{
									text4 = A.UA.P(A.CA.P(6369)) + A.CA.P(6086);
								}
								// The message names one or both remainders, depending on which
								// sides aren't multiples of 4.
								if (num != 0 && num2 != 0)
								{
									text4 += string.Format(A.UA.P(A.CA.P(6436)), num, num2);
								}
								else if (num != 0)
								{
									text4 += string.Format(A.UA.P(A.CA.P(6499)), num);
								}
								else if (num2 != 0)
								{
									text4 += string.Format(A.UA.P(A.CA.P(6550)), num2);
								}
								bool flag;
								SelbeZo.UI.Dialogs.CheckboxMessageBox.S(text4, A.UA.P(A.CA.P(5674)), MessageBoxIcon.Exclamation, out flag);
								A.HD.W.H.AX = !flag;
								w.MJ = true;
							}
						}
					}
					if (size == Size.Empty)
					{
						size = size2;
					}
					else if (!w.QP && size2 != size)
					{
						return false;
					}
				}
				// A room without NP adopts the name and size, and its region becomes the whole
				// 4-aligned image as rectangle and polygon; 1020 x 764 gives corners (0, 0) to
				// (1019, 763). FI then rebuilds the mask.
				if (string.IsNullOrEmpty(w.NP))
				{
					w.NP = text;
					w.UP = size;
					RaiseSP(this, new CS(F));
					w.EP.D = new System.Drawing.Rectangle(new Point(0, 0), new Size((size.Width & -4) - 1, (size.Height & -4) - 1));
					w.EP.L = SelbeZo.Data.RegionMode.Polygon;
					w.EP.C.AddRange(new Point[]
					{
						w.EP.D.Location,
						new Point(w.EP.D.Right, w.EP.D.Top),
						new Point(w.EP.D.Right, w.EP.D.Bottom),
						new Point(w.EP.D.Left, w.EP.D.Bottom)
					});
					FI(F);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Raises CP and passes the change on to scenes through VC.
		/// </summary>
		public void JD(int F)
		{
			RaiseCP(this, new CS(F));
			VC(F);
		}

		/// <summary>
		/// Raised with a luminaire id when its image changed, by BL and JD.
		/// </summary>
		public event System.EventHandler<CS> CP
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.cpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.cpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.cpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.cpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseCP(object F, CS P)
		{
			if (this.cpHandler != null)
			{
				this.cpHandler(F, P);
			}
		}

		/// <summary>
		/// Raised with a room id when the room's image set changed, by PD and NR.
		/// </summary>
		public event System.EventHandler<CS> SP
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.spHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.spHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.spHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.spHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseSP(object F, CS P)
		{
			if (this.spHandler != null)
			{
				this.spHandler(F, P);
			}
		}

		public void LD(int F)
		{
			RaiseIP(this, new CS(F));
		}

		/// <summary>
		/// Adds luminaire P to group F. The group takes the luminaire's type when it has none or
		/// this is its first member, and an RGBW group then also takes the luminaire's EJ count as
		/// T. IP always fires, AP only when type or T was set. DD itself doesn't test the
		/// membership rules, so callers run CD first, as GL and UI do.
		/// </summary>
		public void DD(int F, int P)
		{
			RD rD = ZM(F);
			MJ mJ = TM(P);
			if (rD != null)
			{
				rD.D.Add(P);
				bool flag = false;
				if (rD.S == SelbeZo.Data.LuminaireType.None || rD.D.Count == 1)
				{
					rD.S = mJ.WJ;
					flag = true;
				}
				if (rD.S == SelbeZo.Data.LuminaireType.RGBW && rD.D.Count == 1)
				{
					rD.T = mJ.EJ.Count;
					flag = true;
				}
				// OS members also get FX and a facade redraw.
				if (mJ is OS)
				{
					(mJ as OS).FX();
					SelbeZo.UI.MainForm.LM.CX.FTP(true);
				}
				RaiseIP(this, new CS(F));
				if (flag)
				{
					RaiseAP(this, new CS(F));
				}
			}
		}

		/// <summary>
		/// Whether luminaire P may join group F. In order: same room or facade; both exist; an
		/// empty group accepts anything; no duplicate; the group's type unless it is None; matching
		/// QJ when C is set; for groups that aren't TD, no scene holding both; and for RGBW, the
		/// first member's EJ count. The empty case returns early, so a group with C set still
		/// accepts any first member.
		/// </summary>
		public bool CD(int F, int P)
		{
			RD rD = ZM(F);
			MJ mJ = TM(P);
			if (CM(F, SelbeZo.Data.NodeType.Room) != CM(P, SelbeZo.Data.NodeType.Room))
			{
				return false;
			}
			if (rD != null && mJ != null)
			{
				if (rD.D.Count == 0)
				{
					return true;
				}
				if (rD.D.Contains(P))
				{
					return false;
				}
				if (rD.D.Count > 0 && rD.S != SelbeZo.Data.LuminaireType.None && rD.S != mJ.WJ)
				{
					return false;
				}
				if (rD.C.HasValue)
				{
					bool? c = rD.C;
					bool qJ = mJ.QJ;
					if (!(c.GetValueOrDefault() == qJ & c.HasValue))
					{
						return false;
					}
				}
				if (!(rD is TD))
				{
					// TD(P) lists scenes holding P directly or through a group and RD(F) those
					// holding F itself; any scene in both blocks the join.
					List<int> list = this.TD(P);
					List<int> list2 = this.RD(F);
					using (List<int>.Enumerator enumerator = list.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							int current = enumerator.Current;
							if (list2.Contains(current))
							{
								return false;
							}
						}
					}
				}
				if (rD.S == SelbeZo.Data.LuminaireType.RGBW && this.TM(rD.D[0]).EJ.Count != mJ.EJ.Count)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Removes P from group F, redraws when P is a facade luminaire and raises IP even when P
		/// wasn't a member; an unknown group does nothing.
		/// </summary>
		public void SD(int F, int P)
		{
			RD rD = ZM(F);
			if (rD != null)
			{
				rD.D.Remove(P);
				OS oS = JM.EM(P);
				if (oS != null)
				{
					oS.FX();
					SelbeZo.UI.MainForm.LM.CX.FTP(true);
				}
				RaiseIP(this, new CS(F));
			}
		}

		/// <summary>
		/// Raised with a group id when its members change, by DD, SD and RL, and by LD.
		/// </summary>
		public event System.EventHandler<CS> IP
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.ipHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.ipHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.ipHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.ipHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseIP(object F, CS P)
		{
			if (this.ipHandler != null)
			{
				this.ipHandler(F, P);
			}
		}

		/// <summary>
		/// Raised with a group id when DD set its type or channel count, and for a facade control
		/// group that PL linked on creation.
		/// </summary>
		public event System.EventHandler<CS> AP
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.apHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.apHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.apHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.apHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseAP(object F, CS P)
		{
			if (this.apHandler != null)
			{
				this.apHandler(F, P);
			}
		}

		/// <summary>
		/// Scenes with a member whose QP equals F, each listed once, in scenes key order.
		/// </summary>
		public List<int> RD(int F)
		{
			List<int> list = new List<int>();
			foreach (int current in scenes.Keys)
			{
				UC uC = KM(current);
				if (uC != null)
				{
					using (List<PJ>.Enumerator enumerator = uC.LP.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							PJ current2 = enumerator.Current;
							if (current2.QP == F)
							{
								list.Add(current);
								break;
							}
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Scenes holding F directly, followed by the scenes holding each group that contains F; a
		/// scene that has both appears twice.
		/// </summary>
		public List<int> TD(int F)
		{
			List<int> list = new List<int>();
			List<int> list2 = WD(F);
			foreach (int current in scenes.Keys)
			{
				UC uC = KM(current);
				if (uC != null)
				{
					using (List<PJ>.Enumerator enumerator = uC.LP.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							PJ current2 = enumerator.Current;
							if (current2.QP == F)
							{
								list.Add(current);
								break;
							}
						}
					}
				}
			}
			using (List<int>.Enumerator enumerator2 = list2.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					int current3 = enumerator2.Current;
					List<int> collection = RD(current3);
					list.AddRange(collection);
				}
			}
			return list;
		}

		/// <summary>
		/// Groups whose member list D contains F, in key order.
		/// </summary>
		public List<int> WD(int F)
		{
			List<int> list = new List<int>();
			foreach (int current in controlGroups.Keys)
			{
				RD rD = ZM(current);
				if (rD != null)
				{
					if (rD.D.Contains(F))
					{
						list.Add(current);
					}
				}
			}
			return list;
		}

		public bool QD(int F, bool P)
		{
			return HD(F, null);
		}

		/// <summary>
		/// Whether F may take luminaire type P; with P null it is always true. In a facade, F is
		/// matched to a library entry through C, and every facade control group in that facade's
		/// scenes containing a luminaire linked to the entry must have type P. Elsewhere every
		/// group of F with more than one member must have type P; single-member groups are left for
		/// HC to update.
		/// </summary>
		public bool HD(int F, SelbeZo.Data.LuminaireType? P = default(SelbeZo.Data.LuminaireType?))
		{
			int num = CM(F, SelbeZo.Data.NodeType.Facade);
			if (num > 0)
			{
				int num2 = -1;
				using (Dictionary<int, RI>.Enumerator enumerator = libraryEntries.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<int, RI> current = enumerator.Current;
						if (current.Value.C == F)
						{
							num2 = current.Key;
							break;
						}
					}
				}
				// No library entry with C equal to F leaves nothing to compare, so the type is
				// allowed.
				if (num2 < 0)
				{
					return true;
				}
				List<int> list = VM(num2);
				foreach (int current2 in UM())
				{
					if (CM(current2, SelbeZo.Data.NodeType.Facade) == num)
					{
						UC uC = KM(current2);
						if (uC != null)
						{
							using (List<PJ>.Enumerator enumerator2 = uC.LP.GetEnumerator())
							{
								while (enumerator2.MoveNext())
								{
									PJ current3 = enumerator2.Current;
									if (current3 is ZC && ZM(current3.QP) is TD tD)
									{
										foreach (int current4 in tD.D)
										{
											if (list.Contains(current4))
											{
												if (P != null)
												{
													SelbeZo.Data.LuminaireType s = tD.S;
													SelbeZo.Data.LuminaireType? luminaireType = P;
													if (s != luminaireType.GetValueOrDefault() || luminaireType == null)
													{
														return false;
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			else
			{
				List<int> list2 = WD(F);
				foreach (int current5 in list2)
				{
					RD rD = ZM(current5);
					if (rD.D.Count > 1 && P != null)
					{
						SelbeZo.Data.LuminaireType s2 = rD.S;
						SelbeZo.Data.LuminaireType? luminaireType = P;
						if (s2 != luminaireType.GetValueOrDefault() || luminaireType == null)
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		public bool VD(int F)
		{
			return HD(F, null);
		}

		/// <summary>
		/// Adds a daylight element to sequence F with an id from the shared counter and start time
		/// yC.S, sorts by time and raises RP. List.Sort isn't stable, so elements with equal times
		/// may swap places. An unknown sequence gives 0.
		/// </summary>
		public int ED(int F)
		{
			YC yC = YM(F);
			if (yC != null)
			{
				DI item = new DI();
				item.D = ZX();
				item.T = yC.S;
				yC.C.Add(item);
				List<DI> elements = yC.C;
				if (PP.daylightElementComparison == null)
				{
					PP.daylightElementComparison = new System.Comparison<DI>(PP.CompareDaylightTimes);
				}
				elements.Sort(PP.daylightElementComparison);
				RaiseRP(this, new CS(F));
				return item.D;
			}
			return 0;
		}

		/// <summary>
		/// Removes the first element with id P and raises RP for F even when none matched.
		/// </summary>
		public void GD(int F, int P)
		{
			YC yC = YM(F);
			if (yC != null)
			{
				using (List<DI>.Enumerator enumerator = yC.C.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						DI current = enumerator.Current;
						if (current.D == P)
						{
							yC.C.Remove(current);
							break;
						}
					}
				}
				RaiseRP(this, new CS(F));
			}
		}

		/// <summary>
		/// Takes a time from the first image name of element P: the part before the first '_' must
		/// be exactly four digits HHMM with hours up to 23 and minutes up to 59. Example: "0730_x"
		/// gives 07:30 and calls OD, while "2460_x" and "730_x" change nothing.
		/// </summary>
		public void YD(int F, int P)
		{
			DI dI = OM(F, P);
			if (dI != null)
			{
				if (dI.S.Count > 0)
				{
					string text = dI.S[0].H;
					string[] array = text.Split(new char[]
					{
						'_'
					});
					if (array[0].Length == 4)
					{
						char[] array2 = array[0].ToCharArray();
						char[] array3 = array2;
						for (int i = 0; i < 4; i++)
						{
							if (!char.IsDigit(array3[i]))
							{
								return;
							}
						}
						int num = System.Convert.ToInt32(array[0]);
						int num2 = num / 100;
						int num3 = num % 100;
						if (num2 > 23 || num3 > 59)
						{
							return;
						}
						TimeSpan ts = new TimeSpan(num2, num3, 0);
						this.OD(F, P, ts);
					}
				}
			}
		}

		/// <summary>
		/// Sets the element's time and raises TP. The list is sorted and RP raised only when the
		/// new time breaks order with a neighbour. Example: 06:00, 07:00, 08:00 with the middle set
		/// to 09:00 is out of order against 08:00, so it becomes 06:00, 08:00, 09:00.
		/// </summary>
		public void OD(int F, int P, TimeSpan J)
		{
			DI dI = OM(F, P);
			if (dI != null)
			{
				if (dI.T != J)
				{
					dI.T = J;
					RaiseTP(this, new IS(F, P));
					YC yC;
					if (this.daylightSequences.TryGetValue(F, out yC))
					{
						int num = yC.C.IndexOf(dI);
						bool outOfOrder = (num > 0 && yC.C[num - 1].T.Ticks > dI.T.Ticks) || (num + 1 < yC.C.Count && yC.C[num + 1].T.Ticks < dI.T.Ticks);
						if (outOfOrder)
						{
							List<DI> elements = yC.C;
							if (PP.daylightElementResortComparison == null)
							{
								PP.daylightElementResortComparison = new System.Comparison<DI>(PP.CompareDaylightTimesOnChange);
							}
							elements.Sort(PP.daylightElementResortComparison);
							RaiseRP(this, new CS(F));
						}
					}
				}
			}
		}

		/// <summary>
		/// Raised with a sequence id when its element list or range changes, by ED, GD, OD, LS and
		/// GL.
		/// </summary>
		public event System.EventHandler<CS> RP
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.rpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.rpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.rpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.rpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseRP(object F, CS P)
		{
			if (this.rpHandler != null)
			{
				this.rpHandler(F, P);
			}
		}

		/// <summary>
		/// Raised for one daylight element, with the sequence and element ids, by NL, OD and
		/// RefreshFolderNames.
		/// </summary>
		public event System.EventHandler<IS> TP
		{
			add
			{
				System.EventHandler<IS> eventHandler = this.tpHandler;
				System.EventHandler<IS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<IS> value2 = (System.EventHandler<IS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<IS>>(ref this.tpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<IS> eventHandler = this.tpHandler;
				System.EventHandler<IS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<IS> value2 = (System.EventHandler<IS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<IS>>(ref this.tpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseTP(object F, IS P)
		{
			if (this.tpHandler != null)
			{
				this.tpHandler(F, P);
			}
		}

		/// <summary>
		/// Raised by ND and JA.
		/// </summary>
		public event System.EventHandler<System.EventArgs> WP
		{
			add
			{
				System.EventHandler<System.EventArgs> eventHandler = this.wpHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.wpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<System.EventArgs> eventHandler = this.wpHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.wpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseWP(object F, System.EventArgs P)
		{
			if (this.wpHandler != null)
			{
				this.wpHandler(F, P);
			}
		}

		/// <summary>
		/// Adds a room when the project has none, refreshes the factor as described below, passes
		/// the active dynamic scene's O to A.CC.RP.ZJ, calls A.CC.RP.EJ for the active scene and
		/// raises WP.
		/// </summary>
		public void ND()
		{
			if (rooms.Count == 0)
			{
				KX();
			}
			// A project with its own factor (IP.H, saved with it) keeps it.
			if (!this.project.IP.H)
			{
				UpdateProjectFactor();
			}
			// BM is read only after LM confirms a dynamic scene, since BM returns null for other
			// ids.
			if (LM(activeSceneId) == SelbeZo.Data.NodeType.DynamicScene)
			{
				A.CC.RP.ZJ(activeSceneId, BM(activeSceneId).O);
			}
			A.CC.RP.EJ(activeSceneId);
			RaiseWP(this, EventArgs.Empty);
		}

		public void UD()
		{
			RaiseQP(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raised by TX and WX after the tables were reset, and by UD.
		/// </summary>
		public event System.EventHandler QP
		{
			add
			{
				System.EventHandler eventHandler = this.qpHandler;
				System.EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.qpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler eventHandler = this.qpHandler;
				System.EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.qpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseQP(object F, System.EventArgs P)
		{
			if (this.qpHandler != null)
			{
				this.qpHandler(F, P);
			}
		}

		public void PC(int F)
		{
			RaiseHP(this, new CS(F));
		}

		/// <summary>
		/// Raised with a node id by PC.
		/// </summary>
		public event System.EventHandler<CS> HP
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.hpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.hpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.hpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.hpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseHP(object F, CS P)
		{
			if (this.hpHandler != null)
			{
				this.hpHandler(F, P);
			}
		}

		public void MC(int F)
		{
			RaiseVP(this, new CS(F));
		}

		/// <summary>
		/// Raised with a room id through MC, which AA and RA call after recomputing GP.
		/// </summary>
		public event System.EventHandler<CS> VP
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.vpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.vpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.vpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.vpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseVP(object F, CS P)
		{
			if (this.vpHandler != null)
			{
				this.vpHandler(F, P);
			}
		}

		/// <summary>
		/// Raised with a room id when the room's timeline or HJ-related values change, and by OC
		/// with the luminaire's room.
		/// </summary>
		public event System.EventHandler<CS> EP
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.epHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.epHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.epHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.epHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseEP(object F, CS P)
		{
			if (this.epHandler != null)
			{
				this.epHandler(F, P);
			}
		}

		/// <summary>
		/// Room timeline setters: each assigns only on change, raises BP, then EP with the room id;
		/// SC and IC also raise WJ in between. Unknown rooms are ignored.
		/// </summary>
		public void DC(int F, SelbeZo.Data.TimelineDefinition P)
		{
			W w = AM(F);
			if (w != null)
			{
				if (w.XJ.C != P)
				{
					w.XJ.C = P;
					RaiseBP(this, new System.EventArgs());
					RaiseEP(this, new CS(F));
				}
			}
		}

		public void CC(int F, TimeSpan P)
		{
			W w = AM(F);
			if (w != null)
			{
				if (w.XJ.Q != P)
				{
					w.XJ.Q = P;
					RaiseBP(this, new System.EventArgs());
					RaiseEP(this, new CS(F));
				}
			}
		}

		public void SC(int F, TimeSpan P)
		{
			W w = AM(F);
			if (w != null)
			{
				if (w.XJ.T != P)
				{
					w.XJ.T = P;
					RaiseBP(this, new System.EventArgs());
					RaiseWJ(this, new CS(F));
					RaiseEP(this, new CS(F));
				}
			}
		}

		public void IC(int F, TimeSpan P)
		{
			W w = AM(F);
			if (w != null)
			{
				if (w.XJ.W != P)
				{
					w.XJ.W = P;
					RaiseBP(this, new System.EventArgs());
					RaiseWJ(this, new CS(F));
					RaiseEP(this, new CS(F));
				}
			}
		}

		public void AC(int F)
		{
			RaiseGP(this, new CS(F));
		}

		/// <summary>
		/// Raised with a luminaire id when its channel groups, RJ or TJ change, and by AC and PS;
		/// ZC on the template raises it with -1.
		/// </summary>
		public event System.EventHandler<CS> GP
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.gpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.gpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.gpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.gpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseGP(object F, CS P)
		{
			if (this.gpHandler != null)
			{
				this.gpHandler(F, P);
			}
		}

		/// <summary>
		/// Raised by PS after the template was applied.
		/// </summary>
		public event System.EventHandler<CS> YP
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.ypHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.ypHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.ypHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.ypHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseYP(object F, CS P)
		{
			if (this.ypHandler != null)
			{
				this.ypHandler(F, P);
			}
		}

		/// <summary>
		/// Raises ZP and passes the change on to scenes through VC.
		/// </summary>
		public void WC(int F)
		{
			RaiseZP(this, new CS(F));
			VC(F);
		}

		/// <summary>
		/// Raised with a luminaire id by WC and PS, and with a group id by HC.
		/// </summary>
		public event System.EventHandler<CS> ZP
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.zpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.zpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.zpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.zpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseZP(object F, CS P)
		{
			if (this.zpHandler != null)
			{
				this.zpHandler(F, P);
			}
		}

		/// <summary>
		/// Changes luminaire F to type P and rebuilds its channel groups. HD must allow it, and
		/// every group containing F must have F as its only member, in which case the group's type
		/// follows. Outside facades HD lets a shared group through when its type already equals P,
		/// but the loop still returns false on it.
		/// </summary>
		public bool HC(int F, SelbeZo.Data.LuminaireType P)
		{
			if (!HD(F, new SelbeZo.Data.LuminaireType?(P)))
			{
				return false;
			}
			MJ mJ = TM(F);
			foreach (int current in WD(F))
			{
				RD rD = ZM(current);
				if (rD.D.Count == 1 && rD.D[0] == F)
				{
					rD.S = P;
					if (P == SelbeZo.Data.LuminaireType.RGBW)
					{
						rD.T = mJ.EJ.Count;
					}
					RaiseZP(this, new CS(current));
					continue;
				}
				return false;
			}
			// The number of channel groups is kept while channels and colour data are rebuilt for
			// the new type. OJ is cleared unless P is None, and White and TunableWhite then get
			// fresh colour data.
			int num = mJ.FM.Count;
			mJ.FM.Clear();
			mJ.EJ.Clear();
			if (P != SelbeZo.Data.LuminaireType.None)
			{
				mJ.OJ = null;
			}
			mJ.WJ = P;
			switch (P)
			{
			case SelbeZo.Data.LuminaireType.Colored:
				for (int i = 0; i < num; i++)
				{
					BL channelGroup = new BL();
					mJ.FM.Add(channelGroup);
					// XL runs after each earlier channel was added, so three groups with 0 to 4 in
					// use get 5, 6 and 7; with no free number the -1 becomes 255 through the byte
					// cast.
					XJ item = new XJ((byte)this.XL());
					channelGroup.P.Add(item);
				}
				mJ.EJ.Add(new TS());
				break;
			case SelbeZo.Data.LuminaireType.RGBW:
				for (int j = 0; j < num; j++)
				{
					BL channelGroup2 = new BL();
					mJ.FM.Add(channelGroup2);
					XJ item2 = new XJ((byte)this.XL());
					channelGroup2.P.Add(item2);
				}
				mJ.EJ.Add(new TS());
				break;
			case SelbeZo.Data.LuminaireType.VirtualRGB:
				// VirtualRGB groups are created without channels.
				for (int k = 0; k < num; k++)
				{
					mJ.FM.Add(new BL());
				}
				mJ.EJ.Add(new TS());
				break;
			case SelbeZo.Data.LuminaireType.TunableWhite:
				for (int l = 0; l < num; l++)
				{
					BL channelGroup3 = new BL();
					mJ.FM.Add(channelGroup3);
					XJ item3 = new XJ((byte)this.XL());
					channelGroup3.P.Add(item3);
				}
				mJ.OJ = A.YJ.H();
				mJ.EJ.Add(new TS());
				mJ.EJ[0].SP = (float)mJ.OJ.T / 255f;
				mJ.EJ[0].IP = (float)mJ.OJ.W / 255f;
				mJ.EJ[0].AP = (float)mJ.OJ.Q / 255f;
				break;
			case SelbeZo.Data.LuminaireType.White:
				for (int m = 0; m < num; m++)
				{
					BL channelGroup4 = new BL();
					mJ.FM.Add(channelGroup4);
					XJ item4 = new XJ((byte)this.XL());
					channelGroup4.P.Add(item4);
				}
				mJ.OJ = A.YJ.H();
				mJ.EJ.Add(new TS());
				mJ.EJ[0].SP = (float)mJ.OJ.T / 255f;
				mJ.EJ[0].IP = (float)mJ.OJ.W / 255f;
				mJ.EJ[0].AP = (float)mJ.OJ.Q / 255f;
				break;
			}
			VC(F);
			return true;
		}

		/// <summary>
		/// Finds the library entry whose C equals F and calls A.CC.RP.BM for each luminaire linked
		/// to it in every scene that holds it, then redraws once. HM's -1 for no entry skips
		/// everything.
		/// </summary>
		public void VC(int F)
		{
			int num = HM(F);
			if (num > 0)
			{
				List<int> list = VM(num);
				foreach (int current in list)
				{
					foreach (int current2 in TD(current))
					{
						A.CC.RP.BM(current2, current);
					}
				}
				SelbeZo.UI.MainForm.LM.CX.FTP(true);
			}
		}

		/// <summary>
		/// Raised with a luminaire id when its QJ changed, by GC, and by PS.
		/// </summary>
		public event System.EventHandler<CS> KP
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.kpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.kpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.kpHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.kpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseKP(object F, CS P)
		{
			if (this.kpHandler != null)
			{
				this.kpHandler(F, P);
			}
		}

		/// <summary>
		/// Sets QJ on luminaire F after QD allows it. Switching it off resets every EJ entry to LP
		/// 1 and XP 0 and calls WC once per entry, which raises ZP and runs VC. KP and VC follow
		/// any change; an unchanged value returns true without events.
		/// </summary>
		public bool GC(int F, bool P)
		{
			if (!QD(F, P))
			{
				return false;
			}
			MJ mJ = TM(F);
			if (mJ != null)
			{
				if (mJ.QJ != P)
				{
					// Assigns P and tests the assigned value, so the reset runs only when
					// switching to false.
					if (!(mJ.QJ = P))
					{
						using (List<TS>.Enumerator enumerator = mJ.EJ.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								TS current = enumerator.Current;
								current.LP = 1f;
								current.XP = 0f;
								WC(F);
							}
						}
					}
					RaiseKP(this, new CS(F));
					VC(F);
				}
			}
			return true;
		}

		public void YC(int F, float P)
		{
			MJ mJ = TM(F);
			if (mJ != null)
			{
				if (mJ.RJ != P)
				{
					mJ.RJ = P;
					RaiseGP(this, new CS(F));
				}
			}
		}

		/// <summary>
		/// Besides GP, raises EP for the room that holds the luminaire.
		/// </summary>
		public void OC(int F, float P)
		{
			MJ mJ = TM(F);
			if (mJ != null)
			{
				if (mJ.TJ != P)
				{
					mJ.TJ = P;
					RaiseGP(this, new CS(F));
					RaiseEP(this, new CS(CM(F, SelbeZo.Data.NodeType.Room)));
				}
			}
		}

		/// <summary>
		/// Sets luminaire F's channel group count to P, at least 1; F below 0 means the template
		/// project.AP. New groups copy the channel count of group 0 with fresh numbers from XL, and
		/// extra groups are removed from the end. Example: growing from 2 to 4 when group 0 has 3
		/// channels adds 2 groups of 3.
		/// </summary>
		public void ZC(int F, int P)
		{
			if (P < 1)
			{
				P = 1;
			}
			MJ mJ;
			if (F < 0)
			{
				mJ = project.AP;
			}
			else
			{
				// A non-negative id must exist in luminaires or the indexer throws.
				mJ = luminaires[F];
			}
			if (mJ != null)
			{
				if (mJ.FM.Count != P)
				{
					if (mJ.FM.Count < P)
					{
						for (int i = mJ.FM.Count; i < P; i++)
						{
							BL channelGroup = new BL();
							mJ.FM.Add(channelGroup);
							int num = 0;
							while (num < mJ.FM[0].P.Count)
							{
								XJ item = new XJ((byte)JM.XL());
								channelGroup.P.Add(item);
								num++;
							}
						}
					}
					else
					{
						while (mJ.FM.Count != P)
						{
							mJ.FM.RemoveAt(P);
						}
					}
					RaiseGP(this, new CS(F));
				}
			}
		}

		/// <summary>
		/// KC, BC and NC read luminaires through the indexer, so an unknown id throws
		/// KeyNotFoundException.
		/// </summary>
		public int KC(int F)
		{
			return luminaires[F].FM.Count;
		}

		public float BC(int F)
		{
			return luminaires[F].RJ;
		}

		/// <summary>
		/// RJ times the number of channel groups; RJ 1200 with 3 groups gives 3600.
		/// </summary>
		public float NC(int F)
		{
			return luminaires[F].RJ * (float)luminaires[F].FM.Count;
		}

		/// <summary>
		/// Copies luminaire F's settings into project.AP, the template PS applies. An unknown id
		/// clears the template, which makes JS false. EJ and PM receive the source's items, XM
		/// fields go through FS, and ZC(-1, ...) sizes the template's channel groups.
		/// </summary>
		public void UC(int F)
		{
			MJ mJ = TM(F);
			if (mJ == null)
			{
                this.project.AP = null;
                return;
			}
			this.project.AP = new MJ();
			this.project.AP.OJ = mJ.OJ;
			this.project.AP.EJ.AddRange(mJ.EJ);
			this.project.AP.QJ = mJ.QJ;
			this.project.AP.HJ = mJ.HJ;
			this.FS(mJ.XM, this.project.AP.XM);
			this.project.AP.JM = mJ.JM;
			this.project.AP.RJ = mJ.RJ;
			this.project.AP.VJ = mJ.VJ;
			this.project.AP.TJ = mJ.TJ;
			this.project.AP.PM.AddRange(mJ.PM);
			this.project.AP.WJ = mJ.WJ;
			this.ZC(-1, mJ.FM.Count);
		}

		/// <summary>
		/// Copies eighteen fields from F into P, leaving P's object itself in place.
		/// </summary>
		public void FS(TJ F, TJ P)
		{
			P.RP = F.RP;
			P.TP = F.TP;
			P.HP = F.HP;
			P.IP = F.IP;
			P.AP = F.AP;
			P.CP = F.CP;
			P.SP = F.SP;
			P.MP = F.MP;
			P.YP = F.YP;
			P.GP = F.GP;
			P.ZP = F.ZP;
			P.XP = F.XP;
			P.VP = F.VP;
			P.DP = F.DP;
			P.LP = F.LP;
			P.WP = F.WP;
			P.QP = F.QP;
			P.EP = F.EP;
		}

		/// <summary>
		/// Applies the template to luminaire F when JS is true. Groups take the template's group
		/// count and other luminaires one group; each group's channel list is then padded with
		/// fresh XL numbers or trimmed from the end to EJ's count. Example: EJ 3 and a group with 1
		/// channel gets 2 more. YP, ZP, GP, QJ and KP follow, then A.CC.RP.EJ(-1).
		/// </summary>
		public void PS(int F)
		{
			if (this.JS)
			{
				MJ mJ = TM(F);
				KL kL = XM(F);
				if (mJ != null)
				{
					mJ.OJ = project.AP.OJ;
					mJ.EJ.Clear();
					mJ.EJ.AddRange(project.AP.EJ);
					mJ.QJ = project.AP.QJ;
					mJ.HJ = project.AP.HJ;
					FS(project.AP.XM, mJ.XM);
					mJ.JM = project.AP.JM;
					mJ.RJ = project.AP.RJ;
					mJ.VJ = project.AP.VJ;
					mJ.TJ = project.AP.TJ;
					mJ.PM.Clear();
					mJ.PM.AddRange(project.AP.PM);
					mJ.WJ = project.AP.WJ;
					if (kL.H == SelbeZo.Data.NodeType.LuminaireGroup)
					{
						ZC(F, project.AP.FM.Count);
					}
					else
					{
						ZC(F, 1);
					}
					int i = 0;
					while (i < mJ.FM.Count)
					{
						while (mJ.FM[i].P.Count < mJ.EJ.Count)
						{
							XJ item = new XJ((byte)JM.XL());
							mJ.FM[i].P.Add(item);
						}
						while (mJ.FM[i].P.Count > mJ.EJ.Count)
						{
							mJ.FM[i].P.RemoveAt(mJ.FM[i].P.Count - 1);
						}
						i++;
					}
					RaiseYP(this, new CS(F));
					RaiseZP(this, new CS(F));
					RaiseGP(this, new CS(F));
					RaiseQJ(this, new CS(F));
					RaiseKP(this, new CS(F));
					A.CC.RP.EJ(-1);
				}
			}
		}

		/// <summary>
		/// True while a template exists; UC with an unknown id clears it.
		/// </summary>
		public bool JS
		{
			get
			{
				return project.AP != null;
			}
		}

		public void MS(int F)
		{
			RaisePJ(this, new CS(F));
		}

		/// <summary>
		/// Non-generic event raised by the room timeline setters with plain EventArgs and by LS
		/// with a CS.
		/// </summary>
		public event System.EventHandler BP
		{
			add
			{
				System.EventHandler eventHandler = this.bpHandler;
				System.EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.bpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler eventHandler = this.bpHandler;
				System.EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.bpHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseBP(object F, System.EventArgs P)
		{
			if (this.bpHandler != null)
			{
				this.bpHandler(F, P);
			}
		}

		/// <summary>
		/// For dynamic scene F bound to daylight sequence uC.CP, sets the sequence range from the
		/// first element's time minus xS.W.EP to the last element's time plus xS.W.GP. Example:
		/// elements 06:00 to 18:00 with EP 30 minutes and GP 1 hour give 05:30 to 19:00. BP fires
		/// in every case.
		/// </summary>
		public void LS(int F)
		{
			UC uC = KM(F);
			XS xS = BM(F);
			if (uC != null && xS != null)
			{
				YC yC = YM(uC.CP);
				if (yC != null && yC.C.Count > 0)
				{
					yC.S = yC.C[0].T - xS.W.EP;
					yC.T = yC.C[yC.C.Count - 1].T + xS.W.GP;
					RaiseRP(this, new CS(uC.CP));
				}
			}
			RaiseBP(this, new CS(F));
		}

		/// <summary>
		/// Raised through CS.
		/// </summary>
		public event System.EventHandler<DL> NP
		{
			add
			{
				System.EventHandler<DL> eventHandler = this.npHandler;
				System.EventHandler<DL> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<DL> value2 = (System.EventHandler<DL>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<DL>>(ref this.npHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<DL> eventHandler = this.npHandler;
				System.EventHandler<DL> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<DL> value2 = (System.EventHandler<DL>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<DL>>(ref this.npHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseNP(object F, DL P)
		{
			if (this.npHandler != null)
			{
				this.npHandler(F, P);
			}
		}

		public void CS(int F)
		{
			RaiseNP(this, new DL(F));
		}

		/// <summary>
		/// Tree icon for node F by type. For single and facade luminaires the test order matters:
		/// OS first, then DC, then KJ, then ZJ. An unknown id throws.
		/// </summary>
		public Bitmap SS(int F)
		{
			KL kL = XM(F);
			switch (kL.H)
			{
			case SelbeZo.Data.NodeType.Project:
				return A.AT.P();
			case SelbeZo.Data.NodeType.Room:
				return A.IT.P();
			case SelbeZo.Data.NodeType.Facade:
				return A.ST.P();
			case SelbeZo.Data.NodeType.FacadeBackgroundsFolder:
				return A.CT.P();
			case SelbeZo.Data.NodeType.FacadeBackground:
				return A.LT.P();
			case SelbeZo.Data.NodeType.LuminairesFolder:
			case SelbeZo.Data.NodeType.FacadeLuminairesFolder:
				return A.DT.P();
			case SelbeZo.Data.NodeType.FacadeLuminaireLibraryEntry:
				return A.XT.P();
			case SelbeZo.Data.NodeType.SingleLuminaire:
			case SelbeZo.Data.NodeType.FacadeLuminaire:
			{
				MJ mJ = TM(F);
				if (mJ is OS)
				{
					return A.XT.P();
				}
				if (mJ is DC)
				{
					return A.LT.P();
				}
				if (mJ.KJ)
				{
					return A.UR.P();
				}
				if (mJ.ZJ)
				{
					return A.XT.P();
				}
				return A.MT.P();
			}
			case SelbeZo.Data.NodeType.LuminaireGroup:
			{
				MJ mJ = TM(F);
				if (mJ is OS)
				{
					return A.JT.P();
				}
				if (mJ.ZJ)
				{
					return A.JT.P();
				}
				return A.PT.P();
			}
			case SelbeZo.Data.NodeType.DaylightFolder:
				return A.FT.P();
			case SelbeZo.Data.NodeType.DaylightSequence:
				return A.UR.P();
			case SelbeZo.Data.NodeType.ControlGroupsFolder:
				return A.NR.P();
			case SelbeZo.Data.NodeType.ControlGroup:
			case SelbeZo.Data.NodeType.FacadeControlGroup:
				return A.BR.P();
			case SelbeZo.Data.NodeType.StaticScenesFolder:
				return A.KR.P();
			case SelbeZo.Data.NodeType.StaticScene:
				return A.ZR.P();
			case SelbeZo.Data.NodeType.DynamicScenesFolder:
				return A.OR.P();
			case SelbeZo.Data.NodeType.DynamicScene:
				return A.YR.P();
			case SelbeZo.Data.NodeType.CalculationPlanesFolder:
				return A.GR.P();
			case SelbeZo.Data.NodeType.CalculationPlane:
				return A.ER.P();
			}
			return null;
		}

		/// <summary>
		/// Second image for a subset of node types; types without one give null.
		/// </summary>
		public Bitmap IS(int F)
		{
			KL kL = XM(F);
			switch (kL.H)
			{
			case SelbeZo.Data.NodeType.FacadeBackground:
				return A.ET.P();
			case SelbeZo.Data.NodeType.FacadeLuminaireLibraryEntry:
				return A.VT.P();
			case SelbeZo.Data.NodeType.SingleLuminaire:
			case SelbeZo.Data.NodeType.FacadeLuminaire:
			{
				MJ mJ = TM(F);
				if (mJ.ZJ)
				{
					return A.VT.P();
				}
				return A.HT.P();
			}
			case SelbeZo.Data.NodeType.LuminaireGroup:
			{
				MJ mJ = TM(F);
				if (mJ.ZJ)
				{
					return A.QT.P();
				}
				return A.WT.P();
			}
			case SelbeZo.Data.NodeType.DaylightSequence:
				return A.TT.P();
			case SelbeZo.Data.NodeType.ControlGroup:
			case SelbeZo.Data.NodeType.FacadeControlGroup:
				return A.RT.P();
			default:
				return null;
			}
		}

		/// <summary>
		/// With P true every plane in the project loses U first, so this plane ends up the only one
		/// set; with P false only this plane changes. JJ fires either way, and an unknown plane
		/// throws.
		/// </summary>
		internal void AS(int F, bool P)
		{
			if (P)
			{
				using (Dictionary<int, LS>.ValueCollection.Enumerator enumerator = calculationPlanes.Values.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						LS current = enumerator.Current;
						current.U = false;
					}
				}
			}
			NM(F).U = P;
			RaiseJJ(this, new System.EventArgs());
		}

		/// <summary>
		/// Stores PP on plane F and raises UP carrying activePlaneId, not an id taken from F.
		/// </summary>
		internal void RS(LS F, int P)
		{
			if (F.PP != P)
			{
				F.PP = P;
				RaiseUP(this, new CS(activePlaneId));
			}
		}

		/// <summary>
		/// Null while no plane is selected, when activePlaneId is -1.
		/// </summary>
		internal LS TS()
		{
			if (activePlaneId > 0)
			{
				return NM(activePlaneId);
			}
			return null;
		}

		/// <summary>
		/// Raised with the selected plane id, -1 when none, by KS(int) and RS.
		/// </summary>
		public event System.EventHandler<CS> UP
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.upHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.upHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.upHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.upHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseUP(object F, CS P)
		{
			if (this.upHandler != null)
			{
				this.upHandler(F, P);
			}
		}

		/// <summary>
		/// Raised with a plane id by GS once its statistics are stored.
		/// </summary>
		public event System.EventHandler<CS> FJ
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.fjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.fjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.fjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.fjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseFJ(object F, CS P)
		{
			if (this.fjHandler != null)
			{
				this.fjHandler(F, P);
			}
		}

		/// <summary>
		/// Raised with a node id by MS.
		/// </summary>
		public event System.EventHandler<CS> PJ
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.pjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.pjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.pjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.pjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaisePJ(object F, CS P)
		{
			if (this.pjHandler != null)
			{
				this.pjHandler(F, P);
			}
		}

		/// <summary>
		/// Raised by AS after a plane's U changed.
		/// </summary>
		public event System.EventHandler<System.EventArgs> JJ
		{
			add
			{
				System.EventHandler<System.EventArgs> eventHandler = this.jjHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.jjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<System.EventArgs> eventHandler = this.jjHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.jjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseJJ(object F, System.EventArgs P)
		{
			if (this.jjHandler != null)
			{
				this.jjHandler(F, P);
			}
		}

		/// <summary>
		/// Recomputes statistics for the plane under room F whose U is set; 0 from GetActivePlaneId
		/// skips it.
		/// </summary>
		public void ES(int F)
		{
			int planeId = this.GetActivePlaneId(F);
			if (planeId > 0)
			{
				this.GS(planeId);
			}
		}

		/// <summary>
		/// Stores min, mean and max of plane F's values in AP, RP and TP, with MP clear during the
		/// work and set when done. Runs only while XT is true. Rectangle regions sample every pixel
		/// through A.AC.PC; polygon regions use a mask drawn at the room image size and read values
		/// from A.AC.RL.
		/// </summary>
		public unsafe void GS(int F)
		{
			LS lS = NM(F);
			if (lS == null)
			{
				return;
			}
			if (!JM.XT)
			{
				return;
			}
			PP.PlaneStatistics statistics = new PP.PlaneStatistics();
			statistics.Owner = this;
			statistics.Min = float.MaxValue;
			statistics.Max = float.MinValue;
			statistics.Sum = 0f;
			lS.MP = false;
			if (lS.FP.L == SelbeZo.Data.RegionMode.Rectangle)
			{
				for (int i = lS.FP.D.X; i < lS.FP.D.Location.X + lS.FP.D.Width; i++)
				{
					for (int j = lS.FP.D.Y; j < lS.FP.D.Location.Y + lS.FP.D.Height; j++)
					{
						float num = A.AC.PC(i, j);
						A.AC.NM();
						if (num > statistics.Max)
						{
							statistics.Max = num;
						}
						if (num < statistics.Min)
						{
							statistics.Min = num;
						}
						statistics.Sum += num;
					}
				}
				// Sum becomes the mean over width times height samples; a 10 x 5 region divides by
				// 50.
				statistics.Sum /= (float)(lS.FP.D.Size.Width * lS.FP.D.Size.Height);
			}
			else
			{
				PP.PolygonBounds bounds = new PP.PolygonBounds();
				W w = AM(CM(F, SelbeZo.Data.NodeType.Room));
				int width = w.UP.Width;
				int height = w.UP.Height;
				bounds.Count = 0;
				// The polygon is filled in red on a bitmap of the room's size, so a pixel is
				// inside when its red byte is non-zero; in 32bpp data that byte sits at offset 2
				// of each 4-byte pixel.
				Bitmap bitmap = new Bitmap(width, height);
				Graphics graphics = Graphics.FromImage(bitmap);
				graphics.FillPolygon(Brushes.Red, lS.FP.C.ToArray());
				BitmapData bitmapData = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
				int minX = int.MaxValue;
				int maxX = int.MinValue;
				bounds.Top = int.MaxValue;
				bounds.Bottom = int.MinValue;
				// Vertex bounds limit the scan: columns from minX to maxX are handed to A.PD.F,
				// and rows run from Top up to but not including Bottom.
				foreach (Point current in lS.FP.C)
				{
					if (current.X > maxX)
					{
						maxX = current.X;
					}
					if (current.X < minX)
					{
						minX = current.X;
					}
					if (current.Y > bounds.Bottom)
					{
						bounds.Bottom = current.Y;
					}
					if (current.Y < bounds.Top)
					{
						bounds.Top = current.Y;
					}
				}
				PP.PixelBuffer mask = new PP.PixelBuffer();
				mask.Pixels = (byte*)bitmapData.Scan0.ToPointer();
				MX valueImage = A.ZM.VJ.OJ(0);
				// No value image, or one whose JP is negative, leaves Count at 0 and the
				// statistics at zero.
				if (valueImage != null && valueImage.JP >= 0)
				{
					PP.PlaneColumnWorker worker = new PP.PlaneColumnWorker();
					worker.Mask = mask;
					worker.Bounds = bounds;
					worker.Stats = statistics;
					IntPtr values = A.AC.RL(valueImage.JP);
					worker.Values = (float*)values.ToPointer();
					// Mask and values share the room width as stride, so the value buffer must
					// have the room image's width and four floats per pixel.
					worker.Stride = bitmap.Width;
					worker.WeightA = A.ZM.VJ.L[0];
					worker.WeightB = A.ZM.VJ.L[1];
					worker.WeightC = A.ZM.VJ.L[2];
					// ProcessColumn is handed to A.PD.F with the column range; it locks the owning
					// PP around each update, so the shared totals stay consistent if columns run
					// at the same time.
					A.PD.F(minX, maxX, new NL(worker.ProcessColumn));
				}
				// Sum turns into the mean over masked pixels; with none, min, mean and max become
				// 0 instead of the starting extremes.
				if (bounds.Count > 0)
				{
					statistics.Sum /= (float)bounds.Count;
				}
				if (bounds.Count == 0)
				{
					statistics.Min = 0f;
					statistics.Sum = 0f;
					statistics.Max = 0f;
				}
				bitmap.UnlockBits(bitmapData);
				graphics.Dispose();
				bitmap.Dispose();
			}
			lS.AP = statistics.Min;
			lS.RP = statistics.Sum;
			lS.TP = statistics.Max;
			lS.MP = true;
			RaiseFJ(this, new CS(F));
		}

		/// <summary>
		/// Sets MP on every plane of room F; F 0 means no room and is ignored.
		/// </summary>
		internal void YS(int F, bool P)
		{
			if (F == 0)
			{
				return;
			}
			List<LS> list = this.CX(F);
			using (List<LS>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					LS current = enumerator.Current;
					current.MP = P;
				}
			}
		}

		/// <summary>
		/// Returns early when F has no room above it; otherwise calls QP on each plane in
		/// calculationPlanes.
		/// </summary>
		public void OS(int F)
		{
			int num = CM(F, SelbeZo.Data.NodeType.Room);
			if (num == 0)
			{
				return;
			}
			using (Dictionary<int, LS>.ValueCollection.Enumerator enumerator = calculationPlanes.Values.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					LS current = enumerator.Current;
					current.QP();
				}
			}
		}

		/// <summary>
		/// Handles a multi-selection; SJ fires first. If the first id is a luminaire, facade
		/// luminaires go to IWP, and otherwise the luminaires with images go to A.ZM.VJ.JX. A
		/// daylight sequence holding the first id is then shown through MX. When neither applies,
		/// MX is cleared and A.CC.RP.EJ runs for every scene.
		/// </summary>
		public void ZS(List<int> F)
		{
			if (F.Count == 0)
			{
				return;
			}
			WI();
			bool flag = false;
			SelbeZo.UI.MainForm.LM.CX.IWP.Clear();
			MJ mJ = TM(F[0]);
			if (mJ != null)
			{
				List<int> list = new List<int>();
				foreach (int current in F)
				{
					OS facadeLuminaire = EM(current);
					if (facadeLuminaire != null)
					{
						flag = true;
						SelbeZo.UI.MainForm.LM.CX.IWP.Add(facadeLuminaire);
					}
					else if (!flag && TM(current).NJ.Count > 0)
					{
						list.Add(current);
					}
				}
				if (!flag)
				{
					A.ZM.VJ.JX(list);
					A.CC.RP.EJ(-1);
				}
			}
			YC sequence = null;
			int sequenceId = 0;
			foreach (int current2 in daylightSequences.Keys)
			{
				YC yC;
				if (daylightSequences.TryGetValue(current2, out yC))
				{
					foreach (DI current3 in yC.C)
					{
						if (current3.D == F[0])
						{
							sequence = yC;
							sequenceId = current2;
							break;
						}
					}
				}
			}
			if (sequence != null)
			{
				A.ZM.VJ.MX(F, sequenceId);
				A.CC.RP.EJ(-1);
			}
			if (sequence == null && mJ == null)
			{
				A.ZM.VJ.MX(null, 0);
				foreach (int current4 in scenes.Keys)
				{
					A.CC.RP.EJ(current4);
				}
			}
			if (flag)
			{
				SelbeZo.UI.MainForm.LM.CX.FTP(false);
			}
		}

		/// <summary>
		/// Handles a single selection of F in role P: updates the luminaire and daylight views and
		/// the facade luminaire highlight, then the active scene and room, and ends with KS(F) for
		/// plane selection and MJ.
		/// </summary>
		public void KS(int F, SelbeZo.Data.VirtualNodeType P)
		{
			MJ mJ = TM(F);
			if (P == SelbeZo.Data.VirtualNodeType.Node && mJ != null)
			{
				List<int> list = new List<int>();
				list.Add(F);
				A.ZM.VJ.JX(list);
				A.CC.RP.EJ(-1);
			}
			else
			{
				A.ZM.VJ.JX(null);
			}
			OS facadeLuminaire = EM(F);
			if (P == SelbeZo.Data.VirtualNodeType.SceneMember && facadeLuminaire != null)
			{
				SelbeZo.UI.MainForm.LM.CX.AWP = facadeLuminaire;
				SelbeZo.UI.MainForm.LM.CX.FTP(false);
			}
			else
			{
				SelbeZo.UI.MainForm.LM.CX.AWP = null;
				SelbeZo.UI.MainForm.LM.CX.FTP(false);
			}
			YC sequence = null;
			if (P == SelbeZo.Data.VirtualNodeType.DaylightElement)
			{
				List<int> list2 = new List<int>();
				list2.Add(F);
				int num2 = 0;
				foreach (int current in daylightSequences.Keys)
				{
					YC yC;
					if (daylightSequences.TryGetValue(current, out yC))
					{
						foreach (DI current2 in yC.C)
						{
							if (current2.D == F)
							{
								sequence = yC;
								num2 = current;
								break;
							}
						}
					}
				}
				if (sequence != null)
				{
					A.ZM.VJ.MX(list2, num2);
					A.CC.RP.EJ(-1);
				}
				else
				{
					A.ZM.VJ.MX(null, 0);
				}
			}
			else
			{
				A.ZM.VJ.MX(null, 0);
			}
			if (sequence == null && mJ == null)
			{
				foreach (int current3 in scenes.Keys)
				{
					A.CC.RP.EJ(current3);
				}
			}
			UC scene = KM(F);
			if (scene != null)
			{
				activeSceneId = F;
			}
			// A room or facade becomes the active room itself; anything else moves the active room
			// to the one above it, and a node outside any room leaves it unchanged.
			if (AM(F) == null)
			{
				int num3 = CM(F, SelbeZo.Data.NodeType.Room);
				if (num3 > 0)
				{
					activeRoomId = num3;
				}
			}
			else
			{
				activeRoomId = F;
			}
			this.KS(F);
		}

		/// <summary>
		/// Sets the active scene without KS's view updates and raises HJ for the scene and WJ for
		/// its room.
		/// </summary>
		public void BS(int F)
		{
			activeSceneId = F;
			RaiseHJ(this, new CS(F));
			RaiseWJ(this, new CS(CM(F, SelbeZo.Data.NodeType.Room)));
		}

		/// <summary>
		/// Clears VP on every room unless F is one; selects F as active plane and computes its
		/// statistics when it is a plane, otherwise clears the plane selection. UP and MJ always
		/// fire.
		/// </summary>
		public void KS(int F)
		{
			W w = AM(F);
			if (w == null)
			{
				using (Dictionary<int, W>.ValueCollection.Enumerator enumerator = rooms.Values.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						W current = enumerator.Current;
						current.VP = false;
					}
				}
			}
			LS lS = NM(F);
			if (lS != null)
			{
				activePlaneId = F;
				GS(F);
			}
			else
			{
				activePlaneId = -1;
			}
			RaiseUP(this, new CS(activePlaneId));
			RaiseMJ(this, new CS(F));
		}

		/// <summary>
		/// Raised with the selected id by KS and with the new active scene by RL.
		/// </summary>
		public event System.EventHandler<CS> MJ
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.mjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.mjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.mjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.mjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseMJ(object F, CS P)
		{
			if (this.mjHandler != null)
			{
				this.mjHandler(F, P);
			}
		}

		/// <summary>
		/// Gives F's room a full-image region when its rectangle is empty, so 800 x 600 gives (0,
		/// 0, 799, 599), and raises XJ with the room id.
		/// </summary>
		public void US(int F)
		{
			int num = CM(F, SelbeZo.Data.NodeType.Room);
			W w = AM(num);
			if (w == null)
			{
				return;
			}
			if (w.EP.D == System.Drawing.Rectangle.Empty)
			{
				w.EP.D = new System.Drawing.Rectangle(0, 0, w.UP.Width - 1, w.UP.Height - 1);
			}
			RaiseXJ(num);
		}

		/// <summary>
		/// Builds room F's byte mask JJ at the 4-aligned image size, 255 inside the region and 0
		/// outside, when HP is set. Example: a 1023 x 767 image gives a 1020 x 764 mask of 779,280
		/// bytes.
		/// </summary>
		public unsafe void FI(int F)
		{
			W w = AM(F);
			if (w == null)
			{
				return;
			}
			Size size = new Size(w.UP.Width & -4, w.UP.Height & -4);
			if (w.HP)
			{
				w.JJ = new byte[size.Width * size.Height];
				if (w.EP.L == SelbeZo.Data.RegionMode.Rectangle)
				{
					int left = w.EP.D.Left;
					int right = w.EP.D.Right;
					int bottom = w.EP.D.Bottom;
					int top = w.EP.D.Top;
					// Rectangle edges past the mask are clamped to its size; Right and Bottom are
					// exclusive in the loops below.
					if (left > size.Width)
					{
						left = size.Width;
					}
					if (right > size.Width)
					{
						right = size.Width;
					}
					if (top > size.Height)
					{
						top = size.Height;
					}
					if (bottom > size.Height)
					{
						bottom = size.Height;
					}
					for (int i = left; i < right; i++)
					{
						for (int j = top; j < bottom; j++)
						{
							w.JJ[i + j * size.Width] = 255;
						}
					}
				}
				else
				{
					// Same red-byte test as GS, scanning only the vertex bounds with the largest
					// column and row excluded.
					Bitmap bitmap = new Bitmap(size.Width, size.Height);
					Graphics graphics = Graphics.FromImage(bitmap);
					graphics.FillPolygon(Brushes.Red, w.EP.C.ToArray());
					BitmapData bitmapData = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, size.Width, size.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
					byte* ptr = (byte*)bitmapData.Scan0.ToPointer();
					int num2 = 2147483647;
					int num3 = -2147483648;
					int num4 = 2147483647;
					int num5 = -2147483648;
					foreach (Point current in w.EP.C)
					{
						if (current.X > num3)
						{
							num3 = current.X;
						}
						if (current.X < num2)
						{
							num2 = current.X;
						}
						if (current.Y > num5)
						{
							num5 = current.Y;
						}
						if (current.Y < num4)
						{
							num4 = current.Y;
						}
					}
					for (int k = num2; k < num3; k++)
					{
						for (int l = num4; l < num5; l++)
						{
							if (ptr[4 * (k + l * size.Width) + 2] != 0)
							{
								w.JJ[k + l * size.Width] = 255;
							}
						}
					}
					bitmap.UnlockBits(bitmapData);
					graphics.Dispose();
					bitmap.Dispose();
				}
			}
		}

		/// <summary>
		/// Raised with a room id by US.
		/// </summary>
		public event System.EventHandler<CS> XJ
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.xjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.xjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.xjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.xjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseXJ(int F)
		{
			if (this.xjHandler != null)
			{
				this.xjHandler(this, new CS(F));
			}
		}

		/// <summary>
		/// Raised by MI.
		/// </summary>
		public event System.EventHandler<System.EventArgs> LJ
		{
			add
			{
				System.EventHandler<System.EventArgs> eventHandler = this.ljHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.ljHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<System.EventArgs> eventHandler = this.ljHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.ljHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseLJ()
		{
			if (this.ljHandler != null)
			{
				this.ljHandler(this, new System.EventArgs());
			}
		}

		public void MI()
		{
			RaiseLJ();
		}

		/// <summary>
		/// Raised by LI.
		/// </summary>
		public event System.EventHandler<System.EventArgs> DJ
		{
			add
			{
				System.EventHandler<System.EventArgs> eventHandler = this.djHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.djHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<System.EventArgs> eventHandler = this.djHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.djHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseDJ()
		{
			if (this.djHandler != null)
			{
				this.djHandler(this, new System.EventArgs());
			}
		}

		public void LI()
		{
			RaiseDJ();
		}

		/// <summary>
		/// Returns the static scene, in the first room that uses any channel in J, whose DP equals
		/// F. If there is none, creates a scene through RP.U from that room's first static scene,
		/// sets DP to F, names it with the next scene name and raises MP. Returns 0 when no room
		/// uses the channels.
		/// </summary>
		public int DI(int F, int P, List<XJ> J)
		{
			List<int> list = this.JX(J);
			int roomId;
			if (list.Count > 0)
			{
				roomId = list[0];
			}
			else
			{
                return 0;
			}
			using (List<KL>.Enumerator enumerator = this.SM(roomId, SelbeZo.Data.NodeType.StaticScene).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KL current = enumerator.Current;
					int dP = JM.KM(current.W).DP;
					if (dP == F)
					{
						return current.W;
					}
				}
			}
			RP rP = new RP();
			int sceneId = rP.U(this.SM(roomId, SelbeZo.Data.NodeType.StaticScene)[0].W, roomId);
			UC uC = JM.KM(sceneId);
			uC.DP = F;
			string text = this.NextNodeName(roomId, SelbeZo.Data.NodeType.StaticScene);
			this.XM(sceneId).O = text;
			UX(this, new CS(sceneId));
			return sceneId;
		}

		/// <summary>
		/// Gives each room and facade a new static scene named from A.CA.P(6603) with DP 0 and
		/// every single luminaire and group added through A.CC.RP.WP, then removes the earlier
		/// static scenes and every dynamic scenes, planes and control groups folder through RL. The
		/// old scene list is read before the new scenes exist, so those survive. RL asks before
		/// removing a planes folder, and Cancel keeps it.
		/// </summary>
		public void CI()
		{
			List<KL> list = this.SM(A.KL.F, SelbeZo.Data.NodeType.StaticScene);
			List<KL> list2 = this.SM(A.KL.F, SelbeZo.Data.NodeType.Room);
			foreach (KL current in list2)
			{
				int num = this.NX(current.W, SelbeZo.Data.NodeType.StaticScene, -1);
				UC uC = this.KM(num);
				uC.DP = 0;
				this.HL(num, A.UA.P(A.CA.P(6603)));
				using (List<KL>.Enumerator enumerator = this.SM(current.W, SelbeZo.Data.NodeType.SingleLuminaire).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KL current2 = enumerator.Current;
						A.CC.RP.WP(num, current2.W, true);
					}
				}
				List<KL> list3 = this.SM(current.W, SelbeZo.Data.NodeType.LuminaireGroup);
				foreach (KL current3 in list3)
				{
					A.CC.RP.WP(num, current3.W, true);
				}
			}
			int index = 0;
			while (index < list.Count)
			{
				this.RL(list[index].W);
				index++;
			}
			list = this.SM(A.KL.F, SelbeZo.Data.NodeType.DynamicScenesFolder);
			int index2 = 0;
			while (index2 < list.Count)
			{
				this.RL(list[index2].W);
				index2++;
			}
			list = this.SM(A.KL.F, SelbeZo.Data.NodeType.CalculationPlanesFolder);
			int index3 = 0;
			while (index3 < list.Count)
			{
				this.RL(list[index3].W);
				index3++;
			}
			list = this.SM(A.KL.F, SelbeZo.Data.NodeType.ControlGroupsFolder);
			int index4 = 0;
			while (index4 < list.Count)
			{
				this.RL(list[index4].W);
				index4++;
			}
		}

		/// <summary>
		/// Resets folder names to DefaultNodeName and raises TP for each daylight element.
		/// </summary>
		public void SI()
		{
			this.RefreshFolderNames(System.Threading.Thread.CurrentThread.CurrentUICulture);
		}

		private void RefreshFolderNames(System.Globalization.CultureInfo F)
		{
			this.RenameFolders(SelbeZo.Data.NodeType.LuminairesFolder);
			this.RenameFolders(SelbeZo.Data.NodeType.DaylightFolder);
			this.RenameFolders(SelbeZo.Data.NodeType.ControlGroupsFolder);
			this.RenameFolders(SelbeZo.Data.NodeType.StaticScenesFolder);
			this.RenameFolders(SelbeZo.Data.NodeType.DynamicScenesFolder);
			this.RenameFolders(SelbeZo.Data.NodeType.CalculationPlanesFolder);
			List<KL> list = this.SM(A.KL.F, SelbeZo.Data.NodeType.DaylightSequence);
			using (List<KL>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KL current = enumerator.Current;
					YC yC = this.YM(current.W);
					using (List<DI>.Enumerator enumerator2 = yC.C.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							DI current2 = enumerator2.Current;
							RaiseTP(this, new IS(current.W, current2.D));
						}
					}
				}
			}
		}

		/// <summary>
		/// Overwrites the name of every folder of type F with the default, including names set
		/// through HL, and raises DP for each.
		/// </summary>
		private void RenameFolders(SelbeZo.Data.NodeType F)
		{
			List<KL> list = this.SM(A.KL.F, F);
			using (List<KL>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KL current = enumerator.Current;
					current.O = this.DefaultNodeName(F);
					this.RaiseDP(this, new CS(current.W));
				}
			}
		}

		/// <summary>
		/// Raised by RI.
		/// </summary>
		public event System.EventHandler<System.EventArgs> CJ
		{
			add
			{
				System.EventHandler<System.EventArgs> eventHandler = this.cjHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.cjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<System.EventArgs> eventHandler = this.cjHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.cjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseCJ()
		{
			if (this.cjHandler != null)
			{
				this.cjHandler(this, new System.EventArgs());
			}
		}

		internal void RI()
		{
			RaiseCJ();
		}

		/// <summary>
		/// Raised by WI, which ZS calls before handling a selection.
		/// </summary>
		public event System.EventHandler<System.EventArgs> SJ
		{
			add
			{
				System.EventHandler<System.EventArgs> eventHandler = this.sjHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.sjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<System.EventArgs> eventHandler = this.sjHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.sjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseSJ()
		{
			if (this.sjHandler != null)
			{
				this.sjHandler(this, new System.EventArgs());
			}
		}

		internal void WI()
		{
			RaiseSJ();
		}

		public bool IsInMeasurementTapeMode
		{
			get
			{
				return this.isInMeasurementTapeMode;
			}
			internal set
			{
				this.isInMeasurementTapeMode = value;
			}
		}

		/// <summary>
		/// Raised by HI.
		/// </summary>
		public event System.EventHandler<System.EventArgs> IJ
		{
			add
			{
				System.EventHandler<System.EventArgs> eventHandler = this.ijHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.ijHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<System.EventArgs> eventHandler = this.ijHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.ijHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseIJ()
		{
			if (this.ijHandler != null)
			{
				this.ijHandler(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// Raises IJ only when YT.J(this) was false, after GT.P(this, true); EI is the reverse, so
		/// repeating either call raises nothing more.
		/// </summary>
		internal void HI()
		{
			if (!YT.J(this))
			{
				GT.P(this, true);
				this.RaiseIJ();
			}
		}

		/// <summary>
		/// Raised by EI.
		/// </summary>
		public event System.EventHandler<System.EventArgs> AJ
		{
			add
			{
				System.EventHandler<System.EventArgs> eventHandler = this.ajHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.ajHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<System.EventArgs> eventHandler = this.ajHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.ajHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseAJ()
		{
			if (this.ajHandler != null)
			{
				this.ajHandler(this, new System.EventArgs());
			}
		}

		internal void EI()
		{
			if (YT.J(this))
			{
				GT.P(this, false);
				this.RaiseAJ();
			}
		}

		public int GI()
		{
			return this.activeSceneId;
		}

		public UC YI()
		{
			return this.KM(this.activeSceneId);
		}

		public int OI()
		{
			return this.activeRoomId;
		}

		/// <summary>
		/// The active room, or, when that id no longer names a room, the first node of type Room in
		/// dictionary order; facades aren't considered in that search. Null when there is none.
		/// </summary>
		public W ZI()
		{
			W w = this.AM(this.activeRoomId);
			if (w == null)
			{
				using (Dictionary<int, KL>.Enumerator enumerator = this.nodes.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<int, KL> current = enumerator.Current;
						if (this.LM(current.Key) == SelbeZo.Data.NodeType.Room)
						{
							W result = this.AM(current.Key);
							return result;
						}
					}
				}
			}
			return w;
		}

		/// <summary>
		/// Raised by BI.
		/// </summary>
		public event System.EventHandler<System.EventArgs> RJ
		{
			add
			{
				System.EventHandler<System.EventArgs> eventHandler = this.rjHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.rjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<System.EventArgs> eventHandler = this.rjHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.rjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseRJ()
		{
			if (this.rjHandler != null)
			{
				this.rjHandler(this, new System.EventArgs());
			}
		}

		public void BI()
		{
			RaiseRJ();
		}

		/// <summary>
		/// Names luminaire F after its first image's H and raises DP.
		/// </summary>
		public void NI(int F)
		{
			KL kL = XM(F);
			MJ mJ = TM(F);
			if (kL != null && mJ != null)
			{
				if (mJ.NJ.Count > 0)
				{
					kL.O = mJ.NJ[0].H;
					RaiseDP(this, new CS(F));
				}
			}
		}

		/// <summary>
		/// Places L - 1 copies of facade luminaire F at equal steps along the vector from P to J,
		/// starting from F's own position IX. Example: L 4 and a vector of length 30 along x give
		/// copies at IX + 10, + 20 and + 30. Nothing happens when F is in no scene.
		/// </summary>
		public void UI(OS F, PointF P, PointF J, int L)
		{
			RP rP = new RP();
			if (L > 1)
			{
				double num = (double)J.X - (double)P.X;
				double num2 = (double)J.Y - (double)P.Y;
				double num3 = System.Math.Sqrt(num * num + num2 * num2);
				double num4 = num / num3;
				double num5 = num2 / num3;
				int num6 = -1;
				// F's node id is found by reference among the luminaires linked to the same
				// library entry.
				foreach (int current in VM(F.TX))
				{
					OS candidate = EM(current);
					if (candidate == F)
					{
						num6 = current;
						break;
					}
				}
				List<int> list = TD(num6);
				if (list.Count == 0)
				{
					return;
				}
				int num7 = list[0];
				List<int> list2 = WD(num6);
				for (int i = 1; i < L; i++)
				{
					double x = (double)F.IX.X + num4 * num3 / (double)(L - 1) * (double)i;
					double y = (double)F.IX.Y + num5 * num3 / (double)(L - 1) * (double)i;
					int num8 = rP.D(num6, num7);
					OS oS = EM(num8);
					oS.JX(null);
					oS.IX = new PointF((float)x, (float)y);
					// When F belongs to any group, each copy gets VP with false and joins F's
					// first group through DD.
					if (list2.Count > 0)
					{
						A.CC.RP.VP(num7, num8, new bool?(false));
						DD(list2[0], num8);
					}
				}
			}
		}

		/// <summary>
		/// Loads file P into library entry F when the file exists and ends with one of two fixed
		/// extensions or A.LA.T accepts it, then renames the node to the luminaire name, which
		/// renames linked luminaires through DP, and copies the description into K when present.
		/// </summary>
		public void FA(int F, string P)
		{
			if (System.IO.File.Exists(P))
			{
				if (P.ToLower().EndsWith(A.CA.P(6666)) || P.ToLower().EndsWith(A.CA.P(6675)) || A.LA.T(P))
				{
					RI rI = WM(F);
					if (rI != null)
					{
						rI.D(P);
						HL(F, rI.JP.XP.Data.LuminaireName);
						KL kL = JM.XM(F);
						if (kL != null)
						{
							if (rI.JP.XP.Data.LuminaireDescription != null)
							{
								kL.K = rI.JP.XP.Data.LuminaireDescription;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Raised when project information changes, by JA, XA, LA, DA, CA and SA.
		/// </summary>
		public event System.EventHandler<System.EventArgs> TJ
		{
			add
			{
				System.EventHandler<System.EventArgs> eventHandler = this.tjHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.tjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<System.EventArgs> eventHandler = this.tjHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.tjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseTJ(object F, System.EventArgs P)
		{
			if (this.tjHandler != null)
			{
				this.tjHandler(F, P);
			}
		}

		/// <summary>
		/// Changes IP.S and resets IP.T to the first key of A.AP.AJ(F); with an empty dictionary
		/// Current is null. WP and TJ follow.
		/// </summary>
		public void JA(string F)
		{
			if (this.project.IP.S != F)
			{
				this.project.IP.S = F;
				Dictionary<string, string> dictionary = A.AP.AJ(F);
				Dictionary<string, string>.KeyCollection.Enumerator enumerator = dictionary.Keys.GetEnumerator();
				enumerator.MoveNext();
				this.project.IP.T = enumerator.Current;
				A.AP.W.PJ(F);
				RaiseWP(this, new System.EventArgs());
				RaiseTJ(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// Uses the fixed factor from settings when the project's IP.H is set; otherwise the
		/// factor from A.AP.
		/// </summary>
		private void UpdateProjectFactor()
		{
			if (!this.project.IP.H)
			{
				this.project.IP.Q = A.AP.SJ();
				return;
			}
			this.project.IP.Q = (float)A.HD.W.H.JL;
		}

		public void XA(string F)
		{
			if (!this.project.IP.T.Equals(F))
			{
				this.project.IP.T = F;
				RaiseTJ(this, new System.EventArgs());
			}
		}

		public void LA(string F)
		{
			this.project.IP.W = F;
			RaiseTJ(this, new System.EventArgs());
		}

		/// <summary>
		/// Switching IP.H recomputes the factor before TJ, so listeners read the new value.
		/// </summary>
		public void DA(bool F)
		{
			if (this.project.IP.H != F)
			{
				this.project.IP.H = F;
				UpdateProjectFactor();
				RaiseTJ(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// Sets the factor directly; a later DA, CreateProjectNode or ND recomputes it as
		/// UpdateProjectFactor decides.
		/// </summary>
		public void CA(float F)
		{
			if (this.project.IP.Q != F)
			{
				this.project.IP.Q = F;
				RaiseTJ(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// Changes IP.O, then sets HJ.JP of every top-level room, not facades, to the first key of
		/// A.AP.W.QJ() and raises WJ for each. Current is read before MoveNext, so with an empty
		/// dictionary text stays null.
		/// </summary>
		public void SA(string F)
		{
			if (this.project.IP.O != F)
			{
				this.project.IP.O = F;
				RaiseTJ(this, new System.EventArgs());
				Dictionary<string, string> dictionary = A.AP.W.QJ();
				Dictionary<string, string>.KeyCollection.Enumerator enumerator = dictionary.Keys.GetEnumerator();
				string text = enumerator.Current;
				if (enumerator.MoveNext())
				{
					text = enumerator.Current;
				}
				foreach (KL current in this.DM(A.KL.F))
				{
					if (current.H == SelbeZo.Data.NodeType.Room)
					{
						W room = this.AM(current.W);
						room.HJ.JP = text;
						this.RaiseWJ(this, new CS(current.W));
					}
				}
			}
		}

		/// <summary>
		/// Raised with a room id when room settings change, and for a scene's room by SR, RR and
		/// BS.
		/// </summary>
		public event System.EventHandler<CS> WJ
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.wjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.wjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.wjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.wjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseWJ(object F, CS P)
		{
			if (this.wjHandler != null)
			{
				this.wjHandler(F, P);
			}
		}

		/// <summary>
		/// AA and RA keep GP equal to HJ.Q times HJ.H, so 2 and 3 give 6; WJ fires before GP is
		/// recomputed and VP, through MC, after.
		/// </summary>
		public void AA(int F, float P)
		{
			W w = AM(F);
			if (w != null)
			{
				if (w.HJ.Q != P)
				{
					w.HJ.Q = P;
					RaiseWJ(this, new CS(F));
					w.GP = w.HJ.Q * w.HJ.H;
					MC(F);
				}
			}
		}

		public void RA(int F, float P)
		{
			W w = AM(F);
			if (w != null)
			{
				if (w.HJ.H != P)
				{
					w.HJ.H = P;
					RaiseWJ(this, new CS(F));
					w.GP = w.HJ.Q * w.HJ.H;
					MC(F);
				}
			}
		}

		public void TA(int F, float P)
		{
			W w = AM(F);
			if (w != null)
			{
				if (w.HJ.K != P)
				{
					w.HJ.K = P;
					RaiseWJ(this, new CS(F));
				}
			}
		}

		public void WA(int F, float P)
		{
			W w = AM(F);
			if (w != null)
			{
				if (w.HJ.N != P)
				{
					w.HJ.N = P;
					RaiseWJ(this, new CS(F));
				}
			}
		}

		public void QA(int F, float P)
		{
			W w = AM(F);
			if (w != null)
			{
				if (w.HJ.U != P)
				{
					w.HJ.U = P;
					RaiseWJ(this, new CS(F));
				}
			}
		}

		public void HA(int F)
		{
			SR(F, true);
		}

		public void VA(int F)
		{
			RR(F, true);
		}

		public void EA(int F, string P)
		{
			W w = AM(F);
			if (w != null)
			{
				if (w.HJ.JP != P)
				{
					w.HJ.JP = P;
					RaiseWJ(this, new CS(F));
				}
			}
		}

		public void GA(int F, CM P)
		{
			W w = AM(F);
			if (w != null)
			{
				if (w.XJ.S != P)
				{
					w.XJ.S = P;
					RaiseWJ(this, new CS(F));
					RaiseEP(this, new CS(F));
				}
			}
		}

		public void YA(int F, float P)
		{
			W w = AM(F);
			if (w != null)
			{
				if (w.DJ != P)
				{
					w.DJ = P;
					RaiseEP(this, new CS(F));
				}
			}
		}

		public void OA(int F, float P)
		{
			W w = AM(F);
			if (w != null)
			{
				if (w.LJ != P)
				{
					w.LJ = P;
					RaiseEP(this, new CS(F));
				}
			}
		}

		/// <summary>
		/// Raises WJ for F with this instance as sender.
		/// </summary>
		public void ZA(int F)
		{
			RaiseWJ(F);
		}

		private void RaiseWJ(int F)
		{
			if (this.wjHandler != null)
			{
				this.wjHandler(this, new CS(F));
			}
		}

		/// <summary>
		/// Raised with a luminaire id when its XM values change, when PS applies the template and
		/// when NX creates a single luminaire or group.
		/// </summary>
		public event System.EventHandler<CS> QJ
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.qjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.qjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.qjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.qjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseQJ(object F, CS P)
		{
			if (this.qjHandler != null)
			{
				this.qjHandler(F, P);
			}
		}

		public void NA(int F, float P)
		{
			MJ mJ = TM(F);
			if (mJ != null)
			{
				mJ.XM.MP = P;
				RaiseQJ(this, new CS(F));
			}
		}

		public void UA(int F, float P)
		{
			MJ mJ = TM(F);
			if (mJ != null)
			{
				mJ.XM.XP = P;
				RaiseQJ(this, new CS(F));
			}
		}

		public void FR(int F, float P)
		{
			MJ mJ = TM(F);
			if (mJ != null)
			{
				mJ.XM.LP = P;
				RaiseQJ(this, new CS(F));
			}
		}

		/// <summary>
		/// PR, JR and MR raise a value of 0.01 or less to 0.011: 0 and 0.01 become 0.011 while 0.02
		/// is kept. XR writes the same fields as JR without that floor.
		/// </summary>
		public void PR(int F, string P, float J)
		{
			MJ mJ = TM(F);
			if (mJ != null)
			{
				mJ.XM.DP = P;
				mJ.XM.ZP = ((J <= 0.01f) ? 0.011f : J);
				RaiseQJ(this, new CS(F));
			}
		}

		public void JR(int F, string P, float J)
		{
			MJ mJ = TM(F);
			if (mJ != null)
			{
				mJ.XM.CP = P;
				mJ.XM.YP = ((J <= 0.01f) ? 0.011f : J);
				RaiseQJ(this, new CS(F));
			}
		}

		public void MR(int F, string P, float J)
		{
			MJ mJ = TM(F);
			if (mJ != null)
			{
				mJ.XM.SP = P;
				mJ.XM.GP = ((J <= 0.01f) ? 0.011f : J);
				RaiseQJ(this, new CS(F));
			}
		}

		public void XR(int F, string P, float J)
		{
			MJ mJ = TM(F);
			if (mJ != null)
			{
				mJ.XM.CP = P;
				mJ.XM.YP = J;
				RaiseQJ(this, new CS(F));
			}
		}

		public void LR(int F, bool P, bool J)
		{
			MJ mJ = TM(F);
			if (mJ != null)
			{
				mJ.XM.VP = P;
				mJ.XM.EP = J;
				RaiseQJ(this, new CS(F));
			}
		}

		/// <summary>
		/// Raised with a scene id by SR, RR and BS.
		/// </summary>
		public event System.EventHandler<CS> HJ
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.hjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.hjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.hjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.hjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseHJ(object F, CS P)
		{
			if (this.hjHandler != null)
			{
				this.hjHandler(F, P);
			}
		}

		public bool CR(int F)
		{
			return false;
		}

		/// <summary>
		/// With P true flag D is set on scene F and cleared on every other scene of the same room,
		/// so at most one scene per room keeps it; with P false only F changes. HJ fires for F and
		/// WJ for its room.
		/// </summary>
		public void SR(int F, bool P)
		{
			if (P)
			{
				int num = CM(F, SelbeZo.Data.NodeType.Room);
				using (Dictionary<int, UC>.Enumerator enumerator = scenes.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<int, UC> current = enumerator.Current;
						if (current.Key == F)
						{
							current.Value.BP.D = P;
						}
						else if (CM(current.Key, SelbeZo.Data.NodeType.Room) == num)
						{
							current.Value.BP.D = false;
						}
					}
				}
			}
			else
			{
				KM(F).BP.D = P;
			}
			RaiseHJ(this, new CS(F));
			RaiseWJ(this, new CS(CM(F, SelbeZo.Data.NodeType.Room)));
		}

		/// <summary>
		/// True when any scene of room F has D set.
		/// </summary>
		public bool IR(int F)
		{
			using (Dictionary<int, UC>.Enumerator enumerator = scenes.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<int, UC> current = enumerator.Current;
					if (CM(current.Key, SelbeZo.Data.NodeType.Room) == F)
					{
						if (current.Value.BP.D)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		public bool AR(int F)
		{
			return false;
		}

		/// <summary>
		/// Same one-per-room rule as SR, for flag C.
		/// </summary>
		public void RR(int F, bool P)
		{
			if (P)
			{
				int num = CM(F, SelbeZo.Data.NodeType.Room);
				using (Dictionary<int, UC>.Enumerator enumerator = scenes.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<int, UC> current = enumerator.Current;
						if (current.Key == F)
						{
							current.Value.BP.C = P;
						}
						else if (CM(current.Key, SelbeZo.Data.NodeType.Room) == num)
						{
							current.Value.BP.C = false;
						}
					}
				}
			}
			else
			{
				KM(F).BP.C = P;
			}
			RaiseHJ(this, new CS(F));
			RaiseWJ(this, new CS(CM(F, SelbeZo.Data.NodeType.Room)));
		}

		public bool TR(int F)
		{
			using (Dictionary<int, UC>.Enumerator enumerator = scenes.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<int, UC> current = enumerator.Current;
					if (CM(current.Key, SelbeZo.Data.NodeType.Room) == F)
					{
						if (current.Value.BP.C)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		public void WR(int F, HJ P)
		{
			UC uC = scenes[F];
		}

		/// <summary>
		/// An unknown id throws KeyNotFoundException from the indexer rather than returning null.
		/// </summary>
		public HJ QR(int F)
		{
			UC uC = scenes[F];
			if (uC != null && uC.BP.S != null)
			{
				return uC.BP.S;
			}
			return null;
		}

		/// <summary>
		/// Re-applies each scene's D and C through SR and RR. Where several scenes of a room have a
		/// flag set, the first in dictionary order keeps it: its SR clears the others, which are
		/// then passed false.
		/// </summary>
		public void HR()
		{
			using (Dictionary<int, UC>.Enumerator enumerator = scenes.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<int, UC> current = enumerator.Current;
					SR(current.Key, current.Value.BP.D);
					RR(current.Key, current.Value.BP.C);
				}
			}
		}

		public void VR()
		{
		}

		public void ER(int F)
		{
			UC uC = scenes[F];
			int num = CM(F, SelbeZo.Data.NodeType.Room);
			W w = rooms[num];
		}

		/// <summary>
		/// Raised with a room id by YR when HP changed.
		/// </summary>
		public event System.EventHandler<CS> VJ
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.vjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.vjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.vjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.vjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseVJ(int F)
		{
			if (this.vjHandler != null)
			{
				this.vjHandler(this, new CS(F));
			}
		}

		/// <summary>
		/// Changes HP on room P and raises VJ only on change, but calls A.CC.RP.EJ for every scene
		/// in any case.
		/// </summary>
		public void YR(bool F, int P)
		{
			W w;
			if (rooms.TryGetValue(P, out w) && w.HP != F)
			{
				w.HP = F;
				RaiseVJ(P);
			}
			using (Dictionary<int, UC>.KeyCollection.Enumerator enumerator = scenes.Keys.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					A.CC.RP.EJ(current);
				}
			}
		}

		/// <summary>
		/// Raised by OR.
		/// </summary>
		public event System.EventHandler<System.EventArgs> EJ
		{
			add
			{
				System.EventHandler<System.EventArgs> eventHandler = this.ejHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.ejHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<System.EventArgs> eventHandler = this.ejHandler;
				System.EventHandler<System.EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<System.EventArgs> value2 = (System.EventHandler<System.EventArgs>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.EventArgs>>(ref this.ejHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		/// <summary>
		/// Sets YP when the room exists and raises EJ either way.
		/// </summary>
		public void OR(int F, float P)
		{
			W w = this.AM(F);
			if (w != null)
			{
				w.YP = P;
			}
			if (this.ejHandler != null)
			{
				this.ejHandler(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// When CJ differs from P, a switch to Illuminance needs RX and one to
		/// IlluminanceAndLuminance needs AX, and a refused switch returns without notice. Otherwise
		/// P is stored in SJ and GJ fires.
		/// </summary>
		public void ZR(int F, SelbeZo.Data.LightingValueOption P)
		{
			W w = this.AM(F);
			if (w != null)
			{
				if (w.CJ != P)
				{
					if (P == SelbeZo.Data.LightingValueOption.Illuminance)
					{
						if (!this.RX(F))
						{
							return;
						}
					}
					else if (P == SelbeZo.Data.LightingValueOption.IlluminanceAndLuminance && !this.AX(F))
					{
						return;
					}
					w.SJ = P;
					this.RaiseGJ(this, new CS(F));
				}
			}
		}

		/// <summary>
		/// Raised with a room id by ZR.
		/// </summary>
		public event System.EventHandler<CS> GJ
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.gjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.gjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.gjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.gjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseGJ(object F, CS P)
		{
			if (this.gjHandler != null)
			{
				this.gjHandler(F, P);
			}
		}

		/// <summary>
		/// Raised with a room id when its image mode or image set changes, by NR and MT.
		/// </summary>
		public event System.EventHandler<CS> YJ
		{
			add
			{
				System.EventHandler<CS> eventHandler = this.yjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.yjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<CS> eventHandler = this.yjHandler;
				System.EventHandler<CS> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<CS> value2 = (System.EventHandler<CS>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<CS>>(ref this.yjHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		private void RaiseYJ(object F, CS P)
		{
			if (this.yjHandler != null)
			{
				this.yjHandler(F, P);
			}
		}

		/// <summary>
		/// Replaces the images of room P with the files in folder F. The accepted file count must
		/// equal the number of luminaires and groups with ZJ set, and each of those needs exactly
		/// one file named after its first image, plus two HM and one VM companions in Advanced
		/// mode. Only then are the room's name, size, mode and value option updated, planes
		/// rescaled, the region reset and luminaire images reloaded.
		/// </summary>
		public void NR(string F, int P)
		{
			string[] files = System.IO.Directory.GetFiles(F);
			int num = 0;
			List<MJ> list = new List<MJ>(this.LX(P));
			list.AddRange(this.XX(P));
			foreach (MJ current in list)
			{
				if (current.ZJ)
				{
					num++;
				}
			}
			SelbeZo.Data.ImageMode imageMode;
			string text;
			string valueKind;
			Size size;
			short count;
			if (!this.UL(files, out imageMode, out text, out valueKind, out size, out count))
			{
				return;
			}
			if ((int)count != num)
			{
				System.Windows.Forms.MessageBox.Show(A.UA.P(A.CA.P(6749)), A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return;
			}
			foreach (MJ current in list)
			{
				if (current.ZJ)
				{
					if (current.NJ.Count > 0)
					{
						string text2 = current.NJ[0].H;
						string[] files2 = System.IO.Directory.GetFiles(F, text2 + A.CA.P(6020));
						if (files2.Length != 1)
						{
							System.Windows.Forms.MessageBox.Show(string.Format(A.UA.P(A.CA.P(6684)), text2), A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
							return;
						}
						if (imageMode == SelbeZo.Data.ImageMode.Advanced)
						{
							files2 = System.IO.Directory.GetFiles(F, A.ZM.VJ.HM(text2, false) + A.CA.P(6020));
							if (files2.Length != 2)
							{
								System.Windows.Forms.MessageBox.Show(string.Format(A.UA.P(A.CA.P(6684)), text2), A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
								return;
							}
							files2 = System.IO.Directory.GetFiles(F, A.ZM.VJ.VM(text2, false));
							if (files2.Length != 1)
							{
								System.Windows.Forms.MessageBox.Show(string.Format(A.UA.P(A.CA.P(6684)), text2), A.UA.P(A.CA.P(1846)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
								return;
							}
						}
					}
				}
			}
			W w = this.AM(P);
			Size uP = w.UP;
			w.NP = text;
			w.UP = size;
			w.BP = imageMode;
			// The A.CA.P(6820) text and the enum name both select IlluminanceAndLuminance; any
			// other kind means Illuminance.
			w.IJ = (valueKind.Equals(A.CA.P(6820)) || valueKind.Equals(SelbeZo.Data.LightingValueOption.IlluminanceAndLuminance.ToString())) ? SelbeZo.Data.LightingValueOption.IlluminanceAndLuminance : SelbeZo.Data.LightingValueOption.Illuminance;
			// Planes are scaled from the old size uP to the new one before the room's region is
			// reset.
			this.RescaleCalculationPlanes(uP, size, P);
			this.RaiseYJ(this, new CS(P));
			w.HP = false;
			w.EP.L = SelbeZo.Data.RegionMode.Polygon;
			w.EP.C.Clear();
			// Corners of the 4-aligned image: 1023 x 767 gives (0, 0), (1019, 0), (1019, 763) and
			// (0, 763).
			w.EP.C.Add(new Point(0, 0));
			w.EP.C.Add(new Point(size.Width - size.Width % 4 - 1, 0));
			w.EP.C.Add(new Point(size.Width - size.Width % 4 - 1, size.Height - size.Height % 4 - 1));
			w.EP.C.Add(new Point(0, size.Height - size.Height % 4 - 1));
			this.FI(P);
			using (List<KL>.Enumerator enumerator3 = this.SM(P, SelbeZo.Data.NodeType.SingleLuminaire).GetEnumerator())
			{
				while (enumerator3.MoveNext())
				{
					KL current2 = enumerator3.Current;
					if (this.TM(current2.W).ZJ && this.TM(current2.W).NJ.Count > 0)
					{
						this.ReloadLuminaireImage(F, current2);
					}
				}
			}
			using (List<KL>.Enumerator enumerator4 = this.SM(P, SelbeZo.Data.NodeType.LuminaireGroup).GetEnumerator())
			{
				while (enumerator4.MoveNext())
				{
					KL current3 = enumerator4.Current;
					if (this.TM(current3.W).ZJ && this.TM(current3.W).NJ.Count > 0)
					{
						this.ReloadLuminaireImage(F, current3);
					}
				}
			}
			this.RaiseSP(this, new CS(P));
		}

		private void RescaleCalculationPlanes(Size F, Size P, int J)
		{
			List<LS> list = this.CX(J);
			using (List<LS>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					LS current = enumerator.Current;
					PP.RescaleRegion(F, P, current.FP);
				}
			}
		}

		/// <summary>
		/// Scales region J from size F to size P with truncating integer arithmetic, so x 301 going
		/// from width 1000 to 500 becomes 150. F must have non-zero width and height.
		/// </summary>
		private static void RescaleRegion(Size F, Size P, IM J)
		{
			if (J.L == SelbeZo.Data.RegionMode.Rectangle)
			{
				J.D = new System.Drawing.Rectangle(J.D.Left * P.Width / F.Width, J.D.Top * P.Height / F.Height, J.D.Width * P.Width / F.Width, J.D.Height * P.Height / F.Height);
				return;
			}
			List<Point> list = new List<Point>();
			foreach (Point current in J.C)
			{
				list.Add(new Point(current.X * P.Width / F.Width, current.Y * P.Height / F.Height));
			}
			J.C.Clear();
			J.C.AddRange(list);
		}

		/// <summary>
		/// Takes the first file in F named after the luminaire's first image plus the A.CA.P(6020)
		/// text and sets it through BL, which gives the image a new id.
		/// </summary>
		private void ReloadLuminaireImage(string F, KL P)
		{
			MJ mJ = this.TM(P.W);
			string text = Directory.GetFiles(F, mJ.NJ[0].H + A.CA.P(6020))[0];
			this.BL(P.W, text);
		}

		/// <summary>
		/// Raised by JT.
		/// </summary>
		public event System.EventHandler OJ
		{
			add
			{
				System.EventHandler eventHandler = this.ojHandler;
				System.EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.ojHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler eventHandler = this.ojHandler;
				System.EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.ojHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		/// <summary>
		/// Raises OJ directly, without a separate Raise method.
		/// </summary>
		public void JT()
		{
			if (this.ojHandler != null)
			{
				this.ojHandler(this, new System.EventArgs());
			}
		}

		public void MT(int F, SelbeZo.Data.ImageMode P)
		{
			W w = this.AM(F);
			if (w != null)
			{
				w.BP = P;
				this.RaiseYJ(this, new CS(F));
			}
		}

		/// <summary>
		/// True when the XX setting is on, otherwise only while the active scene is a static scene;
		/// GS does nothing while this is false.
		/// </summary>
		public bool XT
		{
			get
			{
				if (A.HD.W.H.XX)
				{
					return true;
				}
				return this.XM(this.activeSceneId) != null && this.XM(this.activeSceneId).H == SelbeZo.Data.NodeType.StaticScene;
			}
		}

		/// <summary>
		/// Luminaires report QJ, groups report C or true when it is unset, and every other type
		/// gives true.
		/// </summary>
		public bool LT(int F)
		{
			SelbeZo.Data.NodeType nodeType = this.LM(F);
			switch (nodeType)
			{
			case SelbeZo.Data.NodeType.SingleLuminaire:
			case SelbeZo.Data.NodeType.LuminaireGroup:
			case SelbeZo.Data.NodeType.FacadeLuminaire:
				return this.TM(F).QJ;
			case SelbeZo.Data.NodeType.ControlGroup:
			case SelbeZo.Data.NodeType.FacadeControlGroup:
			{
				bool? c = this.ZM(F).C;
				return c.HasValue ? c.Value : true;
			}
			default:
				return true;
			}
		}

		public bool DT
		{
			get
			{
				return this.IM.TP.ej;
			}
		}

		/// <summary>
		/// True when both ids are OS luminaires linked to the same library entry, or the same OS
		/// twice.
		/// </summary>
		public bool CT(int F, int P)
		{
			OS oS = this.EM(F);
			OS oS2 = this.EM(P);
			if (oS == null || oS2 == null)
			{
				return false;
			}
			if (F == P)
			{
				return true;
			}
			return oS.TX == oS2.TX;
		}

		/// <summary>
		/// Ascending id order for DM.
		/// </summary>
		private static int CompareNodeIds(KL F, KL P)
		{
			return F.W - P.W;
		}

		/// <summary>
		/// Ascending time; ED and OD use separate delegates with this same ordering.
		/// </summary>
		private static int CompareDaylightTimes(DI F, DI P)
		{
			return Comparer<long>.Default.Compare(F.T.Ticks, P.T.Ticks);
		}

		private static int CompareDaylightTimesOnChange(DI F, DI P)
		{
			return Comparer<long>.Default.Compare(F.T.Ticks, P.T.Ticks);
		}

		/// <summary>
		/// Key type for ancestorCache, holding a node id and a node type; Equals compares two keys
		/// through ZT.P and OT.P.
		/// </summary>
		internal struct O
		{
			private int id;
			private SelbeZo.Data.NodeType type;

			public int Id
			{
				get
				{
					return this.id;
				}
				set
				{
					this.id = value;
				}
			}

			public SelbeZo.Data.NodeType Type
			{
				get
				{
					return this.type;
				}
				set
				{
					this.type = value;
				}
			}

			public override bool Equals(object obj)
			{
				if (obj is PP.O)
				{
					PP.O other = (PP.O)obj;
					if (ZT.P(ref this) == ZT.P(ref other))
					{
						return OT.P(ref this) == OT.P(ref other);
					}
					return false;
				}
				return false;
			}
		}

		/// <summary>
		/// Shared by all columns of one GS call; Sum holds the running total until GS divides it,
		/// and Owner is the object locked while updating.
		/// </summary>
		private sealed class PlaneStatistics
		{
			public float Min;
			public float Max;
			public float Sum;
			public PP Owner;
		}

		/// <summary>
		/// Count grows by one per masked pixel; Top and Bottom are the polygon's row range, Bottom
		/// excluded.
		/// </summary>
		private sealed class PolygonBounds
		{
			public int Count;
			public int Top;
			public int Bottom;
		}

		/// <summary>
		/// Points into the locked mask bitmap and is valid only until GS unlocks and disposes it.
		/// </summary>
		private sealed class PixelBuffer
		{
			public unsafe byte* Pixels;
		}

		/// <summary>
		/// Per-call state for the polygon scan: Values points at four floats per pixel of the value
		/// image, and the three weights combine three of them.
		/// </summary>
		private sealed class PlaneColumnWorker
		{
			public PP.PixelBuffer Mask;
			public PP.PolygonBounds Bounds;
			public PP.PlaneStatistics Stats;
			public unsafe float* Values;
			public int Stride;
			public float WeightA;
			public float WeightB;
			public float WeightC;

			/// <summary>
			/// Scans rows Top to Bottom - 1 of column x. A masked pixel's value is WeightA times
			/// float 3 plus WeightB times float 2 plus WeightC times float 1; floats 10, 20 and 30
			/// at indices 1 to 3 with weights 0.2, 0.7 and 0.1 give 6 + 14 + 1 = 21. The lock
			/// covers min, max, sum and count together.
			/// </summary>
			public unsafe void ProcessColumn(int x)
			{
				for (int y = this.Bounds.Top; y < this.Bounds.Bottom; y++)
				{
					if (this.Mask.Pixels[4 * (x + y * this.Stride) + 2] != 0)
					{
						float* pixel = this.Values + 4 * (x + y * this.Stride);
						float value = this.WeightA * pixel[3] + this.WeightB * pixel[2] + this.WeightC * pixel[1];
						lock (this.Stats.Owner)
						{
							if (value > this.Stats.Max)
							{
								this.Stats.Max = value;
							}
							if (value < this.Stats.Min)
							{
								this.Stats.Min = value;
							}
							this.Stats.Sum += value;
							this.Bounds.Count++;
						}
					}
				}
			}
		}
    }
}
