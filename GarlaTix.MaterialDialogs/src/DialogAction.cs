using Android.Runtime;

namespace GarlaTix.MaterialDialogs
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='DialogAction']"
	// The enum constants are made here, as the Java class would make them when it loads.
	[Register ("com/garlatix/materialdialogs/DialogAction", DoNotGenerateAcw=true)]
	public sealed class DialogAction : Java.Lang.Enum
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='DialogAction']/field[@name='POSITIVE']"
		[Register ("POSITIVE")]
		public static DialogAction Positive { get; } = new DialogAction ("POSITIVE", 0);

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='DialogAction']/field[@name='NEUTRAL']"
		[Register ("NEUTRAL")]
		public static DialogAction Neutral { get; } = new DialogAction ("NEUTRAL", 1);

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='DialogAction']/field[@name='NEGATIVE']"
		[Register ("NEGATIVE")]
		public static DialogAction Negative { get; } = new DialogAction ("NEGATIVE", 2);

		DialogAction (string name, int ordinal) : base (name, ordinal) {}
	}
}
