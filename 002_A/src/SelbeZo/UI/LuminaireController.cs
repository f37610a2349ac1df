/*
 * Builds a WinForms panel of channel sliders for one luminaire or control group on one facade,
 * choosing the sliders' count, colours, ranges and layout from the node's luminaire type. The
 * constructor reads the node from DataManager and calls CreateChannels. The Update methods then
 * fill values, swatch colours, ranges and linkage flags from the facade's matching Luminaires
 * entry. Slider edits go out through Mediator setters keyed by facade ID, node ID and channel
 * index, while DataManager, Mediator and AppSettings events come back in and rerun the same build
 * and update steps. The order of m_Channels defines each channel index, so CreateChannels must run
 * before any Update method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SelbeZo.Data;
using SelbeZo.Controls;
using ControlGroup = A.RD;
using SettingKind = SelbeZo.UI.SettingType;
using ProjectNode = A.KL;
using NodeEventArgs = A.CS;
using FacadeNodeEventArgs = A.CL;
using RgbColor = System.Drawing.Color;

namespace SelbeZo.UI
{
	public partial class LuminaireController : System.Windows.Forms.UserControl
	{
		#region Fields
		/// <summary>
		/// Facade whose Luminaires list holds this node's levels and enabled and expanded flags;
		/// every lookup scans that list for the first entry whose NodeID equals m_nNodeID.
		/// </summary>
		private int m_nFacadeID;
		private int m_nNodeID;
		/// <summary>
		/// True when the node is read as a Luminaire, false when read as a ControlGroup; this
		/// decides which DataManager getter the build and range code calls.
		/// </summary>
		private bool m_bLuminaireNode;
		/// <summary>
		/// Set for RGBW nodes, which get one slider per emitter or group channel, with no separate
		/// intensity slider and no expand box.
		/// </summary>
		private bool m_bPALT;
		/// <summary>
		/// Tunable white nodes get exactly two sliders: colour temperature at index 0 and intensity
		/// at index 1.
		/// </summary>
		private bool m_bTunableWhite;
		/// <summary>
		/// Raised from OnLuminaireGroupMouseClick with this control's facade and node IDs.
		/// </summary>
		public System.EventHandler<FacadeNodeEventArgs> LuminaireSelected;
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.Misc.UltraExpandableGroupBox m_LuminaireGroup;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel m_LuminaireGroupPanel;
		/// <summary>
		/// Per-node enable box; its state is sent to Mediator.SetLuminaireEnabled and gates the
		/// labels and linkage flags in UpdateChannelFlags.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor m_LuminaireEnableChannels;
		/// <summary>
		/// Its background shows the mixed colour computed in UpdateChannelLevel, and its width
		/// spans the colour sliders.
		/// </summary>
		private Infragistics.Win.Misc.UltraLabel m_LuminaireName;
		/// <summary>
		/// Its background shows the grey level of the intensity slider.
		/// </summary>
		private Infragistics.Win.Misc.UltraLabel m_ChannelLevel;
		/// <summary>
		/// When checked, the colour sliders are laid out next to intensity; when unchecked, only
		/// intensity shows. Its state is stored in the facade entry's ChannelsExpanded.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor m_LuminaireGroupEnableChannels;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Editors in channel-index order; an editor's position here is the index sent to Mediator
		/// and read from ChannelLevels, so the insertion order in CreateChannels matters.
		/// </summary>
		private List<IChannelEditor> m_Channels = new List<IChannelEditor>();
		#endregion

		#region Constructors
		public LuminaireController( int nFacadeID, int nNodeID )
		{
			// The designer controls must exist before the code below touches the labels, check
			// boxes or group box.
			InitializeComponent();
			m_nFacadeID = nFacadeID;
			m_nNodeID = nNodeID;
			LuminaireType nType;
			// The node type decides whether the luminaire type comes from a Luminaire or from a
			// ControlGroup record.
			NodeType trNodeType = DataManager.Instance.GetNodeType( m_nNodeID );
			if( trNodeType == NodeType.SingleLuminaire ||
				trNodeType == NodeType.LuminaireGroup ||
				trNodeType == NodeType.FacadeLuminaire )
			{
				Luminaire trLuminaire = DataManager.Instance.GetLuminaire( m_nNodeID );
				nType = trLuminaire.Type;
				m_bLuminaireNode = true;
			}
			else if( trNodeType == NodeType.ControlGroup ||
				trNodeType == NodeType.FacadeControlGroup )
			{
				ControlGroup trNode = DataManager.Instance.GetControlGroup( m_nNodeID );
				nType = trNode.Type;
				m_bLuminaireNode = false;
			}
			else
			{
				// We've recieved an invalid NodeID, this should never happen.
				return;
			}
			// Only the five node types above reach this line; any other type returned early with
			// no channels and no event subscriptions. m_bPALT keeps its default of false unless
			// the type is RGBW.
			if( nType == LuminaireType.RGBW )
				m_bPALT = true;
			m_bTunableWhite = (nType == LuminaireType.TunableWhite);
			// Must follow the flag assignments, because CreateChannels reads m_bPALT,
			// m_bTunableWhite and m_bLuminaireNode to choose the sliders.
			CreateChannels();
			// A plain ControlGroup is excluded here while FacadeControlGroup is included; both
			// lookups run because either one may return null for the node.
			if( trNodeType == NodeType.SingleLuminaire ||
				trNodeType == NodeType.LuminaireGroup ||
				trNodeType == NodeType.FacadeLuminaire ||
				trNodeType == NodeType.FacadeControlGroup )
			{
				Luminaire trLuminaire = DataManager.Instance.GetLuminaire( m_nNodeID );
				ControlGroup trNode = DataManager.Instance.GetControlGroup( m_nNodeID );
				if( nType == LuminaireType.RGBW )
				{
					foreach( IChannelEditor trChannel in m_Channels )
					{
						// A channel is marked as a group member when the luminaire is linked or
						// the group's nullable Linked is true; a null Linked counts as unlinked.
						trChannel.VGroupMember = (trLuminaire!=null && trLuminaire.Linked ||
							(trNode!=null && trNode.Linked!=null && trNode.Linked.Value));
					}
				}
				else
				{
					// For non-RGBW nodes, only the last editor carries the linkage mark. In every
					// such layout CreateChannels builds, that editor is the intensity slider.
					IChannelEditor trChan = m_Channels[m_Channels.Count - 1];
					trChan.VGroupMember = (trLuminaire!=null && trLuminaire.Linked ||
						(trNode!=null && trNode.Linked!=null && trNode.Linked.Value));
				}
			}
			A.UC trFacade = DataManager.Instance.GetFacade( m_nFacadeID );
			if( trFacade != null )
			{
				foreach( A.PJ trLuminaire in trFacade.Luminaires )
				{
					if( trLuminaire.NodeID == m_nNodeID )
					{
						// Tunable white skips the restore because CreateChannels already forced
						// the box checked for that layout.
						if( m_bTunableWhite == false )
							m_LuminaireGroupEnableChannels.Checked = trLuminaire.ChannelsExpanded;
						break;
					}
				}
			}
			// CreateChannels lays out the expanded form. An unchecked box needs
			// EnableLuminaireGroupOnly to move the intensity label, clamp and box to their
			// collapsed positions.
			if( m_LuminaireGroupEnableChannels.Checked == false )
				EnableLuminaireGroupOnly();
			// Values are loaded before the swatches that are computed from them, then ranges and
			// linkage flags are applied.
			UpdateFacadeName();
			UpdateChannels();
			UpdateChannelLevel();
			UpdateChannelRanges();
			UpdateChannelFlags();
			// These subscriptions go to application-wide singletons and are removed in Dispose;
			// otherwise the singletons would keep referencing and calling into a disposed control.
			DataManager.Instance.NodeNameChanged += new System.EventHandler<NodeEventArgs>( OnVLNodeNameChanged );
			DataManager.Instance.NodeLuminairesChanged += new System.EventHandler<NodeEventArgs>( OnVLNodeLuminairesChanged );
			DataManager.Instance.NodeLinkChanged += new System.EventHandler<NodeEventArgs>( OnVLNodeLinkChanged );
			Mediator.Instance.LuminaireLevelsChanged += new System.EventHandler<FacadeNodeEventArgs>( OnLuminaireLevelsChanged );
			Mediator.Instance.FacadeLevelsChanged += new System.EventHandler<FacadeNodeEventArgs>( OnFacadeLevelsChanged );
			AppSettings.Instance.SettingChanged += new System.EventHandler<SettingChangedEventArgs>( OnSettingChanged );
			m_LuminaireGroup.MouseClick += new System.Windows.Forms.MouseEventHandler( OnLuminaireGroupMouseClick );
		}
		#endregion

		#region Public Properties
		public int NodeID
		{
			get { return m_nNodeID; }
		}

		/// <summary>
		/// Write-only header highlight: a yellow gradient when selected, otherwise the same grey
		/// gradient that InitializeComponent assigns.
		/// </summary>
		public bool SelectedLuminaire
		{
			set
			{
				if( value == true )
				{
					m_LuminaireGroup.HeaderAppearance.BackColor = Color.FromArgb( 255, 242, 191 );
					m_LuminaireGroup.HeaderAppearance.BackColor2 = Color.FromArgb( 255, 204, 0 );
				}
				else
				{
					m_LuminaireGroup.HeaderAppearance.BackColor = Color.FromArgb( 221, 221, 221 );
					m_LuminaireGroup.HeaderAppearance.BackColor2 = Color.FromArgb( 144, 144, 144 );
				}
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Rebuilds every editor and sizes the control. Counts: tunable white 2; RGBW luminaire one
		/// per emitter; other luminaires 4; RGBW group its ChannelCount; VirtualRGB group 4; any
		/// other group 1. Example: an RGBW luminaire with 5 emitters gets sliders at x = 5, 43, 81,
		/// 119, 157, and an expanded width of 38*5+10 = 200.
		/// </summary>
		private void CreateChannels()
		{
			int nChannels = 0;
			if( m_bTunableWhite == true )
				nChannels = 2;
			else if( m_bLuminaireNode == true )
			{
				Luminaire trLum = DataManager.Instance.GetLuminaire( m_nNodeID );
				if( m_bPALT == true )
					nChannels = trLum.Emitters.Count;
				else
					nChannels = 4;
			}
			else
			{
				ControlGroup trGroup = DataManager.Instance.GetControlGroup( m_nNodeID );
				if( m_bPALT == true )
					nChannels = trGroup.ChannelCount;
				else if( trGroup.Type == LuminaireType.VirtualRGB )
					nChannels = 4;
				else
					nChannels = 1;
			}
			// Old editors are removed from the panel and disposed before the list is cleared, so a
			// rebuild after a type or settings change leaves none behind.
			foreach( IChannelEditor trChannel in m_Channels )
			{
				m_LuminaireGroupPanel.Controls.Remove( trChannel as UserControl );
				(trChannel as UserControl).Dispose();
			}
			m_Channels.Clear();
			// Zero channels, such as an RGBW node without emitters or group channels, leaves the
			// list empty and skips layout entirely.
			if( nChannels == 0 )
				return;
			if( m_bTunableWhite == true )
			{
				// Temperature limits come from the luminaire itself, or for a group from its first
				// member; with neither, the range falls back to 2700 K to 6500 K.
				Luminaire trLum = DataManager.Instance.GetLuminaire( m_nNodeID );
				if( trLum == null )
				{
					ControlGroup trGroup = DataManager.Instance.GetControlGroup( m_nNodeID );
					if( trGroup != null && trGroup.Members.Count > 0 )
						trLum = DataManager.Instance.GetLuminaire( trGroup.Members[0] );
				}
				TemperatureChannelEditor trTemperature = new TemperatureChannelEditor();
				trTemperature.BackColor = System.Drawing.Color.LightGray;
				trTemperature.DisplayStyle = NumericEditorEx.DisplayStyle.Integer;
				trTemperature.DisplayStyle = NumericEditorEx.DisplayStyle.Kelvin;
				if( trLum != null )
				{
					trTemperature.KelvinHighValue = trLum.MaxColorTemperature;
					trTemperature.KelvinLowValue = trLum.MinColorTemperature;
				}
				else
				{
					trTemperature.KelvinHighValue = 6500f;
					trTemperature.KelvinLowValue = 2700f;
				}
				trTemperature.Location = new System.Drawing.Point(5, 56);
				// The height is the control's height less 81 px, and the top and bottom anchors
				// keep the editor stretching as the control resizes.
				trTemperature.Size = new System.Drawing.Size(41, this.Height-81);
				trTemperature.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
				trTemperature.ChannelAdjustmentChanged += new System.EventHandler(this.OnLuminaireChannelChanged);
				this.m_Channels.Add(trTemperature);
				this.m_LuminaireGroupPanel.Controls.Add(trTemperature);
				// The second editor is intensity at index 1, the index that UpdateChannels and
				// OnLuminaireChannelChanged use.
				ChannelEditor trLevel = new ChannelEditor();
				trLevel.BackColor = System.Drawing.Color.LightGray;
				if( AppSettings.Instance.Preferences.ChannelValueDisplay == ValueDisplay.Percent )
					trLevel.DisplayStyle = NumericEditorEx.DisplayStyle.Percent;
				trLevel.ChannelColor = Color.White;
				trLevel.Location = new System.Drawing.Point(49, 56);
				trLevel.Size = new System.Drawing.Size(32, this.Height-81);
				trLevel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
				trLevel.ChannelAdjustmentChanged += new System.EventHandler(this.OnLuminaireChannelChanged);
				this.m_Channels.Add(trLevel);
				this.m_LuminaireGroupPanel.Controls.Add(trLevel);
			}
			else if( m_bPALT == false && nChannels == 1 )
			{
				// A single-channel group shows only the intensity slider, so the colour swatch is
				// hidden and the expand box is disabled.
				m_LuminaireName.Visible = false;
				m_LuminaireGroupEnableChannels.Enabled = false;
				ChannelEditor trlastChan = new ChannelEditor();
				trlastChan.BackColor = System.Drawing.Color.LightGray;
				trlastChan.ChannelColor = Color.White;
				if( AppSettings.Instance.Preferences.ChannelValueDisplay == ValueDisplay.Percent )
					trlastChan.DisplayStyle = NumericEditorEx.DisplayStyle.Percent;
				trlastChan.Location = new System.Drawing.Point(5, 56);
				trlastChan.Size = new System.Drawing.Size(32, this.Height-81);
				trlastChan.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
				trlastChan.ChannelAdjustmentChanged += new System.EventHandler(this.OnLuminaireChannelChanged);
				this.m_Channels.Add(trlastChan);
				this.m_LuminaireGroupPanel.Controls.Add(trlastChan);
			}
			else
			{
				// Sliders are 32 px wide on a 38 px stride, leaving a 6 px gap; slider i starts at
				// x = 5 + 38*i.
				for (int i = 0; i < nChannels; i++)
				{
					ChannelEditor trTemp = new ChannelEditor();
					trTemp.BackColor = System.Drawing.Color.LightGray;
					if (m_bPALT == true )
					{
						Luminaire trLum = DataManager.Instance.GetLuminaire( m_nNodeID );
						if( AppSettings.Instance.Preferences.ChannelValueDisplay == ValueDisplay.Percent )
							trTemp.DisplayStyle = NumericEditorEx.DisplayStyle.Percent;
						// Only a luminaire node colours each slider from its emitter's RGB; group
						// channels are drawn white.
						if (m_bLuminaireNode == true )
						{
							// Color the levels
							RgbColor trRgb = trLum.Emitters[i].ToRgb();
							trTemp.ChannelColor = Color.FromArgb( trRgb.R, trRgb.G, trRgb.B );
						}
						else
							trTemp.ChannelColor = Color.White;
					}
					else if (i < 3)
					{
						// The three colour sliders follow the RGB display preference and the
						// fourth follows the general channel preference, so their styles can
						// differ.
						if( AppSettings.Instance.Preferences.RgbChannelValueDisplay == ValueDisplay.Percent )
							trTemp.DisplayStyle = NumericEditorEx.DisplayStyle.Percent;
						trTemp.ChannelColor = new Color[]
							{
								Color.Red,
								Color.Lime,
								Color.Blue
							}[i];
					}
					else
					{
						if( AppSettings.Instance.Preferences.ChannelValueDisplay == ValueDisplay.Percent )
							trTemp.DisplayStyle = NumericEditorEx.DisplayStyle.Percent;
						trTemp.ChannelColor = Color.White;
					}
					trTemp.Location = new System.Drawing.Point(5 + 38*i, 56);
					trTemp.Size = new System.Drawing.Size(32, this.Height-81);
					trTemp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
					trTemp.ChannelAdjustmentChanged += new System.EventHandler(this.OnLuminaireChannelChanged);
					this.m_Channels.Add(trTemp);
					this.m_LuminaireGroupPanel.Controls.Add(trTemp);
				}
			}
			// Layout pass: label widths, box positions and the control width depend on the type
			// chosen above.
			if( m_bTunableWhite == true )
			{
				m_ChannelLevel.Visible = true;
				m_LuminaireGroupEnableChannels.Visible = true;
				m_LuminaireGroupEnableChannels.Enabled = true;
				// Tunable white always starts checked, showing the temperature icon on the box.
				m_LuminaireGroupEnableChannels.Checked = true;
				m_LuminaireName.Width = 41;
				m_LuminaireGroupEnableChannels.CheckedAppearance.Image = SelbeZo.Properties.Resources.temperatureCheck;
				m_Channels[0].ClampVisible = true;
				m_Channels[1].ClampVisible = true;
				m_ChannelLevel.Left = 49;
				m_Channels[1].ClampLeft = 49;
				m_LuminaireGroupEnableChannels.Left = 63;
				if( m_LuminaireGroup.Expanded == true )
					this.Width = 92;
			}
			else if( m_bPALT == true )
			{
				m_ChannelLevel.Visible = false;
				m_LuminaireGroupEnableChannels.Visible = false;
				m_LuminaireName.Visible = true;
				// The swatch spans all sliders at 38*n - 6 px, which is 184 px for 5 channels.
				m_LuminaireName.Width = 38*m_Channels.Count - 6;
				if( m_LuminaireGroup.Expanded == true )
					this.Width = 38*m_Channels.Count + 10;
			}
			else if( nChannels > 1 )
			{
				m_ChannelLevel.Visible = true;
				m_LuminaireGroupEnableChannels.Visible = true;
				m_LuminaireGroupEnableChannels.Enabled = true;
				m_LuminaireName.Width = 108;
				// An expanded width of 162 fits all four sliders plus the box; 60 fits the
				// intensity slider alone.
				if( m_LuminaireGroup.Expanded == true )
				{
					if( m_LuminaireGroupEnableChannels.Checked == true )
						this.Width = 162;
					else
						this.Width = 60;
				}
			}
			else
			{
				m_ChannelLevel.Visible = true;
				m_LuminaireGroupEnableChannels.Visible = true;
				m_LuminaireGroupEnableChannels.Checked = false;
				m_LuminaireGroupEnableChannels.Enabled = false;
				// A single-channel group gets a fixed width of 48 px and is forced to its expanded
				// state.
				this.Width = 48;
				m_LuminaireGroup.Expanded = true;
			}
			// Lx projects clear every linkage mark and disable the enable box, so the node's
			// enabled state cannot be toggled here.
			if( DataManager.Instance.ProjectType == ProjectType.LxProject )
			{
				foreach( IChannelEditor trChannel in m_Channels )
				{
					trChannel.VGroupMember = false;
				}
				m_LuminaireEnableChannels.Enabled = false;
			}
		}

		/// <summary>
		/// Copies the node's name into the group box caption and its tooltip; a missing node leaves
		/// both unchanged.
		/// </summary>
		private void UpdateFacadeName()
		{
			ProjectNode trNode = DataManager.Instance.GetNode( m_nNodeID );
			if( trNode != null )
			{
				m_LuminaireGroup.Text = trNode.Name;
				toolTip1.SetToolTip( m_LuminaireGroup, trNode.Name );
			}
		}

		/// <summary>
		/// Copies stored levels from the facade entry into the editors. Tunable white reads
		/// ColorTemperature and Intensity; RGBW copies ChannelLevels; four channels read
		/// Color[0..2] then Intensity; a single channel reads Intensity. With no matching entry
		/// nothing changes.
		/// </summary>
		private void UpdateChannels()
		{
			A.UC trFacade = DataManager.Instance.GetFacade( m_nFacadeID );
			if( trFacade != null )
			{
				foreach( A.PJ trLuminaire in trFacade.Luminaires )
				{
					if( trLuminaire.NodeID == m_nNodeID )
					{
						if( m_bTunableWhite == true )
						{
							m_Channels[0].Value = trLuminaire.ColorTemperature;
							m_Channels[1].Value = trLuminaire.Intensity;
						}
						else if( m_bPALT == true )
						{
							int i = 0;
							// Stops at the shorter list: 3 stored levels against 5 sliders fill
							// sliders 0 to 2 and leave 3 and 4 at their current values.
							while( i < m_Channels.Count && i < trLuminaire.ChannelLevels.Count )
							{
								m_Channels[i].Value = trLuminaire.ChannelLevels[i];
								i++;
							}
						}
						else if( m_Channels.Count == 4 )
						{
							m_Channels[0].Value = trLuminaire.Color[0];
							m_Channels[1].Value = trLuminaire.Color[1];
							m_Channels[2].Value = trLuminaire.Color[2];
							m_Channels[3].Value = trLuminaire.Intensity;
						}
						else
							m_Channels[0].Value = trLuminaire.Intensity;
						m_LuminaireEnableChannels.Checked = trLuminaire.Enabled;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Only Standard projects update linkage flags here. RGBW channels are marked only when the
		/// node is enabled and linked. Other layouts mark every channel when enabled, and the last
		/// (intensity) channel also needs linking. Example: an enabled, unlinked four-channel
		/// luminaire marks channels 0 to 2 but not 3.
		/// </summary>
		private void UpdateChannelFlags()
		{
			if( DataManager.Instance.ProjectType == ProjectType.Standard )
			{
				m_LuminaireName.Enabled = m_LuminaireEnableChannels.Checked;
				m_ChannelLevel.Enabled = m_LuminaireEnableChannels.Checked;
				Luminaire trLum = DataManager.Instance.GetLuminaire( m_nNodeID );
				// When the node is not a luminaire, the ControlGroup record is used; with neither
				// record, channels simply follow the enable box.
				if( trLum == null )
				{
					ControlGroup trNode = DataManager.Instance.GetControlGroup( m_nNodeID );
					if( trNode != null )
					{
						if( trNode.Type == LuminaireType.RGBW )
						{
							foreach( IChannelEditor trChannel in m_Channels )
							{
								trChannel.VGroupMember = m_LuminaireEnableChannels.Checked &&
									(trNode.Linked!=null && trNode.Linked.Value);
							}
						}
						else
						{
							foreach( IChannelEditor trChannel in m_Channels )
							{
								trChannel.VGroupMember = m_LuminaireEnableChannels.Checked;
							}
							// The &= keeps the last channel marked only if it was marked above and
							// the group's nullable Linked is true.
							m_Channels[ m_Channels.Count-1 ].VGroupMember &=
								(trNode.Linked!=null && trNode.Linked.Value);
						}
					}
					else
					{
						foreach( IChannelEditor trChannel in m_Channels )
						{
							trChannel.VGroupMember = m_LuminaireEnableChannels.Checked;
						}
					}
				}
				else
				{
					if( trLum.Type == LuminaireType.RGBW )
					{
						foreach( IChannelEditor trChannel in m_Channels )
						{
							trChannel.VGroupMember = m_LuminaireEnableChannels.Checked &&
								trLum.Linked;
						}
					}
					else
					{
						foreach( IChannelEditor trChannel in m_Channels )
						{
							trChannel.VGroupMember = m_LuminaireEnableChannels.Checked;
						}
						m_Channels[ m_Channels.Count-1 ].VGroupMember &=
							trLum.Linked;
					}
				}
			}
		}

		/// <summary>
		/// Recolours the swatches from the editor values. A value is scaled by 255 and rounded, so
		/// 0.5 gives (int)(127.5+0.5) = 128. Values outside 0 to 1 give a component outside 0 to
		/// 255, which Color.FromArgb rejects with ArgumentException.
		/// </summary>
		private void UpdateChannelLevel()
		{
			if( m_bTunableWhite == true )
			{
				A.UC trFacade = DataManager.Instance.GetFacade( m_nFacadeID );
				if( trFacade != null )
				{
					foreach( A.PJ trLuminaire in trFacade.Luminaires )
					{
						if( trLuminaire.NodeID == m_nNodeID )
						{
							// The level label uses the intensity slider, but the name swatch uses
							// the stored ColorTemperature converted by ColorMath.CctToRgb.
							int nLum = (int)(255f * m_Channels[1].Value + 0.5f);
							m_ChannelLevel.Appearance.BackColor =
								Color.FromArgb( nLum, nLum, nLum );

							int[] rgb = ColorMath.CctToRgb(trLuminaire.ColorTemperature);

							m_LuminaireName.Appearance.BackColor =
								Color.FromArgb(rgb[0], rgb[1], rgb[2]);
							break;
						}
					}
				}
			}
			else if( m_bPALT == true )
			{
				if( m_bLuminaireNode == true )
				{
					Luminaire trLum = DataManager.Instance.GetLuminaire( m_nNodeID );
					if( trLum != null )
					{
						// A scratch entry carries the current slider levels so
						// ChannelMixer.ComputeRgb can mix them with this luminaire; only the first
						// three results are used, truncated rather than rounded.
						A.PJ trTemp = new A.PJ();
						foreach( ChannelEditor trChannel in m_Channels )
							trTemp.ChannelLevels.Add( trChannel.Value );
						float[] rgbw = ChannelMixer.ComputeRgb( trLum, trTemp );

						m_LuminaireName.Appearance.BackColor =
							Color.FromArgb( (int)(255f * rgbw[0]), (int)(255f * rgbw[1]), (int)(255f * rgbw[2]) );
					}
				}
				else
				{
					// For RGBW groups the swatch is the grey average of all channels: 0.2, 0.4 and
					// 0.6 average to 0.4, giving (int)(102+0.5) = 102.
					float fLevel = 0.0f;
					foreach( IChannelEditor trChannel in m_Channels )
						fLevel += trChannel.Value;
					int nLevel = (int)(255f * fLevel / m_Channels.Count + 0.5f);

					m_LuminaireName.Appearance.BackColor =
						Color.FromArgb( nLevel, nLevel, nLevel );
				}
			}
			else
			{
				// In the four-channel layout, index 3 drives the level label and indexes 0 to 2
				// give the RGB swatch.
				if( m_Channels.Count == 4 )
				{
					int nLum = (int) (255f * m_Channels[3].Value + 0.5f);
					m_ChannelLevel.Appearance.BackColor =
						Color.FromArgb( nLum, nLum, nLum );

					int red = (int) (255f * m_Channels[0].Value + 0.5f);
					int grn = (int) (255f * m_Channels[1].Value + 0.5f);
					int blu = (int) (255f * m_Channels[2].Value + 0.5f);
					m_LuminaireName.Appearance.BackColor =
						Color.FromArgb( red, grn, blu );
				}
				else
				{
					int nLum = (int) (255f * m_Channels[0].Value + 0.5f);
					m_ChannelLevel.Appearance.BackColor =
						Color.FromArgb( nLum, nLum, nLum );
				}
			}
		}

		/// <summary>
		/// Sets each editor's range through KelvinLowValue and KelvinHighValue, which here also
		/// hold intensity and colour limits. trEmitter is the first emitter for non-RGBW luminaires
		/// and a freshly built Emitter for control groups. Returns early when the node record is
		/// missing.
		/// </summary>
		private void UpdateChannelRanges()
		{
			LuminaireType nType;
			Emitter trEmitter = new Emitter();
			if( m_bLuminaireNode == true )
			{
				Luminaire trLum = DataManager.Instance.GetLuminaire( m_nNodeID );
				if( trLum == null )
					return;
				nType = trLum.Type;
				if( m_bPALT == false )
					trEmitter = trLum.Emitters[0];
			}
			else
			{
				ControlGroup trCGroup = DataManager.Instance.GetControlGroup( m_nNodeID );
				if( trCGroup == null )
					return;
				nType = trCGroup.Type;
			}
			switch( nType )
			{
				case LuminaireType.TunableWhite:
					// Only luminaires overwrite the temperature range; groups keep the range
					// CreateChannels took from their first member or the 2700 to 6500 K fallback.
					if( m_bLuminaireNode == true )
					{
						Luminaire trLum1 = DataManager.Instance.GetLuminaire( m_nNodeID );
						m_Channels[0].KelvinLowValue = trLum1.MinColorTemperature;
						m_Channels[0].KelvinHighValue = trLum1.MaxColorTemperature;
					}
					m_Channels[1].KelvinLowValue = trEmitter.MinIntensity;
					m_Channels[1].KelvinHighValue = trEmitter.MaxIntensity;
					break;
				case LuminaireType.White:
				case LuminaireType.Colored:
					if( m_Channels.Count == 4 )
					{
						// Low equals high for the three colour sliders, so each range is the
						// single value of the emitter's colour component.
						m_Channels[0].KelvinLowValue = trEmitter.Red;
						m_Channels[0].KelvinHighValue = trEmitter.Red;
						m_Channels[1].KelvinLowValue = trEmitter.Green;
						m_Channels[1].KelvinHighValue = trEmitter.Green;
						m_Channels[2].KelvinLowValue = trEmitter.Blue;
						m_Channels[2].KelvinHighValue = trEmitter.Blue;
						m_Channels[3].KelvinLowValue = trEmitter.MinIntensity;
						m_Channels[3].KelvinHighValue = trEmitter.MaxIntensity;
					}
					else
					{
						m_Channels[0].KelvinLowValue = trEmitter.MinIntensity;
						m_Channels[0].KelvinHighValue = trEmitter.MaxIntensity;
					}
					break;
				case LuminaireType.RGBW:
					if( m_bLuminaireNode == true )
					{
						Luminaire trLum2 = DataManager.Instance.GetLuminaire( m_nNodeID );
						if( trLum2 != null )
						{
							for( int i = 0; i < m_Channels.Count; ++i )
							{
								m_Channels[i].KelvinLowValue = trLum2.Emitters[i].MinIntensity;
								m_Channels[i].KelvinHighValue = trLum2.Emitters[i].MaxIntensity;
								RgbColor trRGB = trLum2.Emitters[i].ToRgb();
								m_Channels[i].ChannelColor = Color.FromArgb( trRGB.R, trRGB.G, trRGB.B );
							}
						}
					}
					else
					{
						// RGBW groups give every channel the range 0 to 1.
						for( int i = 0; i < m_Channels.Count; ++i )
						{
							m_Channels[i].KelvinLowValue = 0.0f;
							m_Channels[i].KelvinHighValue = 1.0f;
						}
					}
					break;
				case LuminaireType.VirtualRGB:
					m_Channels[0].KelvinLowValue = trEmitter.RedMin;
					m_Channels[0].KelvinHighValue = trEmitter.RedMax;
					m_Channels[1].KelvinLowValue = trEmitter.GreenMin;
					m_Channels[1].KelvinHighValue = trEmitter.GreenMax;
					m_Channels[2].KelvinLowValue = trEmitter.BlueMin;
					m_Channels[2].KelvinHighValue = trEmitter.BlueMax;
					m_Channels[3].KelvinLowValue = trEmitter.MinIntensity;
					m_Channels[3].KelvinHighValue = trEmitter.MaxIntensity;
					break;
			}
		}

		/// <summary>
		/// Applies the layout for the expand box's state, and changes width only while expanded.
		/// Tunable white: checked shows the temperature slider and swatch at width 92; unchecked
		/// leaves intensity at 60. Other non-RGBW layouts: checked places the intensity controls at
		/// x = 119 (38*3+5) with width 162; unchecked moves them to 12 with width 60. RGBW nodes
		/// are untouched.
		/// </summary>
		private void EnableLuminaireGroupOnly()
		{
			if (m_bTunableWhite == true)
			{
				if (m_LuminaireGroupEnableChannels.Checked == true)
				{
					m_LuminaireName.Visible = true;
					m_Channels[0].ClampVisible = true;
					m_Channels[1].ClampVisible = true;
					m_ChannelLevel.Left = 49; // standard left = 12
					m_Channels[1].ClampLeft = 49; // standard left = 12
					m_LuminaireGroupEnableChannels.Left = 63; // standard = 31
					if( m_LuminaireGroup.Expanded == true )
						this.Width = 92;
				}
				else
				{
					m_LuminaireName.Visible = false;
					m_Channels[0].ClampVisible = false;
					m_Channels[1].ClampVisible = true;
					m_ChannelLevel.Left = 12; // standard left = 12
					m_Channels[1].ClampLeft = 12; // standard left = 12
					m_LuminaireGroupEnableChannels.Left = 31; // standard = 31
					if( m_LuminaireGroup.Expanded == true )
						this.Width = 60;
				}
			}
			else if (m_bPALT == false)
			{
				// This branch indexes four editors. The single-channel layout never reaches it,
				// because CreateChannels unchecks and disables the box there.
				if (m_LuminaireGroupEnableChannels.Checked)
				{
					m_LuminaireName.Visible = true;
					m_Channels[0].ClampVisible = true;
					m_Channels[1].ClampVisible = true;
					m_Channels[2].ClampVisible = true;
					m_ChannelLevel.Left = 119; // 38 * 3 + 5
					m_Channels[3].ClampLeft = 119; // 38 * 3 + 5
					m_LuminaireGroupEnableChannels.Left = 133; // standard = 31
					if( m_LuminaireGroup.Expanded == true )
						this.Width = 162;
				}
				else if (m_Channels.Count == 4)
				{
					m_LuminaireName.Visible = false;
					m_Channels[0].ClampVisible = false;
					m_Channels[1].ClampVisible = false;
					m_Channels[2].ClampVisible = false;
					m_ChannelLevel.Left = 12;
					m_Channels[3].ClampLeft = 12;
					m_LuminaireGroupEnableChannels.Left = 31;
					if( m_LuminaireGroup.Expanded == true )
						this.Width = 60;
				}
				else
				{
					m_LuminaireName.Visible = false;
					m_ChannelLevel.Left = 12;
					m_Channels[0].ClampLeft = 12;
					m_LuminaireGroupEnableChannels.Left = 31;
					if( m_LuminaireGroup.Expanded == true )
						this.Width = 60;
				}
				
				// Stores the box state in the facade entry so the constructor can restore it; the
				// tunable white branch does not store it.
				A.UC trFacade = DataManager.Instance.GetFacade( m_nFacadeID );
				if( trFacade != null )
				{
					foreach( A.PJ trLuminaire in trFacade.Luminaires )
					{
						if( trLuminaire.NodeID == m_nNodeID )
						{
							trLuminaire.ChannelsExpanded = m_LuminaireGroupEnableChannels.Checked;
							break;
						}
					}
				}
			}
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Linkage flags depend on this box, so they are recomputed before the new enabled state is
		/// sent to the Mediator.
		/// </summary>
		private void OnLuminaireEnableChannelsCheckedChanged(object sender, System.EventArgs e)
		{
			UpdateChannelFlags();
			Mediator.Instance.SetLuminaireEnabled( m_nFacadeID, m_nNodeID, m_LuminaireEnableChannels.Checked );
		}

		/// <summary>
		/// This function handles the callback when any of the luminaire channels are changed,
		/// either by user input, or linkage adjustments.
		/// 
		/// Calls the Mediator to update the luminaire node and linked luminaires in memory.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnLuminaireChannelChanged(object sender, System.EventArgs e)
		{
			// Swatches are recomputed and repainted at once from the editor values, before the
			// Mediator call.
			UpdateChannelLevel();
			this.Update();
			// The sender's position in m_Channels is the channel index. Tunable white maps 0 to
			// temperature, truncated to int, and 1 to intensity. RGBW sends the index as a channel
			// level. The four-channel layout sends 0 to 2 as colour channels and 3 as intensity.
			int nIndex = m_Channels.IndexOf( (IChannelEditor)sender );
			float fValue = ((IChannelEditor)sender).Value;
			if( m_bTunableWhite == true )
			{
				if( nIndex == 0 )
					Mediator.Instance.SetColorTemperature( m_nFacadeID, m_nNodeID, (int) fValue );
				else
					Mediator.Instance.SetIntensity( m_nFacadeID, m_nNodeID, fValue );
			}
			else if( m_bPALT == true )
			{
				Mediator.Instance.SetChannelLevel( m_nFacadeID, m_nNodeID, nIndex, fValue );
			}
			else
			{
				if( m_Channels.Count == 4 )
				{
					if( nIndex == 3)
						Mediator.Instance.SetIntensity( m_nFacadeID, m_nNodeID, fValue );
					else
						Mediator.Instance.SetColorChannel( m_nFacadeID, m_nNodeID, nIndex, fValue );
				}
				else
					Mediator.Instance.SetIntensity( m_nFacadeID, m_nNodeID, fValue );
			}
		}

		/// <summary>
		/// Expanded: the caption sits on top at the far side, and the width comes from the layout
		/// (38*n+10 for RGBW, otherwise 162 or 60). Collapsed: the caption moves to the left edge
		/// and the control shrinks to a 20 px strip.
		/// </summary>
		private void OnExpandedStateChanged(object sender, System.EventArgs e)
		{
			if( m_LuminaireGroup.Expanded == true )
			{
				m_LuminaireGroup.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
				m_LuminaireGroup.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Far;
				if( m_bPALT == true )
					this.Width = 38*m_Channels.Count + 10;
				else if( m_LuminaireGroupEnableChannels.Checked == true )
					this.Width = 162;
				else
					this.Width = 60;
			}
			else
			{
				m_LuminaireGroup.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.LeftInsideBorder;
				m_LuminaireGroup.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Center;
				this.Width = 20;
			}
		}

		private void OnLuminaireGroupPanelClicked(object sender, System.EventArgs e)
		{
			// Moves keyboard focus to this control when empty panel space is clicked.
			this.Focus();
		}

		private void OnLuminairePanelClicked(object sender, System.EventArgs e)
		{
			this.Focus();
		}

		private void OnLuminaireGroupEnableChannelsCheckedChanged(object sender, System.EventArgs e)
		{
			EnableLuminaireGroupOnly();
		}

		private void OnLuminaireGroupMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Selection fires for any click while collapsed, and while expanded only for clicks
			// outside the content panel, such as on the header.
			Control trChild = m_LuminaireGroup.GetChildAtPoint( e.Location );
			if( m_LuminaireGroup.Expanded == false || trChild != this.m_LuminaireGroupPanel )
			{
				LuminaireSelected( this, new FacadeNodeEventArgs( this.m_nFacadeID, this.m_nNodeID ) );
			}
		}

		private void OnVLNodeNameChanged(object sender, NodeEventArgs e)
		{
			// Each node handler filters on this node's ID, because every controller receives the
			// same events.
			if( e.NodeID == this.m_nNodeID )
				UpdateFacadeName();
		}

		private void OnVLNodeLinkChanged(object sender, NodeEventArgs e)
		{
			if( e.NodeID == this.m_nNodeID )
				UpdateChannelFlags();
		}

		/// <summary>
		/// A luminaire is rebuilt only when it switches to or from RGBW, or when its emitter count
		/// no longer matches the slider count; otherwise only ranges, values and swatches refresh.
		/// Control groups are always rebuilt, and both type flags are re-read.
		/// </summary>
		private void OnVLNodeLuminairesChanged(object sender, NodeEventArgs e)
		{
			if( e.NodeID == m_nNodeID )
			{
				if( m_bLuminaireNode == true )
				{
					Luminaire trLum = DataManager.Instance.GetLuminaire( m_nNodeID );
					if( trLum != null )
					{
						bool bPALT = trLum.Type == LuminaireType.RGBW;
						if( bPALT != m_bPALT || bPALT && trLum.Emitters.Count != m_Channels.Count )
						{
							m_bPALT = bPALT;
							CreateChannels();
							EnableLuminaireGroupOnly();
						}
						UpdateChannelRanges();
						UpdateChannels();
						UpdateChannelLevel();
						this.Update();
					}
				}
				else
				{
					ControlGroup trGroup = DataManager.Instance.GetControlGroup( m_nNodeID );
					if( trGroup != null )
					{
						bool bPALT = trGroup.Type == LuminaireType.RGBW;
						m_bPALT = bPALT;
						m_bTunableWhite = (trGroup.Type == LuminaireType.TunableWhite);
						CreateChannels();
						EnableLuminaireGroupOnly();
						UpdateChannelRanges();
						UpdateChannels();
						UpdateChannelLevel();
						this.Update();
					}
				}
			}
		}

		private void OnLuminaireLevelsChanged(object sender, FacadeNodeEventArgs e)
		{
			// Reloads values and swatches only for this facade and node pair.
			if( e.FacadeID == m_nFacadeID && e.NodeID == m_nNodeID )
			{
				UpdateChannels();
				UpdateChannelLevel();
				this.Update();
			}
		}

		private void OnFacadeLevelsChanged(object sender, FacadeNodeEventArgs e)
		{
			if( e.FacadeID == m_nFacadeID && e.NodeID == m_nNodeID )
			{
				UpdateChannels();
				UpdateChannelLevel();
				this.Update();
			}
		}

		/// <summary>
		/// Display style is fixed when an editor is created, so changing either value-display
		/// preference rebuilds all editors, then reapplies the collapsed layout, values, swatches
		/// and ranges.
		/// </summary>
		private void OnSettingChanged(object sender, SettingChangedEventArgs e)
		{
			if( e.Setting == SettingKind.ChannelValueDisplay || e.Setting == SettingKind.RgbChannelValueDisplay )
			{
				CreateChannels();
				if( m_LuminaireGroupEnableChannels.Checked == false )
					EnableLuminaireGroupOnly();
				UpdateChannels();
				UpdateChannelLevel();
				UpdateChannelRanges();
			}
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components owns the tooltip created in InitializeComponent.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// A new delegate with the same target and method equals the one added in the
			// constructor, so each line removes the matching subscription from its singleton.
			DataManager.Instance.NodeNameChanged -= new System.EventHandler<NodeEventArgs>( OnVLNodeNameChanged );
			DataManager.Instance.NodeLuminairesChanged -= new System.EventHandler<NodeEventArgs>( OnVLNodeLuminairesChanged );
			DataManager.Instance.NodeLinkChanged -= new System.EventHandler<NodeEventArgs>( OnVLNodeLinkChanged );
			Mediator.Instance.LuminaireLevelsChanged -= new System.EventHandler<FacadeNodeEventArgs>( OnLuminaireLevelsChanged );
			Mediator.Instance.FacadeLevelsChanged -= new System.EventHandler<FacadeNodeEventArgs>( OnFacadeLevelsChanged );
			AppSettings.Instance.SettingChanged -= new System.EventHandler<SettingChangedEventArgs>( OnSettingChanged );
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LuminaireController));
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			this.m_LuminaireGroup = new Infragistics.Win.Misc.UltraExpandableGroupBox();
			this.m_LuminaireGroupPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this.m_LuminaireName = new Infragistics.Win.Misc.UltraLabel();
			this.m_ChannelLevel = new Infragistics.Win.Misc.UltraLabel();
			this.m_LuminaireGroupEnableChannels = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.m_LuminaireEnableChannels = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_LuminaireGroup)).BeginInit();
			this.m_LuminaireGroup.SuspendLayout();
			this.m_LuminaireGroupPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_LuminaireGroup
			// 
			appearance3.BackColor = System.Drawing.Color.LightGray;
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			this.m_LuminaireGroup.ContentAreaAppearance = appearance3;
			this.m_LuminaireGroup.Controls.Add(this.m_LuminaireGroupPanel);
			resources.ApplyResources(this.m_LuminaireGroup, "m_LuminaireGroup");
			this.m_LuminaireGroup.ExpandedSize = new System.Drawing.Size(162, 300);
			appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(221)), ((System.Byte)(221)), ((System.Byte)(221)));
			appearance1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(144)), ((System.Byte)(144)), ((System.Byte)(144)));
			this.m_LuminaireGroup.HeaderAppearance = appearance1;
			this.m_LuminaireGroup.Name = "m_LuminaireGroup";
			this.m_LuminaireGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			this.m_LuminaireGroup.WrapText = false;
			this.m_LuminaireGroup.ExpandedStateChanged += new System.EventHandler(this.OnExpandedStateChanged);
			// 
			// m_LuminaireGroupPanel
			// 
			this.m_LuminaireGroupPanel.Controls.Add(this.m_LuminaireName);
			this.m_LuminaireGroupPanel.Controls.Add(this.m_ChannelLevel);
			this.m_LuminaireGroupPanel.Controls.Add(this.m_LuminaireGroupEnableChannels);
			this.m_LuminaireGroupPanel.Controls.Add(this.m_LuminaireEnableChannels);
			resources.ApplyResources(this.m_LuminaireGroupPanel, "m_LuminaireGroupPanel");
			this.m_LuminaireGroupPanel.Name = "m_LuminaireGroupPanel";
			this.m_LuminaireGroupPanel.Click += new System.EventHandler(this.OnLuminaireGroupPanelClicked);
			// 
			// m_LuminaireName
			// 
			appearance8.BackColorDisabled = System.Drawing.Color.LightGray;
			appearance8.BorderColor3DBase = System.Drawing.Color.White;
			this.m_LuminaireName.Appearance = appearance8;
			this.m_LuminaireName.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			resources.ApplyResources(this.m_LuminaireName, "m_LuminaireName");
			this.m_LuminaireName.Name = "m_LuminaireName";
			this.m_LuminaireName.UseAppStyling = false;
			this.m_LuminaireName.Click += new System.EventHandler(this.OnLuminairePanelClicked);
			// 
			// m_ChannelLevel
			// 
			appearance9.BackColorDisabled = System.Drawing.Color.LightGray;
			appearance9.BorderColor3DBase = System.Drawing.Color.White;
			this.m_ChannelLevel.Appearance = appearance9;
			this.m_ChannelLevel.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			resources.ApplyResources(this.m_ChannelLevel, "m_ChannelLevel");
			this.m_ChannelLevel.Name = "m_ChannelLevel";
			this.m_ChannelLevel.UseAppStyling = false;
			this.m_ChannelLevel.Click += new System.EventHandler(this.OnLuminairePanelClicked);
			// 
			// m_LuminaireGroupEnableChannels
			// 
			appearance2.BackColor = System.Drawing.Color.Transparent;
			appearance2.BorderColor = System.Drawing.Color.Transparent;
			appearance2.Image = SelbeZo.Properties.Resources.greenCheck;
			appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.m_LuminaireGroupEnableChannels.Appearance = appearance2;
			this.m_LuminaireGroupEnableChannels.BackColor = System.Drawing.Color.Transparent;
			this.m_LuminaireGroupEnableChannels.BackColorInternal = System.Drawing.Color.Transparent;
			this.m_LuminaireGroupEnableChannels.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
			appearance5.Image = SelbeZo.Properties.Resources.dimCheck;
			this.m_LuminaireGroupEnableChannels.CheckedAppearance = appearance5;
			resources.ApplyResources(this.m_LuminaireGroupEnableChannels, "m_LuminaireGroupEnableChannels");
			this.m_LuminaireGroupEnableChannels.Name = "m_LuminaireGroupEnableChannels";
			this.m_LuminaireGroupEnableChannels.Style = Infragistics.Win.EditCheckStyle.Check;
			this.m_LuminaireGroupEnableChannels.UseAppStyling = false;
			this.m_LuminaireGroupEnableChannels.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.m_LuminaireGroupEnableChannels.CheckedChanged += new System.EventHandler(this.OnLuminaireGroupEnableChannelsCheckedChanged);
			// 
			// m_LuminaireEnableChannels
			// 
			appearance6.BackColor = System.Drawing.Color.Transparent;
			appearance6.BorderColor = System.Drawing.Color.Transparent;
			appearance6.Image = SelbeZo.Properties.Resources.dimCheck;
			appearance6.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance6.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.m_LuminaireEnableChannels.Appearance = appearance6;
			this.m_LuminaireEnableChannels.BackColor = System.Drawing.Color.Transparent;
			this.m_LuminaireEnableChannels.BackColorInternal = System.Drawing.Color.Transparent;
			this.m_LuminaireEnableChannels.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			appearance7.Image = SelbeZo.Properties.Resources.greenSquare_16x16;
			this.m_LuminaireEnableChannels.CheckedAppearance = appearance7;
			resources.ApplyResources(this.m_LuminaireEnableChannels, "m_LuminaireEnableChannels");
			this.m_LuminaireEnableChannels.Name = "m_LuminaireEnableChannels";
			this.m_LuminaireEnableChannels.Style = Infragistics.Win.EditCheckStyle.Check;
			this.m_LuminaireEnableChannels.UseAppStyling = false;
			this.m_LuminaireEnableChannels.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.m_LuminaireEnableChannels.CheckedChanged += new System.EventHandler(this.OnLuminaireEnableChannelsCheckedChanged);
			// 
			// LuminaireController
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_LuminaireGroup);
			this.Name = "LuminaireController";
			((System.ComponentModel.ISupportInitialize)(this.m_LuminaireGroup)).EndInit();
			this.m_LuminaireGroup.ResumeLayout(false);
			this.m_LuminaireGroupPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
