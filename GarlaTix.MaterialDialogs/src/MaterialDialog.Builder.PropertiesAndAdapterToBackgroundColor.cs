/*
 * Exposes the Java MaterialDialog.Builder class to C# through JNI. Its protected properties read
 * and write the Java object's fields directly, its public properties call Java getters, and its
 * builder methods such as Adapter, AutoDismiss and BackgroundColor call the matching Java methods
 * and wrap the Builder that comes back. Each field and method ID is looked up against class_ref
 * the first time it is used and then kept in a static cache. Calls run both ways: managed code
 * calls into Java through JNIEnv, while the static n_ methods, reached through the delegates that
 * the Get…Handler methods cache, let Java invoke a managed override. Comparing the runtime type
 * with ThresholdType decides between a virtual Java call and a non-virtual call to the Java base
 * implementation.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Java.Lang;

namespace GarlaTix.MaterialDialogs
{
	public partial class MaterialDialog : global::GarlaTix.MaterialDialogs.DialogBase, global::Android.Views.View.IOnClickListener, global::Android.Widget.AdapterView.IOnItemClickListener
	{
		public partial class Builder : Java.Lang.Object
		{

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/field[@name='listCallbackCustom']"
			[global::Android.Runtime.Register ("listCallbackCustom")]
			protected global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallback ListCallbackCustom {
				// Reads the Java field straight from the object, without going through any Java
				// method. The local reference returned by GetObjectField is handed to the wrapper
				// with TransferLocalRef, so the wrapper owns it and no DeleteLocalRef is needed
				// here.
				get {

					// The field is looked up once by name and JNI type signature, and the ID is
					// stored. The getter and setter share this cache, so whichever runs first pays
					// for the lookup.
					if (listCallbackCustom_jfieldId == IntPtr.Zero)
						listCallbackCustom_jfieldId = JNIEnv.GetFieldID (class_ref, "listCallbackCustom", "Lcom/garlatix/materialdialogs/MaterialDialog$ListCallback;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, listCallbackCustom_jfieldId);
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallback> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Converts the managed callback into a fresh local JNI reference and stores it in
				// the Java field. The Java field keeps its own reference to the object, so the
				// local one can be released right away.
				set {
					if (listCallbackCustom_jfieldId == IntPtr.Zero)
						listCallbackCustom_jfieldId = JNIEnv.GetFieldID (class_ref, "listCallbackCustom", "Lcom/garlatix/materialdialogs/MaterialDialog$ListCallback;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, listCallbackCustom_jfieldId, native_value);
					} finally {
						// This runs even when SetField throws, so the local reference made above
						// is always released. Without it, frequent sets on a long-running thread
						// would fill the JNI local reference table.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/field[@name='listCallbackMultiChoice']"
			[global::Android.Runtime.Register ("listCallbackMultiChoice")]
			protected global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallbackMultiChoice ListCallbackMultiChoice {
				// Reads the callback used for multi-choice lists. It uses the same pattern as
				// ListCallbackCustom: a cached field ID, then the local reference is handed to the
				// returned wrapper.
				get {

					if (listCallbackMultiChoice_jfieldId == IntPtr.Zero)
						listCallbackMultiChoice_jfieldId = JNIEnv.GetFieldID (class_ref, "listCallbackMultiChoice", "Lcom/garlatix/materialdialogs/MaterialDialog$ListCallbackMultiChoice;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, listCallbackMultiChoice_jfieldId);
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallbackMultiChoice> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Stores the multi-choice callback through a temporary local reference, which is
				// deleted in finally whether or not SetField succeeds.
				set {
					if (listCallbackMultiChoice_jfieldId == IntPtr.Zero)
						listCallbackMultiChoice_jfieldId = JNIEnv.GetFieldID (class_ref, "listCallbackMultiChoice", "Lcom/garlatix/materialdialogs/MaterialDialog$ListCallbackMultiChoice;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, listCallbackMultiChoice_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/field[@name='listCallbackSingleChoice']"
			[global::Android.Runtime.Register ("listCallbackSingleChoice")]
			protected global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallbackSingleChoice ListCallbackSingleChoice {
				// Reads the single-choice callback field. The returned wrapper takes ownership of
				// the local reference through TransferLocalRef.
				get {

					if (listCallbackSingleChoice_jfieldId == IntPtr.Zero)
						listCallbackSingleChoice_jfieldId = JNIEnv.GetFieldID (class_ref, "listCallbackSingleChoice", "Lcom/garlatix/materialdialogs/MaterialDialog$ListCallbackSingleChoice;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, listCallbackSingleChoice_jfieldId);
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallbackSingleChoice> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes the single-choice callback. The local reference exists only for the
				// duration of SetField and is then deleted.
				set {
					if (listCallbackSingleChoice_jfieldId == IntPtr.Zero)
						listCallbackSingleChoice_jfieldId = JNIEnv.GetFieldID (class_ref, "listCallbackSingleChoice", "Lcom/garlatix/materialdialogs/MaterialDialog$ListCallbackSingleChoice;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, listCallbackSingleChoice_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/field[@name='mediumFont']"
			[global::Android.Runtime.Register ("mediumFont")]
			protected global::Android.Graphics.Typeface MediumFont {
				// Reads the Typeface stored in the Java field mediumFont. Its signature
				// "Landroid/graphics/Typeface;" must match the Java declaration exactly, or
				// GetFieldID fails.
				get {

					if (mediumFont_jfieldId == IntPtr.Zero)
						mediumFont_jfieldId = JNIEnv.GetFieldID (class_ref, "mediumFont", "Landroid/graphics/Typeface;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, mediumFont_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Replaces the medium Typeface in the Java field. The temporary local handle is
				// freed in finally.
				set {
					if (mediumFont_jfieldId == IntPtr.Zero)
						mediumFont_jfieldId = JNIEnv.GetFieldID (class_ref, "mediumFont", "Landroid/graphics/Typeface;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, mediumFont_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/field[@name='progressMax']"
			[global::Android.Runtime.Register ("progressMax")]
			protected int ProgressMax {
				// Reads a primitive int field with signature "I". Primitive values cross JNI by
				// value, so no references are created and no cleanup is needed.
				get {

					if (progressMax_jfieldId == IntPtr.Zero)
						progressMax_jfieldId = JNIEnv.GetFieldID (class_ref, "progressMax", "I");
					return JNIEnv.GetIntField (Handle, progressMax_jfieldId);
				}
				// Writes the int unchanged. No range check is made here, so any int, including a
				// negative one, reaches the Java field as given.
				set {
					if (progressMax_jfieldId == IntPtr.Zero)
						progressMax_jfieldId = JNIEnv.GetFieldID (class_ref, "progressMax", "I");
					JNIEnv.SetField (Handle, progressMax_jfieldId, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/field[@name='selectedIndex']"
			[global::Android.Runtime.Register ("selectedIndex")]
			protected int SelectedIndex {
				// Reads the int field selectedIndex directly. Like ProgressMax, this is a plain
				// value read with no reference handling.
				get {

					if (selectedIndex_jfieldId == IntPtr.Zero)
						selectedIndex_jfieldId = JNIEnv.GetFieldID (class_ref, "selectedIndex", "I");
					return JNIEnv.GetIntField (Handle, selectedIndex_jfieldId);
				}
				// Stores whatever index is passed. Nothing here compares it with the number of
				// items.
				set {
					if (selectedIndex_jfieldId == IntPtr.Zero)
						selectedIndex_jfieldId = JNIEnv.GetFieldID (class_ref, "selectedIndex", "I");
					JNIEnv.SetField (Handle, selectedIndex_jfieldId, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/field[@name='selectedIndices']"
			[global::Android.Runtime.Register ("selectedIndices")]
			protected IList<Java.Lang.Integer> SelectedIndices {
				// The Java field is an Integer array, per the signature "[Ljava/lang/Integer;".
				// FromJniHandle turns the local reference into a JavaArray list and takes
				// ownership of it.
				get {

					if (selectedIndices_jfieldId == IntPtr.Zero)
						selectedIndices_jfieldId = JNIEnv.GetFieldID (class_ref, "selectedIndices", "[Ljava/lang/Integer;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, selectedIndices_jfieldId);
					return JavaArray<global::Java.Lang.Integer>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (selectedIndices_jfieldId == IntPtr.Zero)
						selectedIndices_jfieldId = JNIEnv.GetFieldID (class_ref, "selectedIndices", "[Ljava/lang/Integer;");
					// Turns the managed list into a local reference to a Java Integer array. For
					// example, a list holding 0 and 2 becomes a Java Integer[] of length 2. That
					// reference is deleted in finally once the field holds its own.
					IntPtr native_value = JavaArray<global::Java.Lang.Integer>.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, selectedIndices_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/field[@name='showMinMax']"
			[global::Android.Runtime.Register ("showMinMax")]
			protected bool ShowMinMax {
				// Reads a Java boolean field, whose signature is "Z", as a C# bool.
				get {

					if (showMinMax_jfieldId == IntPtr.Zero)
						showMinMax_jfieldId = JNIEnv.GetFieldID (class_ref, "showMinMax", "Z");
					return JNIEnv.GetBooleanField (Handle, showMinMax_jfieldId);
				}
				// Writes the boolean directly. No reference is created, so the call needs no
				// try/finally.
				set {
					if (showMinMax_jfieldId == IntPtr.Zero)
						showMinMax_jfieldId = JNIEnv.GetFieldID (class_ref, "showMinMax", "Z");
					JNIEnv.SetField (Handle, showMinMax_jfieldId, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/field[@name='titleColorSet']"
			[global::Android.Runtime.Register ("titleColorSet")]
			protected bool TitleColorSet {
				// Reads the titleColorSet flag from the Java object.
				get {

					if (titleColorSet_jfieldId == IntPtr.Zero)
						titleColorSet_jfieldId = JNIEnv.GetFieldID (class_ref, "titleColorSet", "Z");
					return JNIEnv.GetBooleanField (Handle, titleColorSet_jfieldId);
				}
				// Sets the titleColorSet flag in place. Nothing else in this class changes with
				// it.
				set {
					if (titleColorSet_jfieldId == IntPtr.Zero)
						titleColorSet_jfieldId = JNIEnv.GetFieldID (class_ref, "titleColorSet", "Z");
					JNIEnv.SetField (Handle, titleColorSet_jfieldId, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/field[@name='wrapCustomViewInScroll']"
			[global::Android.Runtime.Register ("wrapCustomViewInScroll")]
			protected bool WrapCustomViewInScroll {
				// Reads the wrapCustomViewInScroll flag, using the same "Z" boolean field access
				// as the other flags.
				get {

					if (wrapCustomViewInScroll_jfieldId == IntPtr.Zero)
						wrapCustomViewInScroll_jfieldId = JNIEnv.GetFieldID (class_ref, "wrapCustomViewInScroll", "Z");
					return JNIEnv.GetBooleanField (Handle, wrapCustomViewInScroll_jfieldId);
				}
				// Writes the wrapCustomViewInScroll flag to the Java field.
				set {
					if (wrapCustomViewInScroll_jfieldId == IntPtr.Zero)
						wrapCustomViewInScroll_jfieldId = JNIEnv.GetFieldID (class_ref, "wrapCustomViewInScroll", "Z");
					JNIEnv.SetField (Handle, wrapCustomViewInScroll_jfieldId, value);
				}
			}

			/// <summary>
			/// FindClass resolves the Java class by its binary name, where "$" marks Builder as
			/// nested in MaterialDialog. The resolved handle is stored through ref in
			/// java_class_handle, so later reads reuse it. Every field and method ID in this class
			/// is looked up against this handle.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/garlatix/materialdialogs/MaterialDialog$Builder", ref java_class_handle);
				}
			}

			/// <summary>
			/// The Java class that non-virtual calls target when the runtime type is a managed
			/// subclass of Builder.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Each builder method compares this with GetType(). Equality means no managed subclass
			/// is involved, so ordinary Java virtual dispatch is enough.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (MaterialDialog.Builder); }
			}

			/// <summary>
			/// Wraps a Java Builder that already exists. The transfer argument says whether this
			/// wrapper takes over javaReference; GetObject relies on this when Java hands back a
			/// Builder.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/constructor[@name='MaterialDialog.Builder' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
			[Register (".ctor", "(Landroid/content/Context;)V", "")]
			public unsafe Builder (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero Handle means the base constructor already bound this wrapper to a
				// Java instance, for example one created from the Java side. Creating a second
				// Java object here would orphan the first, so the constructor returns early.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// One stack slot carries the Context argument for the Java constructor. Stack
					// memory lasts until the constructor returns, which covers both creation
					// steps.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// For a managed subclass, the Java object is built from the subclass's own
					// Java class, found through GetType(). That way Java dispatch of overridden
					// methods reaches the managed overrides, whereas the cached constructor ID
					// would build a plain Builder.
					if (GetType () != typeof (Builder)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", __args),
								JniHandleOwnership.TransferLocalRef);
						// StartCreateInstance allocates the object and FinishCreateInstance runs
						// its constructor. SetHandle binds this wrapper between the two steps, so
						// calls made from the Java constructor can already find this managed
						// object.
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", __args);
						return;
					}

					// The "<init>" ID, which takes a Context and returns void, is cached so that
					// later plain Builder constructions skip the lookup.
					if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
						id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
				} finally {
				}
			}

			/// <summary>
			/// Each read calls Java getContext again, and the Context is not cached on the managed
			/// side. The result wraps the returned local reference with TransferLocalRef.
			/// </summary>
			public unsafe global::Android.Content.Context Context {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='getContext' and count(parameter)=0]"
				[Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler")]
				get {
					if (id_getContext == IntPtr.Zero)
						id_getContext = JNIEnv.GetMethodID (class_ref, "getContext", "()Landroid/content/Context;");
					try {
						return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (JNIEnv.CallObjectMethod  (Handle, id_getContext), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <summary>
			/// Returns the int from getItemColor. It always makes a virtual call with no
			/// ThresholdType check, unlike the builder methods below, and a primitive return needs
			/// no reference handling.
			/// </summary>
			public unsafe int ItemColor {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='getItemColor' and count(parameter)=0]"
				[Register ("getItemColor", "()I", "GetGetItemColorHandler")]
				get {
					if (id_getItemColor == IntPtr.Zero)
						id_getItemColor = JNIEnv.GetMethodID (class_ref, "getItemColor", "()I");
					try {

						return JNIEnv.CallIntMethod (Handle, id_getItemColor);
					} finally {
					}
				}
			}

			/// <summary>
			/// Calls getItemsGravity and wraps the returned Java enum object as GravityEnum. Each
			/// read makes a fresh JNI call.
			/// </summary>
			public unsafe global::GarlaTix.MaterialDialogs.GravityEnum ItemsGravity {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='getItemsGravity' and count(parameter)=0]"
				[Register ("getItemsGravity", "()Lcom/garlatix/materialdialogs/GravityEnum;", "GetGetItemsGravityHandler")]
				get {
					if (id_getItemsGravity == IntPtr.Zero)
						id_getItemsGravity = JNIEnv.GetMethodID (class_ref, "getItemsGravity", "()Lcom/garlatix/materialdialogs/GravityEnum;");
					try {
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.GravityEnum> (JNIEnv.CallObjectMethod (Handle, id_getItemsGravity), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <summary>
			/// Obtains the regular Typeface by calling the Java getter getRegularFont, while
			/// MediumFont above reads its field directly.
			/// </summary>
			public unsafe global::Android.Graphics.Typeface RegularFont {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='getRegularFont' and count(parameter)=0]"
				[Register ("getRegularFont", "()Landroid/graphics/Typeface;", "GetGetRegularFontHandler")]
				get {
					if (id_getRegularFont == IntPtr.Zero)
						id_getRegularFont = JNIEnv.GetMethodID (class_ref, "getRegularFont", "()Landroid/graphics/Typeface;");
					try {
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallObjectMethod  (Handle, id_getRegularFont), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Supplies the delegate that Java's native method binding uses to reach n_Adapter…. It
			/// is created once and kept in the static field. Its Func shape is four IntPtr in (JNI
			/// env, this, adapter, callback) and one IntPtr out for the returned Builder.
			/// </summary>
			static Delegate GetAdapter_Landroid_widget_ListAdapter_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_Handler ()
			{
				if (cb_adapter_Landroid_widget_ListAdapter_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_ == null)
					cb_adapter_Landroid_widget_ListAdapter_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Adapter_Landroid_widget_ListAdapter_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_);
				return cb_adapter_Landroid_widget_ListAdapter_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_;
			}

			/// <summary>
			/// Runs when Java calls adapter on an object with a managed override. The Java object
			/// and both arguments are wrapped with DoNotTransfer because their references belong to
			/// the JNI call frame. The call then goes through the virtual Adapter so the override
			/// runs.
			/// </summary>
			static IntPtr n_Adapter_Landroid_widget_ListAdapter_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Widget.IListAdapter p0 = global::Java.Lang.Object.GetObject<global::Android.Widget.IListAdapter> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallback p1 = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret = __this.Adapter (p0, p1);
				// Java receives a new local reference to the managed result. Returning the
				// wrapper's own handle instead would hand Java a reference it does not own.
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='adapter' and count(parameter)=2 and parameter[1][@type='android.widget.ListAdapter'] and parameter[2][@type='com.garlatix.materialdialogs.MaterialDialog.ListCallback']]"
			[Register ("adapter", "(Landroid/widget/ListAdapter;Lcom/garlatix/materialdialogs/MaterialDialog$ListCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetAdapter_Landroid_widget_ListAdapter_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Adapter (global::Android.Widget.IListAdapter p0, global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallback p1)
			{
				// Caches the ID of Java's adapter method, whose signature returns a Builder.
				if (id_adapter_Landroid_widget_ListAdapter_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_ == IntPtr.Zero)
					id_adapter_Landroid_widget_ListAdapter_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_ = JNIEnv.GetMethodID (class_ref, "adapter", "(Landroid/widget/ListAdapter;Lcom/garlatix/materialdialogs/MaterialDialog$ListCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					// Two slots on the stack, [0] for the adapter and [1] for the list callback,
					// in the same order as the Java signature.
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					// When the exact type is Builder, a virtual Java call is made. For a managed
					// subclass calling base.Adapter, a non-virtual call to the Java implementation
					// keeps Java from dispatching back through n_Adapter… into the same override,
					// which would recurse. The else branch looks up its method ID on every call.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_adapter_Landroid_widget_ListAdapter_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "adapter", "(Landroid/widget/ListAdapter;Lcom/garlatix/materialdialogs/MaterialDialog$ListCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for the no-argument alwaysCallInputCallback. Func&lt;IntPtr,
			/// IntPtr, IntPtr&gt; takes the JNI env and the object, and returns the Builder handle.
			/// </summary>
			static Delegate GetAlwaysCallInputCallbackHandler ()
			{
				if (cb_alwaysCallInputCallback == null)
					cb_alwaysCallInputCallback = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AlwaysCallInputCallback);
				return cb_alwaysCallInputCallback;
			}

			/// <summary>
			/// Java-to-managed entry: finds the Builder wrapper for native__this, calls the virtual
			/// method, and returns a new local reference to the result.
			/// </summary>
			static IntPtr n_AlwaysCallInputCallback (IntPtr jnienv, IntPtr native__this)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret = __this.AlwaysCallInputCallback ();
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='alwaysCallInputCallback' and count(parameter)=0]"
			[Register ("alwaysCallInputCallback", "()Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetAlwaysCallInputCallbackHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder AlwaysCallInputCallback ()
			{
				// Takes no arguments, so no JValue array is built. Otherwise it chooses between
				// virtual and non-virtual calls as Adapter does.
				if (id_alwaysCallInputCallback == IntPtr.Zero)
					id_alwaysCallInputCallback = JNIEnv.GetMethodID (class_ref, "alwaysCallInputCallback", "()Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_alwaysCallInputCallback), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "alwaysCallInputCallback", "()Lcom/garlatix/materialdialogs/MaterialDialog$Builder;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Holds the one cached delegate for alwaysCallMultiChoiceCallback, made on first
			/// request.
			/// </summary>
			static Delegate GetAlwaysCallMultiChoiceCallbackHandler ()
			{
				if (cb_alwaysCallMultiChoiceCallback == null)
					cb_alwaysCallMultiChoiceCallback = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AlwaysCallMultiChoiceCallback);
				return cb_alwaysCallMultiChoiceCallback;
			}

			/// <summary>
			/// Lets Java reach a managed override of AlwaysCallMultiChoiceCallback. The this
			/// reference is borrowed, hence DoNotTransfer.
			/// </summary>
			static IntPtr n_AlwaysCallMultiChoiceCallback (IntPtr jnienv, IntPtr native__this)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret = __this.AlwaysCallMultiChoiceCallback ();
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='alwaysCallMultiChoiceCallback' and count(parameter)=0]"
			[Register ("alwaysCallMultiChoiceCallback", "()Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetAlwaysCallMultiChoiceCallbackHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder AlwaysCallMultiChoiceCallback ()
			{
				// Calls Java alwaysCallMultiChoiceCallback. A managed subclass goes through the
				// non-virtual path so that its base call does not loop back into itself.
				if (id_alwaysCallMultiChoiceCallback == IntPtr.Zero)
					id_alwaysCallMultiChoiceCallback = JNIEnv.GetMethodID (class_ref, "alwaysCallMultiChoiceCallback", "()Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_alwaysCallMultiChoiceCallback), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "alwaysCallMultiChoiceCallback", "()Lcom/garlatix/materialdialogs/MaterialDialog$Builder;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for alwaysCallSingleChoiceCallback. The null check means the
			/// delegate is built only on first use.
			/// </summary>
			static Delegate GetAlwaysCallSingleChoiceCallbackHandler ()
			{
				if (cb_alwaysCallSingleChoiceCallback == null)
					cb_alwaysCallSingleChoiceCallback = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AlwaysCallSingleChoiceCallback);
				return cb_alwaysCallSingleChoiceCallback;
			}

			/// <summary>
			/// Entry from Java for the single-choice variant. It has the same shape as the
			/// multi-choice one: wrap this, call, and return a new local handle.
			/// </summary>
			static IntPtr n_AlwaysCallSingleChoiceCallback (IntPtr jnienv, IntPtr native__this)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret = __this.AlwaysCallSingleChoiceCallback ();
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='alwaysCallSingleChoiceCallback' and count(parameter)=0]"
			[Register ("alwaysCallSingleChoiceCallback", "()Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetAlwaysCallSingleChoiceCallbackHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder AlwaysCallSingleChoiceCallback ()
			{
				// Forwards to Java alwaysCallSingleChoiceCallback, with a cached method ID for the
				// exact-type path.
				if (id_alwaysCallSingleChoiceCallback == IntPtr.Zero)
					id_alwaysCallSingleChoiceCallback = JNIEnv.GetMethodID (class_ref, "alwaysCallSingleChoiceCallback", "()Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_alwaysCallSingleChoiceCallback), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "alwaysCallSingleChoiceCallback", "()Lcom/garlatix/materialdialogs/MaterialDialog$Builder;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The Func shape here carries a bool between the object handle and the result. JNI
			/// passes the Java boolean straight in as p0.
			/// </summary>
			static Delegate GetAutoDismiss_ZHandler ()
			{
				if (cb_autoDismiss_Z == null)
					cb_autoDismiss_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_AutoDismiss_Z);
				return cb_autoDismiss_Z;
			}

			/// <summary>
			/// Passes the boolean from Java unchanged to the virtual AutoDismiss, so a managed
			/// override sees exactly what Java sent.
			/// </summary>
			static IntPtr n_AutoDismiss_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret = __this.AutoDismiss (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='autoDismiss' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("autoDismiss", "(Z)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetAutoDismiss_ZHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder AutoDismiss (bool p0)
			{
				// Packs the single bool into a one-slot JValue array for the call to
				// "(Z)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;".
				if (id_autoDismiss_Z == IntPtr.Zero)
					id_autoDismiss_Z = JNIEnv.GetMethodID (class_ref, "autoDismiss", "(Z)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_autoDismiss_Z, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "autoDismiss", "(Z)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for backgroundColor. The int argument travels as a plain value
			/// in the Func signature.
			/// </summary>
			static Delegate GetBackgroundColor_IHandler ()
			{
				if (cb_backgroundColor_I == null)
					cb_backgroundColor_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_BackgroundColor_I);
				return cb_backgroundColor_I;
			}

			/// <summary>
			/// Hands the int from Java to the virtual BackgroundColor and converts the Builder
			/// result into a local reference for Java.
			/// </summary>
			static IntPtr n_BackgroundColor_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret = __this.BackgroundColor (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='backgroundColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("backgroundColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetBackgroundColor_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder BackgroundColor (int p0)
			{
				// The int is passed to Java unchanged, with no conversion or validation here. The
				// ID is cached once for the exact-type path.
				if (id_backgroundColor_I == IntPtr.Zero)
					id_backgroundColor_I = JNIEnv.GetMethodID (class_ref, "backgroundColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_backgroundColor_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "backgroundColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate that Java uses to reach a managed override of
			/// backgroundColorAttr, taking an int and returning a Builder handle.
			/// </summary>
			static Delegate GetBackgroundColorAttr_IHandler ()
			{
				if (cb_backgroundColorAttr_I == null)
					cb_backgroundColorAttr_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_BackgroundColorAttr_I);
				return cb_backgroundColorAttr_I;
			}

			/// <summary>
			/// Wraps this without taking ownership and passes the int to BackgroundColorAttr,
			/// returning a new local reference to the Builder it produces.
			/// </summary>
			static IntPtr n_BackgroundColorAttr_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret = __this.BackgroundColorAttr (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169
		}
	}
}
