using Android.Runtime;

namespace GarlaTix.MaterialDialogs
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='Theme']"
	// The enum constants are made here, as the Java class would make them when it loads.
	[Register ("com/garlatix/materialdialogs/Theme", DoNotGenerateAcw=true)]
	public sealed class Theme : Java.Lang.Enum
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='Theme']/field[@name='LIGHT']"
		[Register ("LIGHT")]
		public static Theme Light { get; } = new Theme ("LIGHT", 0);

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='Theme']/field[@name='DARK']"
		[Register ("DARK")]
		public static Theme Dark { get; } = new Theme ("DARK", 1);

		Theme (string name, int ordinal) : base (name, ordinal) {}
	}
}
