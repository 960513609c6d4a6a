/*
 * Binds a Java theme class so C# code can read and write its instance fields and obtain instances
 * of it. Every property follows one pattern: it resolves the Java field ID once through class_ref,
 * caches it in a static IntPtr, and then reads or writes the field on the Java object behind
 * Handle. Primitive fields pass values through unchanged. Object fields move JNI references, and
 * ownership of each reference is handed over or released explicitly. Instances come either from
 * the public constructor, which creates a new Java object, or from the two static Get overloads,
 * which wrap whatever the Java static method returns.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Android.Runtime;

namespace GarlaTix.MaterialDialogs {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']"
	[Register ("com/garlatix/materialdialogs/ThemeSingleton", DoNotGenerateAcw=true)]
	public class ThemeSingleton : Java.Lang.Object {
		/// <summary>
		/// Cached JNI field ID, zero until the first get or set. It is static because a field ID
		/// belongs to the Java class, not to one object, so every instance reuses it.
		/// </summary>
		static IntPtr backgroundColor_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='backgroundColor']"
		[Register ("backgroundColor")]
		public int BackgroundColor {
			get {
				// The lookup runs only while the cache is zero. "I" is the JNI signature for a
				// Java int, and it must match the Java field's declared type or the lookup fails.
				if (backgroundColor_jfieldId == IntPtr.Zero)
					backgroundColor_jfieldId = JNIEnv.GetFieldID (class_ref, "backgroundColor", "I");
				// Reads from the Java object this wrapper holds in Handle. The int comes back as
				// stored, with no conversion or range check.
				return JNIEnv.GetIntField (Handle, backgroundColor_jfieldId);
			}
			set {
				// The setter repeats the lazy lookup because either accessor may be the first to
				// touch this field.
				if (backgroundColor_jfieldId == IntPtr.Zero)
					backgroundColor_jfieldId = JNIEnv.GetFieldID (class_ref, "backgroundColor", "I");
				try {
					// Writes the value straight into the Java field. Other holders of the same
					// Java object see the change, since only the Java side stores it.
					JNIEnv.SetField (Handle, backgroundColor_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr btnSelectorNegative_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='btnSelectorNegative']"
		[Register ("btnSelectorNegative")]
		public int BtnSelectorNegative {
			get {
				if (btnSelectorNegative_jfieldId == IntPtr.Zero)
					btnSelectorNegative_jfieldId = JNIEnv.GetFieldID (class_ref, "btnSelectorNegative", "I");
				// Like BackgroundColor, this returns the raw int held in the Java field, and C#
				// attaches no meaning to it.
				return JNIEnv.GetIntField (Handle, btnSelectorNegative_jfieldId);
			}
			set {
				if (btnSelectorNegative_jfieldId == IntPtr.Zero)
					btnSelectorNegative_jfieldId = JNIEnv.GetFieldID (class_ref, "btnSelectorNegative", "I");
				try {
					// No local reference is created for an int argument, so nothing needs
					// releasing afterward.
					JNIEnv.SetField (Handle, btnSelectorNegative_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr btnSelectorNeutral_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='btnSelectorNeutral']"
		[Register ("btnSelectorNeutral")]
		public int BtnSelectorNeutral {
			get {
				if (btnSelectorNeutral_jfieldId == IntPtr.Zero)
					btnSelectorNeutral_jfieldId = JNIEnv.GetFieldID (class_ref, "btnSelectorNeutral", "I");
				// Reads through its own cached ID, so each field's lookup cost is paid once per
				// process, not per call.
				return JNIEnv.GetIntField (Handle, btnSelectorNeutral_jfieldId);
			}
			set {
				if (btnSelectorNeutral_jfieldId == IntPtr.Zero)
					btnSelectorNeutral_jfieldId = JNIEnv.GetFieldID (class_ref, "btnSelectorNeutral", "I");
				try {
					JNIEnv.SetField (Handle, btnSelectorNeutral_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr btnSelectorPositive_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='btnSelectorPositive']"
		[Register ("btnSelectorPositive")]
		public int BtnSelectorPositive {
			get {
				if (btnSelectorPositive_jfieldId == IntPtr.Zero)
					btnSelectorPositive_jfieldId = JNIEnv.GetFieldID (class_ref, "btnSelectorPositive", "I");
				// The value is an int, the same as every field declared with signature "I".
				return JNIEnv.GetIntField (Handle, btnSelectorPositive_jfieldId);
			}
			set {
				if (btnSelectorPositive_jfieldId == IntPtr.Zero)
					btnSelectorPositive_jfieldId = JNIEnv.GetFieldID (class_ref, "btnSelectorPositive", "I");
				try {
					JNIEnv.SetField (Handle, btnSelectorPositive_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr btnSelectorStacked_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='btnSelectorStacked']"
		[Register ("btnSelectorStacked")]
		public int BtnSelectorStacked {
			get {
				if (btnSelectorStacked_jfieldId == IntPtr.Zero)
					btnSelectorStacked_jfieldId = JNIEnv.GetFieldID (class_ref, "btnSelectorStacked", "I");
				// The int is passed through unchanged, like the other selector fields.
				return JNIEnv.GetIntField (Handle, btnSelectorStacked_jfieldId);
			}
			set {
				if (btnSelectorStacked_jfieldId == IntPtr.Zero)
					btnSelectorStacked_jfieldId = JNIEnv.GetFieldID (class_ref, "btnSelectorStacked", "I");
				try {
					JNIEnv.SetField (Handle, btnSelectorStacked_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches the ID of an object-typed field. Its signature names a Java class rather than a
		/// primitive.
		/// </summary>
		static IntPtr btnStackedGravity_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='btnStackedGravity']"
		[Register ("btnStackedGravity")]
		public GravityEnum BtnStackedGravity {
			get {
				// "L...;" is the JNI form of an object type. The class path must match the Java
				// field's declared type exactly.
				if (btnStackedGravity_jfieldId == IntPtr.Zero)
					btnStackedGravity_jfieldId = JNIEnv.GetFieldID (class_ref, "btnStackedGravity", "Lcom/garlatix/materialdialogs/GravityEnum;");
				// GetObjectField returns a local reference. TransferLocalRef hands that reference
				// to GetObject, so the returned wrapper takes it over and the getter does not
				// delete it.
				return GetObject<GravityEnum> (JNIEnv.GetObjectField (Handle, btnStackedGravity_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (btnStackedGravity_jfieldId == IntPtr.Zero)
					btnStackedGravity_jfieldId = JNIEnv.GetFieldID (class_ref, "btnStackedGravity", "Lcom/garlatix/materialdialogs/GravityEnum;");
				// Converts the managed wrapper into a local JNI reference to its Java object,
				// which SetField needs.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, btnStackedGravity_jfieldId, native_value);
				} finally {
					// Releases the local reference even if SetField throws. The Java field keeps
					// its own hold on the object, so deleting the local reference leaves the
					// stored value intact.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr buttonsGravity_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='buttonsGravity']"
		[Register ("buttonsGravity")]
		public GravityEnum ButtonsGravity {
			get {
				if (buttonsGravity_jfieldId == IntPtr.Zero)
					buttonsGravity_jfieldId = JNIEnv.GetFieldID (class_ref, "buttonsGravity", "Lcom/garlatix/materialdialogs/GravityEnum;");
				// Same ownership handoff as BtnStackedGravity: the wrapper returned here owns the
				// local reference.
				return GetObject<GravityEnum> (JNIEnv.GetObjectField (Handle, buttonsGravity_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (buttonsGravity_jfieldId == IntPtr.Zero)
					buttonsGravity_jfieldId = JNIEnv.GetFieldID (class_ref, "buttonsGravity", "Lcom/garlatix/materialdialogs/GravityEnum;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, buttonsGravity_jfieldId, native_value);
				} finally {
					// Without this release, each set would leave one local reference behind on the
					// current JNI frame.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr contentColor_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='contentColor']"
		[Register ("contentColor")]
		public int ContentColor {
			get {
				if (contentColor_jfieldId == IntPtr.Zero)
					contentColor_jfieldId = JNIEnv.GetFieldID (class_ref, "contentColor", "I");
				// Plain int read through the field ID cached in contentColor_jfieldId.
				return JNIEnv.GetIntField (Handle, contentColor_jfieldId);
			}
			set {
				if (contentColor_jfieldId == IntPtr.Zero)
					contentColor_jfieldId = JNIEnv.GetFieldID (class_ref, "contentColor", "I");
				try {
					JNIEnv.SetField (Handle, contentColor_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr contentGravity_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='contentGravity']"
		[Register ("contentGravity")]
		public GravityEnum ContentGravity {
			get {
				if (contentGravity_jfieldId == IntPtr.Zero)
					contentGravity_jfieldId = JNIEnv.GetFieldID (class_ref, "contentGravity", "Lcom/garlatix/materialdialogs/GravityEnum;");
				// Object read. The JNI local reference is owned by the returned GravityEnum
				// wrapper.
				return GetObject<GravityEnum> (JNIEnv.GetObjectField (Handle, contentGravity_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (contentGravity_jfieldId == IntPtr.Zero)
					contentGravity_jfieldId = JNIEnv.GetFieldID (class_ref, "contentGravity", "Lcom/garlatix/materialdialogs/GravityEnum;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, contentGravity_jfieldId, native_value);
				} finally {
					// Releases the temporary reference made for the write, as the other
					// object-typed setters do.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr darkTheme_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='darkTheme']"
		[Register ("darkTheme")]
		public bool DarkTheme {
			// "Z" is the JNI signature for a Java boolean, so this field is read with
			// GetBooleanField, not GetIntField.
			get {
				if (darkTheme_jfieldId == IntPtr.Zero)
					darkTheme_jfieldId = JNIEnv.GetFieldID (class_ref, "darkTheme", "Z");
				// The Java boolean comes back as a C# bool.
				return JNIEnv.GetBooleanField (Handle, darkTheme_jfieldId);
			}
			set {
				if (darkTheme_jfieldId == IntPtr.Zero)
					darkTheme_jfieldId = JNIEnv.GetFieldID (class_ref, "darkTheme", "Z");
				try {
					// The SetField overload taking a bool is chosen here, matching the "Z"
					// signature used for the ID lookup.
					JNIEnv.SetField (Handle, darkTheme_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr dividerColor_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='dividerColor']"
		[Register ("dividerColor")]
		public int DividerColor {
			get {
				if (dividerColor_jfieldId == IntPtr.Zero)
					dividerColor_jfieldId = JNIEnv.GetFieldID (class_ref, "dividerColor", "I");
				// Int read, the same as the other color fields.
				return JNIEnv.GetIntField (Handle, dividerColor_jfieldId);
			}
			set {
				if (dividerColor_jfieldId == IntPtr.Zero)
					dividerColor_jfieldId = JNIEnv.GetFieldID (class_ref, "dividerColor", "I");
				try {
					JNIEnv.SetField (Handle, dividerColor_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr icon_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='icon']"
		[Register ("icon")]
		public global::Android.Graphics.Drawables.Drawable Icon {
			// The field's type is android.graphics.drawable.Drawable, per the signature in the
			// lookup below.
			get {
				if (icon_jfieldId == IntPtr.Zero)
					icon_jfieldId = JNIEnv.GetFieldID (class_ref, "icon", "Landroid/graphics/drawable/Drawable;");
				// Wraps the returned local reference as a managed Drawable and transfers ownership
				// of the reference to that wrapper.
				return GetObject<global::Android.Graphics.Drawables.Drawable> (JNIEnv.GetObjectField (Handle, icon_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (icon_jfieldId == IntPtr.Zero)
					icon_jfieldId = JNIEnv.GetFieldID (class_ref, "icon", "Landroid/graphics/drawable/Drawable;");
				// Obtains a local reference to the Java object behind the Drawable passed in.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, icon_jfieldId, native_value);
				} finally {
					// The temporary reference is freed in finally, so a failed write does not leak
					// it.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr itemColor_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='itemColor']"
		[Register ("itemColor")]
		public int ItemColor {
			get {
				if (itemColor_jfieldId == IntPtr.Zero)
					itemColor_jfieldId = JNIEnv.GetFieldID (class_ref, "itemColor", "I");
				// Int read through itemColor_jfieldId, cached on the first access.
				return JNIEnv.GetIntField (Handle, itemColor_jfieldId);
			}
			set {
				if (itemColor_jfieldId == IntPtr.Zero)
					itemColor_jfieldId = JNIEnv.GetFieldID (class_ref, "itemColor", "I");
				try {
					JNIEnv.SetField (Handle, itemColor_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr itemsGravity_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='itemsGravity']"
		[Register ("itemsGravity")]
		public GravityEnum ItemsGravity {
			get {
				if (itemsGravity_jfieldId == IntPtr.Zero)
					itemsGravity_jfieldId = JNIEnv.GetFieldID (class_ref, "itemsGravity", "Lcom/garlatix/materialdialogs/GravityEnum;");
				// Object read of a GravityEnum. The local reference is handed to the wrapper.
				return GetObject<GravityEnum> (JNIEnv.GetObjectField (Handle, itemsGravity_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (itemsGravity_jfieldId == IntPtr.Zero)
					itemsGravity_jfieldId = JNIEnv.GetFieldID (class_ref, "itemsGravity", "Lcom/garlatix/materialdialogs/GravityEnum;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, itemsGravity_jfieldId, native_value);
				} finally {
					// Releases the reference created for this write.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr listSelector_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='listSelector']"
		[Register ("listSelector")]
		public int ListSelector {
			get {
				if (listSelector_jfieldId == IntPtr.Zero)
					listSelector_jfieldId = JNIEnv.GetFieldID (class_ref, "listSelector", "I");
				// ListSelector is stored as an int, so it is read with GetIntField like the color
				// fields.
				return JNIEnv.GetIntField (Handle, listSelector_jfieldId);
			}
			set {
				if (listSelector_jfieldId == IntPtr.Zero)
					listSelector_jfieldId = JNIEnv.GetFieldID (class_ref, "listSelector", "I");
				try {
					JNIEnv.SetField (Handle, listSelector_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr negativeColor_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='negativeColor']"
		[Register ("negativeColor")]
		public int NegativeColor {
			get {
				if (negativeColor_jfieldId == IntPtr.Zero)
					negativeColor_jfieldId = JNIEnv.GetFieldID (class_ref, "negativeColor", "I");
				// Int read with no conversion.
				return JNIEnv.GetIntField (Handle, negativeColor_jfieldId);
			}
			set {
				if (negativeColor_jfieldId == IntPtr.Zero)
					negativeColor_jfieldId = JNIEnv.GetFieldID (class_ref, "negativeColor", "I");
				try {
					JNIEnv.SetField (Handle, negativeColor_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr neutralColor_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='neutralColor']"
		[Register ("neutralColor")]
		public int NeutralColor {
			get {
				if (neutralColor_jfieldId == IntPtr.Zero)
					neutralColor_jfieldId = JNIEnv.GetFieldID (class_ref, "neutralColor", "I");
				// Int read with no conversion.
				return JNIEnv.GetIntField (Handle, neutralColor_jfieldId);
			}
			set {
				if (neutralColor_jfieldId == IntPtr.Zero)
					neutralColor_jfieldId = JNIEnv.GetFieldID (class_ref, "neutralColor", "I");
				try {
					JNIEnv.SetField (Handle, neutralColor_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr positiveColor_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='positiveColor']"
		[Register ("positiveColor")]
		public int PositiveColor {
			get {
				if (positiveColor_jfieldId == IntPtr.Zero)
					positiveColor_jfieldId = JNIEnv.GetFieldID (class_ref, "positiveColor", "I");
				// Int read with no conversion.
				return JNIEnv.GetIntField (Handle, positiveColor_jfieldId);
			}
			set {
				if (positiveColor_jfieldId == IntPtr.Zero)
					positiveColor_jfieldId = JNIEnv.GetFieldID (class_ref, "positiveColor", "I");
				try {
					JNIEnv.SetField (Handle, positiveColor_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr titleColor_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='titleColor']"
		[Register ("titleColor")]
		public int TitleColor {
			get {
				if (titleColor_jfieldId == IntPtr.Zero)
					titleColor_jfieldId = JNIEnv.GetFieldID (class_ref, "titleColor", "I");
				// Int read with no conversion.
				return JNIEnv.GetIntField (Handle, titleColor_jfieldId);
			}
			set {
				if (titleColor_jfieldId == IntPtr.Zero)
					titleColor_jfieldId = JNIEnv.GetFieldID (class_ref, "titleColor", "I");
				try {
					JNIEnv.SetField (Handle, titleColor_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr titleGravity_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='titleGravity']"
		[Register ("titleGravity")]
		public GravityEnum TitleGravity {
			get {
				if (titleGravity_jfieldId == IntPtr.Zero)
					titleGravity_jfieldId = JNIEnv.GetFieldID (class_ref, "titleGravity", "Lcom/garlatix/materialdialogs/GravityEnum;");
				// GravityEnum read. The returned wrapper owns the local reference.
				return GetObject<GravityEnum> (JNIEnv.GetObjectField (Handle, titleGravity_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (titleGravity_jfieldId == IntPtr.Zero)
					titleGravity_jfieldId = JNIEnv.GetFieldID (class_ref, "titleGravity", "Lcom/garlatix/materialdialogs/GravityEnum;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, titleGravity_jfieldId, native_value);
				} finally {
					// Releases the temporary reference after the write, as the other GravityEnum
					// setters do.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr widgetColor_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/field[@name='widgetColor']"
		[Register ("widgetColor")]
		public int WidgetColor {
			get {
				if (widgetColor_jfieldId == IntPtr.Zero)
					widgetColor_jfieldId = JNIEnv.GetFieldID (class_ref, "widgetColor", "I");
				// Int read, the last of the "I"-typed fields.
				return JNIEnv.GetIntField (Handle, widgetColor_jfieldId);
			}
			set {
				if (widgetColor_jfieldId == IntPtr.Zero)
					widgetColor_jfieldId = JNIEnv.GetFieldID (class_ref, "widgetColor", "I");
				try {
					// Writes the int into the Java field on Handle.
					JNIEnv.SetField (Handle, widgetColor_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached Java class reference, zero until class_ref is first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every field, method and constructor lookup above starts here, so the class is resolved
		/// before any ID is fetched.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets FindClass fill it on the first call, and
				// later calls reuse that handle.
				return JNIEnv.FindClass ("com/garlatix/materialdialogs/ThemeSingleton", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports to the Java.Lang.Object base the Java class this wrapper binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed counterpart of ThresholdClass, so the base can tell whether GetType() is
		/// this class or a subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ThemeSingleton); }
		}

		/// <summary>
		/// Wraps an existing Java reference. transfer says whether this wrapper takes the reference
		/// over or leaves it with the caller.
		/// </summary>
		protected ThemeSingleton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the Java no-argument constructor, used only when the exact type
		/// ThemeSingleton is constructed.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/constructor[@name='ThemeSingleton' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public ThemeSingleton () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already attached to this wrapper, so
			// creating another one would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass is being built, so the Java object is created from the
				// subclass's own Java type, using the "()V" signature, instead of the cached base
				// constructor.
				if (GetType () != typeof (ThemeSingleton)) {
					// StartCreateInstance allocates the Java object, and SetHandle ties it to this
					// wrapper before the Java constructor runs. Any callback during construction
					// can then find the managed object.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor on the object that is already attached. Returning
					// here skips the base-type path below.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// This is the exact-type path: the constructor ID is looked up once and cached in
				// id_ctor.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// The same two-step creation as above, but using class_ref and id_ctor.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Completes construction by invoking the no-argument constructor on the allocated
				// object.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached ID of the static no-argument Java method "get".
		/// </summary>
		static IntPtr id_get;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/method[@name='get' and count(parameter)=0]"
		[Register ("get", "()Lcom/garlatix/materialdialogs/ThemeSingleton;", "")]
		public static GarlaTix.MaterialDialogs.ThemeSingleton Get ()
		{
			// GetStaticMethodID is used because "get" is static on the Java side, so no instance
			// Handle is involved.
			if (id_get == IntPtr.Zero)
				id_get = JNIEnv.GetStaticMethodID (class_ref, "get", "()Lcom/garlatix/materialdialogs/ThemeSingleton;");
			try {
				// The returned local reference is handed to GetObject, so the caller receives a
				// wrapper that owns it.
				return GetObject<GarlaTix.MaterialDialogs.ThemeSingleton> (JNIEnv.CallStaticObjectMethod  (class_ref, id_get), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached ID of the static overload of "get" that takes one Java boolean.
		/// </summary>
		static IntPtr id_get_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='ThemeSingleton']/method[@name='get' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("get", "(Z)Lcom/garlatix/materialdialogs/ThemeSingleton;", "")]
		public static unsafe GarlaTix.MaterialDialogs.ThemeSingleton Get (bool p0)
		{
			// The "(Z)" in the signature selects the boolean overload. Without it the lookup would
			// not distinguish this overload from the no-argument one.
			if (id_get_Z == IntPtr.Zero)
				id_get_Z = JNIEnv.GetStaticMethodID (class_ref, "get", "(Z)Lcom/garlatix/materialdialogs/ThemeSingleton;");
			try {
				// Arguments travel as a JValue array on the stack, which is why the method is
				// unsafe. It has one slot, for the single parameter.
				JValue* __args = stackalloc JValue [1];
				// Packs p0 as a Java boolean argument.
				__args [0] = new JValue (p0);
				// Calls the static method with the packed argument and wraps the returned
				// reference, with ownership transferred as in Get().
				return GetObject<GarlaTix.MaterialDialogs.ThemeSingleton> (JNIEnv.CallStaticObjectMethod  (class_ref, id_get_Z, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}

}
