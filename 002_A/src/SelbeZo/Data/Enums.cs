using System;

// The enums of SelbeZo.Data, with the values the code uses.
namespace SelbeZo.Data
{
	public enum NodeType
	{
		None,
		Project,
		Room,
		Facade,
		LuminairesFolder,
		SingleLuminaire,
		LuminaireGroup,
		FacadeLuminairesFolder,
		FacadeLuminaire,
		FacadeLuminaireLibraryEntry,
		ControlGroupsFolder,
		ControlGroup,
		FacadeControlGroup,
		StaticScenesFolder,
		StaticScene,
		DynamicScenesFolder,
		DynamicScene,
		DaylightFolder,
		DaylightSequence,
		CalculationPlanesFolder,
		CalculationPlane,
		FacadeBackgroundsFolder,
		FacadeBackground
	}

	public enum VirtualNodeType
	{
		None,
		Node,
		SceneMember,
		GroupMember,
		DaylightElement,
		SceneDaylight,
		Unknown
	}

	public enum LuminaireType
	{
		None,
		White,
		Colored,
		RGBW,
		TunableWhite,
		VirtualRGB
	}

	public enum ImageMode
	{
		Simple,
		Advanced,
		HDR
	}

	public enum ToneMapping
	{
		Gamma,
		Linear,
		Logarithmic,
		GlobalPhotographic,
		GlobalPhotographicWithMaxWhite,
		LocalPhotographic
	}

	public enum LightingValueOption
	{
		Luminance,
		Illuminance,
		IlluminanceAndLuminance
	}

	/// <summary>
	/// Timeframe and Duration come first: a combo's SelectedIndex (0 = daily, 1 = specific) is cast to it.
	/// </summary>
	public enum TimelineDefinition
	{
		Timeframe,
		Duration,
		StartEnd,
		HoursMinutes,
		/// <summary>The timeline text files' name for the daily timeline.</summary>
		TimeOfDay = Timeframe
	}

	public enum RegionMode
	{
		Rectangle,
		Polygon
	}

	public enum SizeMode
	{
		Pixels,
		Percents
	}

	public enum DisplayMode
	{
		Edit,
		User,
		Presentation,
		EliDefinition
	}

	public enum CopyMode
	{
		Complete,
		Content
	}

	public enum RenderMode
	{
		Single,
		Video
	}

	public enum CalculationPlanes
	{
		All,
		Standard,
		Selected
	}

	[Flags]
	public enum InformationSettings
	{
		Project = 1,
		Client = 2,
		Editor = 4,
		Room = 8,
		Scene = 16,
		Results = 32,
		All = 63
	}

	public enum InitialProjectSetupModes
	{
		Room,
		Facade
	}

	public enum LccRange
	{
		Percent,
		Byte
	}

	/// <summary>A luminaire's colour is given as RGB fractions unless set to xyY (its field starts at the first value).</summary>
	public enum LuminaireColorOption
	{
		RGB,
		xyY
	}

	/// <summary>
	/// The mode of an animation key frame; it takes the day flags (A.CM) the callers give, value for value.
	/// </summary>
	[Flags]
	public enum AnimationMode
	{
	}
}
