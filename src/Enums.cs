/*
 * Declares serializable enums for image-effect options (antialiasing, bloom, depth of field, edge
 * detection, lens flare, colour correction), player stances, character movement states and how
 * movement carries over on a jump.
 */
using UnityEngine;

[System.Serializable]
public enum AAMode {
	FXAA2 = 0,
	FXAA3Console = 1,
	FXAA1PresetA = 2,
	FXAA1PresetB = 3,
	NFAA = 4,
	SSAA = 5,
	DLAA = 6,
}

[System.Serializable]
public enum Action {
	Stand = 0,
	Crouch = 1,
	Prone = 2,
}

[System.Serializable]
public enum BloomScreenBlendMode {
	Screen = 0,
	Add = 1,
}

[System.Serializable]
public enum BokehDestination {
	Background = 1,
	Foreground = 2,
	/// <summary>
	/// BackgroundAndForeground is 3, the sum of Background (1) and Foreground (2).
	/// </summary>
	BackgroundAndForeground = 3,
}

[System.Serializable]
public enum CharacterState {
	Idle = 0,
	Walking = 1,
	Trotting = 2,
	Running = 3,
	Jumping = 4,
}

[System.Serializable]
public enum ColorCorrectionMode {
	Simple = 0,
	Advanced = 1,
}

[System.Serializable]
public enum Dof34QualitySetting {
	OnlyBackground = 1,
	BackgroundAndForeground = 2,
}

[System.Serializable]
public enum DofBlurriness {
	Low = 1,
	High = 2,
	/// <summary>
	/// The values double from 1 to 2 to 4 rather than counting up by one.
	/// </summary>
	VeryHigh = 4,
}

[System.Serializable]
public enum DofResolution {
	High = 2,
	Medium = 3,
	Low = 4,
}

[System.Serializable]
public enum EdgeDetectMode {
	TriangleDepthNormals = 0,
	RobertsCrossDepthNormals = 1,
	SobelDepth = 2,
	SobelDepthThin = 3,
	TriangleLuminance = 4,
}

[System.Serializable]
public enum FPSMovementTransferOnJump {
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3,
}

[System.Serializable]
public enum HDRBloomMode {
	Auto = 0,
	On = 1,
	Off = 2,
}

[System.Serializable]
public enum LensflareStyle34 {
	Ghosting = 0,
	Anamorphic = 1,
	Combined = 2,
}

/// <summary>
/// Has the same members with the same values as FPSMovementTransferOnJump.
/// </summary>
[System.Serializable]
public enum MovementTransferOnJump {
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3,
}
