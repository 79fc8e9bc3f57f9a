/*
 * Interop structs and enums that mirror a native head-mounted display API. They cover distortion
 * and HMD capability flags, eye and device kinds, distortion mesh and vertex layouts,
 * field-of-view tangents, poses with velocities and accelerations, and render configuration
 * headers.
 */
using System;

namespace OVR {

	/// <summary>
	/// Each value is a distinct power of two, so capabilities combine with bitwise OR and are
	/// tested with AND.
	/// </summary>
	public enum ovrDistortionCaps {
		ovrDistortionCap_Chromatic = 1,
		ovrDistortionCap_TimeWarp = 2,
		ovrDistortionCap_Vignette = 8,
		ovrDistortionCap_NoRestore = 16,
		ovrDistortionCap_FlipInput = 32,
		ovrDistortionCap_SRGB = 64,
		ovrDistortionCap_Overdrive = 128,
		ovrDistortionCap_ProfileNoTimewarpSpinWaits = 65536,
	}

	/// <summary>
	/// Pairs two unmanaged pointers with unsigned vertex and index counts; reading the data behind
	/// them needs IntPtr marshalling rather than managed arrays.
	/// </summary>
	internal struct ovrDistortionMesh_Raw {
		public IntPtr pVertexData;
		public IntPtr pIndexData;
		public uint VertexCount;
		public uint IndexCount;
	}

	public struct ovrDistortionVertex {
		public ovrVector2f ScreenPosNDC;
		public float TimeWarpFactor;
		public float VignetteFactor;
		public ovrVector2f TanEyeAnglesR;
		public ovrVector2f TanEyeAnglesG;
		public ovrVector2f TanEyeAnglesB;
	}

	public struct ovrEyeRenderDesc {
		private ovrEyeType Eye;
		private ovrFovPort Fov;
		private ovrRecti DistortedViewport;
		private ovrVector2f PixelsPerTanAngleAtCenter;
		private ovrVector3f ViewAdjust;
	}

	public enum ovrEyeType {
		ovrEye_Left = 0,
		ovrEye_Right = 1,
		/// <summary>
		/// ovrEye_Count equals the number of eyes listed before it, so it can size per-eye arrays
		/// and bound loops over eyes.
		/// </summary>
		ovrEye_Count = 2,
	}

	public struct ovrFovPort {
		public float UpTan;
		public float DownTan;
		public float LeftTan;
		public float RightTan;
	}

	public struct ovrHSWDisplayState {
		public bool Displayed;
		public double StartTime;
		public double DismissibleTime;
	}

	/// <summary>
	/// Most values here are single flags that combine bitwise, but the two mask members are
	/// composite values, not single bits.
	/// </summary>
	public enum ovrHmdCaps {
		ovrHmdCap_Present = 1,
		ovrHmdCap_Available = 2,
		ovrHmdCap_Captured = 4,
		ovrHmdCap_ExtendDesktop = 8,
		ovrHmdCap_NoMirrorToWindow = 8192,
		ovrHmdCap_DisplayOff = 64,
		ovrHmdCap_LowPersistence = 128,
		ovrHmdCap_DynamicPrediction = 512,
		ovrHmdCap_NoVSync = 4096,
		ovrHmdCap_Writable_Mask = 13296,
		ovrHmdCap_Service_Mask = 9200,
	}

	public enum ovrHmdType {
		ovrHmd_None = 0,
		ovrHmd_DK1 = 3,
		ovrHmd_DKHD = 4,
		ovrHmd_DK2 = 6,
		ovrHmd_Other = 7,
	}

	public struct ovrPoseStatef {
		public ovrPosef ThePose;
		public ovrVector3f AngularVelocity;
		public ovrVector3f LinearVelocity;
		public ovrVector3f AngularAcceleration;
		public ovrVector3f LinearAcceleration;
		public double TimeInSeconds;
	}

	public struct ovrRecti {
		public ovrVector2i Pos;
		public ovrSizei Size;
	}

	public struct ovrRenderAPIConfigHeader {
		public ovrRenderAPIType API;
		public ovrSizei RTSize;
		public int Multisample;
	}
}
