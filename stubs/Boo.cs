// A stand-in for Boo's runtime (not served by NuGet): only the conversion that the pedal scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Null is false, a bool is itself, any other object is true.
		public static bool ToBool (object value) => value is bool b ? b : value != null;
	}
}
