// Stand-in for the Oculus SDK's C API structs (OvrCapi) that src/OVR names as field types. Plain data.
namespace OVR
{
	public struct ovrVector2i { }
	public struct ovrSizei { }
	public struct ovrVector2f { }
	public struct ovrVector3f { }
	public struct ovrPosef { }
}
