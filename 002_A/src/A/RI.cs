using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Luminaire library entry of a facade: the photometry (an LDT or VALTAREL file read through
	/// T) and the luminaire settings that the facade luminaires (OS) built from it share.
	/// </summary>
	public sealed class RI
	{
		private T photometry = new T();
		private List<TS> channels = new List<TS>();

		/// <summary>
		/// Starts like a new room luminaire: white, the current colour setting, one channel.
		/// </summary>
		public RI()
		{
			PP = YJ.H();
			TS channel = new TS();
			channel.SP = (float)PP.T / 255f;
			channel.IP = (float)PP.W / 255f;
			channel.AP = (float)PP.Q / 255f;
			channels.Add(channel);
		}

		public T JP
		{
			get { return photometry; }
		}

		/// <summary>Node id linked to this entry; -1 when unset.</summary>
		public int C { get; set; } = -1;

		/// <summary>Flux and power: those of the photometry, which the project file keeps.</summary>
		public float T
		{
			get { return photometry.XP != null ? (float)photometry.XP.Data.TotalLuminousFlux : flux; }
			set { flux = value; if (photometry.XP != null) photometry.XP.Data.TotalLuminousFlux = value; }
		}

		public float W
		{
			get { return photometry.XP != null ? (float)photometry.XP.Data.Power : power; }
			set { power = value; if (photometry.XP != null) photometry.XP.Data.Power = value; }
		}

		private float flux, power;

		public SelbeZo.Data.LuminaireType Q { get; set; } = SelbeZo.Data.LuminaireType.White;

		public bool H { get; set; } = true;

		public string O { get; set; } = CA.P(44619);

		public float K { get; set; } = 1f;

		public int U { get; set; } = 2700;

		public int FP { get; set; } = 6500;

		public YJ PP { get; set; }

		public List<TS> N
		{
			get { return channels; }
		}

		/// <summary>
		/// Reads the photometry file; its flux and power become the entry's values.
		/// </summary>
		public void D(string path)
		{
			photometry.Load(path);
		}

		/// <summary>
		/// Adds a facade luminaire of this entry (nodeId) to the facade roomId and returns its node
		/// id; it stands as far from the facade as the entry's photometry places it (T.Load). The
		/// scene id is not needed: the caller adds the light to the scene.
		/// </summary>
		public int DP(int roomId, int sceneId, int nodeId)
		{
			int id = A.PP.JM.NX(roomId, SelbeZo.Data.NodeType.FacadeLuminaire, nodeId);
			A.PP.JM.EM(id).OM.MP = photometry.MP;
			return id;
		}
	}
}
