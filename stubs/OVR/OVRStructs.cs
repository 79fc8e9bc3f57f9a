// Stand-in for the Oculus SDK's C API structs (OvrCapi) that src/OVR names as field types. Plain data.
namespace OVR
{
	public struct ovrVector2i { public int x, y; }
	public struct ovrSizei { public int w, h; }
	public struct ovrVector2f { public float x, y; }
	public struct ovrVector3f { public float x, y, z; }
	public struct ovrQuatf { public float x, y, z, w; }
	public struct ovrPosef { public ovrQuatf Orientation; public ovrVector3f Position; }
}
