using Android.Runtime;

namespace GarlaTix.MaterialDialogs
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='GravityEnum']"
	// The enum constants are made here, as the Java class would make them when it loads.
	[Register ("com/garlatix/materialdialogs/GravityEnum", DoNotGenerateAcw=true)]
	public sealed class GravityEnum : Java.Lang.Enum
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='GravityEnum']/field[@name='START']"
		[Register ("START")]
		public static GravityEnum Start { get; } = new GravityEnum ("START", 0);

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='GravityEnum']/field[@name='CENTER']"
		[Register ("CENTER")]
		public static GravityEnum Center { get; } = new GravityEnum ("CENTER", 1);

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='GravityEnum']/field[@name='END']"
		[Register ("END")]
		public static GravityEnum End { get; } = new GravityEnum ("END", 2);

		GravityEnum (string name, int ordinal) : base (name, ordinal) {}
	}
}
