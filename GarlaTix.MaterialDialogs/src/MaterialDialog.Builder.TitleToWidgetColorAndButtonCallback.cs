/*
 * Exposes a Java dialog builder's title, title color, title gravity, typeface and widget color
 * setters to C#, along with a wrapper for a Java button callback class. Each setter comes as a
 * pair. A public virtual method calls the Java method through JNI and wraps the builder it
 * returns. A static n_ method is what Java invokes when a managed subclass overrides that setter:
 * it turns the raw handles into managed objects, calls the virtual method, and hands the result
 * back as a new local reference. Method IDs and callback delegates are looked up on first use and
 * cached in static fields. The ButtonCallback wrapper creates or adopts its Java peer and forwards
 * clone to Java.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace GarlaTix.MaterialDialogs {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog']"
	public partial class MaterialDialog : global::GarlaTix.MaterialDialogs.DialogBase, global::Android.Views.View.IOnClickListener, global::Android.Widget.AdapterView.IOnItemClickListener {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']"
		public partial class Builder : global::Java.Lang.Object {

			/// <summary>
			/// Java calls this when a managed subclass of Builder has overridden Title(int). It
			/// finds the managed peer for native__this, runs the C# virtual Title (the override, or
			/// the base call into Java), and returns the resulting builder to Java as a JNI handle.
			/// </summary>
			static IntPtr n_Title_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// DoNotTransfer because the JNI caller still owns native__this, so the managed
				// wrapper must not release that reference.
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// ToLocalJniHandle creates a fresh local reference for the returned builder, which
				// Java receives as this native method's return value.
				return JNIEnv.ToLocalJniHandle (__this.Title (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='title' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("title", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetTitle_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Title (int p0)
			{
				// The method ID is looked up once and then reused from the static field. A value
				// of IntPtr.Zero means the lookup has not happened yet.
				if (id_title_I == IntPtr.Zero)
					id_title_I = JNIEnv.GetMethodID (class_ref, "title", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// The finally block is empty because the int argument creates no JNI reference
				// that would need freeing.
				try {

					// A one-slot JValue array on the stack holds the single int argument. It lives
					// only for the duration of this call.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// If the runtime type is exactly the bound type, a virtual call lets Java
					// dispatch normally. For a managed subclass, a virtual call would reach the
					// Java-side override, which calls back through n_Title_I into the C# override
					// and could loop forever. The else branch therefore uses a nonvirtual call on
					// ThresholdClass, so base.Title lands on the Java implementation. That branch
					// looks up its method ID on every call instead of using the cached one.
					// TransferLocalRef lets the returned wrapper take over the local reference
					// Java returned.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_title_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "title", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// The Register attribute names this method so the runtime can obtain the delegate that
			/// the Java native method binds to. The delegate is built once and kept in the static
			/// field, so the same instance stays referenced for later registrations.
			/// </summary>
			static Delegate GetTitle_Ljava_lang_CharSequence_Handler ()
			{
				// JNINativeWrapper.CreateDelegate wraps n_Title_Ljava_lang_CharSequence_ with a
				// Func whose shape matches the JNI callback: the environment, the target object,
				// the CharSequence handle, and the returned builder handle.
				if (cb_title_Ljava_lang_CharSequence_ == null)
					cb_title_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Title_Ljava_lang_CharSequence_);
				return cb_title_Ljava_lang_CharSequence_;
			}

			/// <summary>
			/// Java calls this when a managed subclass has overridden Title(ICharSequence). It
			/// converts both the builder handle and the CharSequence handle into managed wrappers,
			/// then passes the result back as a local handle.
			/// </summary>
			static IntPtr n_Title_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The argument handle is borrowed from the JNI caller, so DoNotTransfer keeps the
				// wrapper from deleting it.
				global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Title (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='title' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
			[Register ("title", "(Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetTitle_Ljava_lang_CharSequence_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Title (global::Java.Lang.ICharSequence p0)
			{
				if (id_title_Ljava_lang_CharSequence_ == IntPtr.Zero)
					id_title_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "title", "(Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// Unlike the int overloads, this overload creates a new local reference for the
				// argument. This method owns that reference and frees it in the finally block.
				IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
				try {

					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// The result is stored in __ret and returned from inside the try block. The
					// finally block therefore runs only after the Java call has finished using
					// native_p0.
					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_title_Ljava_lang_CharSequence_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "title", "(Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// Deleting the argument's local reference in finally frees the slot even when
					// the Java call throws. Without it, repeated calls on one thread would pile up
					// local references until the frame returns.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='title' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			public MaterialDialog.Builder Title (string p0)
			{
				// This string convenience overload is neither virtual nor registered, so Java
				// never calls it directly. It wraps the C# string in a temporary Java string (null
				// stays null) and forwards to the ICharSequence overload, so any subclass override
				// of that overload still runs. For example, Title("Hello") creates one Java
				// string, passes it through the cast, and then disposes of it.
				global::Java.Lang.String native_p0 = p0 == null ? null : new global::Java.Lang.String (p0);
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __result = Title ((global::Java.Lang.ICharSequence) native_p0);
				// Disposing releases the temporary Java string's peer straight away rather than
				// waiting for garbage collection. The null check skips this step when no wrapper
				// was created.
				if (native_p0 != null)
					native_p0.Dispose ();
				return __result;
			}

			/// <summary>
			/// Builds and caches the delegate that Java uses to reach n_TitleColor_I. The Register
			/// attribute on TitleColor names this method.
			/// </summary>
			static Delegate GetTitleColor_IHandler ()
			{
				if (cb_titleColor_I == null)
					cb_titleColor_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_TitleColor_I);
				return cb_titleColor_I;
			}

			/// <summary>
			/// Java calls this when a managed subclass overrides TitleColor. The int arrives by
			/// value, so only the builder handle needs converting.
			/// </summary>
			static IntPtr n_TitleColor_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.TitleColor (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='titleColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("titleColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetTitleColor_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder TitleColor (int p0)
			{
				// Uses the same lazy lookup as the other setters. The method ID is cached per
				// signature, so each overload keeps its own field.
				if (id_titleColor_I == IntPtr.Zero)
					id_titleColor_I = JNIEnv.GetMethodID (class_ref, "titleColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {

					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// The type check chooses between virtual and nonvirtual dispatch for the same
					// reason explained in Title(int). The int argument is passed to Java
					// unchanged, and no range check is made here.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_titleColor_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "titleColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Creates the delegate for n_TitleColorAttr_I on first request and returns the cached
			/// one afterwards.
			/// </summary>
			static Delegate GetTitleColorAttr_IHandler ()
			{
				if (cb_titleColorAttr_I == null)
					cb_titleColorAttr_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_TitleColorAttr_I);
				return cb_titleColorAttr_I;
			}

			/// <summary>
			/// The callback path for TitleColorAttr overrides. It has the same shape as
			/// n_TitleColor_I and differs only in which virtual method it calls.
			/// </summary>
			static IntPtr n_TitleColorAttr_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.TitleColorAttr (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='titleColorAttr' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("titleColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetTitleColorAttr_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder TitleColorAttr (int p0)
			{
				if (id_titleColorAttr_I == IntPtr.Zero)
					id_titleColorAttr_I = JNIEnv.GetMethodID (class_ref, "titleColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {

					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// As in the other int setters, the int is forwarded unchanged. The returned
					// builder is whatever object the Java method gives back, wrapped with
					// TransferLocalRef.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_titleColorAttr_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "titleColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate factory for the TitleColorRes callback, cached after the first call.
			/// </summary>
			static Delegate GetTitleColorRes_IHandler ()
			{
				if (cb_titleColorRes_I == null)
					cb_titleColorRes_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_TitleColorRes_I);
				return cb_titleColorRes_I;
			}

			/// <summary>
			/// The callback path for TitleColorRes overrides. It borrows the builder handle and
			/// returns a new local handle for the result.
			/// </summary>
			static IntPtr n_TitleColorRes_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.TitleColorRes (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='titleColorRes' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("titleColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetTitleColorRes_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder TitleColorRes (int p0)
			{
				if (id_titleColorRes_I == IntPtr.Zero)
					id_titleColorRes_I = JNIEnv.GetMethodID (class_ref, "titleColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {

					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// The same choice between virtual and nonvirtual dispatch. Each call in the
					// else branch does a fresh method lookup on ThresholdClass.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_titleColorRes_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "titleColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate factory for the TitleGravity callback. Its Func shape takes an object
			/// handle for the GravityEnum argument, not an int.
			/// </summary>
			static Delegate GetTitleGravity_Lcom_garlatix_materialdialogs_GravityEnum_Handler ()
			{
				if (cb_titleGravity_Lcom_garlatix_materialdialogs_GravityEnum_ == null)
					cb_titleGravity_Lcom_garlatix_materialdialogs_GravityEnum_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_TitleGravity_Lcom_garlatix_materialdialogs_GravityEnum_);
				return cb_titleGravity_Lcom_garlatix_materialdialogs_GravityEnum_;
			}

			/// <summary>
			/// Java calls this when a managed subclass overrides TitleGravity. It wraps the
			/// incoming GravityEnum handle without taking ownership before calling the virtual
			/// method.
			/// </summary>
			static IntPtr n_TitleGravity_Lcom_garlatix_materialdialogs_GravityEnum_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::GarlaTix.MaterialDialogs.GravityEnum p0 = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.GravityEnum> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.TitleGravity (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='titleGravity' and count(parameter)=1 and parameter[1][@type='com.garlatix.materialdialogs.GravityEnum']]"
			[Register ("titleGravity", "(Lcom/garlatix/materialdialogs/GravityEnum;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetTitleGravity_Lcom_garlatix_materialdialogs_GravityEnum_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder TitleGravity (global::GarlaTix.MaterialDialogs.GravityEnum p0)
			{
				// Lazy method ID lookup for the GravityEnum signature.
				if (id_titleGravity_Lcom_garlatix_materialdialogs_GravityEnum_ == IntPtr.Zero)
					id_titleGravity_Lcom_garlatix_materialdialogs_GravityEnum_ = JNIEnv.GetMethodID (class_ref, "titleGravity", "(Lcom/garlatix/materialdialogs/GravityEnum;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {

					// The JValue is built from the GravityEnum wrapper's existing handle, not from
					// a newly created local reference. That is why, unlike Title(ICharSequence),
					// there is nothing to delete in the finally block.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_titleGravity_Lcom_garlatix_materialdialogs_GravityEnum_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "titleGravity", "(Lcom/garlatix/materialdialogs/GravityEnum;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}

			/// <summary>
			/// Delegate factory for the two-Typeface overload. The Func carries two argument
			/// handles, so it takes five IntPtr-typed parameters in total, including the return
			/// value.
			/// </summary>
			static Delegate GetTypeface_Landroid_graphics_Typeface_Landroid_graphics_Typeface_Handler ()
			{
				if (cb_typeface_Landroid_graphics_Typeface_Landroid_graphics_Typeface_ == null)
					cb_typeface_Landroid_graphics_Typeface_Landroid_graphics_Typeface_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Typeface_Landroid_graphics_Typeface_Landroid_graphics_Typeface_);
				return cb_typeface_Landroid_graphics_Typeface_Landroid_graphics_Typeface_;
			}

			/// <summary>
			/// Java calls this when a managed subclass overrides Typeface(Typeface, Typeface). Both
			/// Typeface handles are wrapped as borrowed references before the virtual method runs.
			/// </summary>
			static IntPtr n_Typeface_Landroid_graphics_Typeface_Landroid_graphics_Typeface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Typeface p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Typeface p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_p1, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Typeface (p0, p1));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='typeface' and count(parameter)=2 and parameter[1][@type='android.graphics.Typeface'] and parameter[2][@type='android.graphics.Typeface']]"
			[Register ("typeface", "(Landroid/graphics/Typeface;Landroid/graphics/Typeface;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetTypeface_Landroid_graphics_Typeface_Landroid_graphics_Typeface_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Typeface (global::Android.Graphics.Typeface p0, global::Android.Graphics.Typeface p1)
			{
				// This overload has its own cached ID because its JNI signature differs from the
				// string overload's, even though both map to the Java method named typeface.
				if (id_typeface_Landroid_graphics_Typeface_Landroid_graphics_Typeface_ == IntPtr.Zero)
					id_typeface_Landroid_graphics_Typeface_Landroid_graphics_Typeface_ = JNIEnv.GetMethodID (class_ref, "typeface", "(Landroid/graphics/Typeface;Landroid/graphics/Typeface;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {

					// A two-slot JValue array holds both arguments in parameter order. Slot 0 is
					// p0 and slot 1 is p1, matching the JNI signature.
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					// Both arguments pass their wrappers' existing handles, so no local references
					// are created and none need freeing afterwards.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_typeface_Landroid_graphics_Typeface_Landroid_graphics_Typeface_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "typeface", "(Landroid/graphics/Typeface;Landroid/graphics/Typeface;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}

			/// <summary>
			/// Delegate factory for the two-string Typeface callback.
			/// </summary>
			static Delegate GetTypeface_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_typeface_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_typeface_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Typeface_Ljava_lang_String_Ljava_lang_String_);
				return cb_typeface_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Java calls this when a managed subclass overrides Typeface(string, string).
			/// JNIEnv.GetString copies each Java string into a C# string and leaves the borrowed
			/// handles untouched.
			/// </summary>
			static IntPtr n_Typeface_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Typeface (p0, p1));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='typeface' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
			[Register ("typeface", "(Ljava/lang/String;Ljava/lang/String;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetTypeface_Ljava_lang_String_Ljava_lang_String_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Typeface (string p0, string p1)
			{
				// Lazy method ID lookup for the (String, String) signature of typeface.
				if (id_typeface_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_typeface_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "typeface", "(Ljava/lang/String;Ljava/lang/String;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// NewString creates a new Java string local reference for each argument. The
				// finally block deletes both after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {

					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (native_p1);
					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					// The same dispatch choice as the other setters. Both string handles stay
					// valid until the finally block runs.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_typeface_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "typeface", "(Ljava/lang/String;Ljava/lang/String;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// Both local references are deleted even if the Java call throws, so each call
					// leaves behind no leftover string references.
					JNIEnv.DeleteLocalRef (native_p0);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// Delegate factory for the WidgetColor callback, created once and cached.
			/// </summary>
			static Delegate GetWidgetColor_IHandler ()
			{
				if (cb_widgetColor_I == null)
					cb_widgetColor_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_WidgetColor_I);
				return cb_widgetColor_I;
			}

			/// <summary>
			/// The callback path for WidgetColor overrides. It converts the builder handle and
			/// passes the int through as is.
			/// </summary>
			static IntPtr n_WidgetColor_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WidgetColor (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='widgetColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("widgetColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetWidgetColor_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder WidgetColor (int p0)
			{
				// Lazy method ID lookup for widgetColor(int).
				if (id_widgetColor_I == IntPtr.Zero)
					id_widgetColor_I = JNIEnv.GetMethodID (class_ref, "widgetColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {

					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// The same dispatch choice between the bound type and a managed subclass. The
					// result is the builder returned by Java, wrapped with TransferLocalRef.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_widgetColor_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "widgetColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate factory for the WidgetColorAttr callback.
			/// </summary>
			static Delegate GetWidgetColorAttr_IHandler ()
			{
				if (cb_widgetColorAttr_I == null)
					cb_widgetColorAttr_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_WidgetColorAttr_I);
				return cb_widgetColorAttr_I;
			}

			/// <summary>
			/// The callback path for WidgetColorAttr overrides. It has the same shape as the other
			/// int callbacks.
			/// </summary>
			static IntPtr n_WidgetColorAttr_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WidgetColorAttr (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='widgetColorAttr' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("widgetColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetWidgetColorAttr_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder WidgetColorAttr (int p0)
			{
				// Lazy method ID lookup for widgetColorAttr(int).
				if (id_widgetColorAttr_I == IntPtr.Zero)
					id_widgetColorAttr_I = JNIEnv.GetMethodID (class_ref, "widgetColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {

					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_widgetColorAttr_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "widgetColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate factory for the WidgetColorRes callback.
			/// </summary>
			static Delegate GetWidgetColorRes_IHandler ()
			{
				if (cb_widgetColorRes_I == null)
					cb_widgetColorRes_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_WidgetColorRes_I);
				return cb_widgetColorRes_I;
			}

			/// <summary>
			/// The callback path for WidgetColorRes overrides. It borrows the builder handle and
			/// returns a new local handle.
			/// </summary>
			static IntPtr n_WidgetColorRes_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WidgetColorRes (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='widgetColorRes' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("widgetColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetWidgetColorRes_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder WidgetColorRes (int p0)
			{
				// Lazy method ID lookup for widgetColorRes(int).
				if (id_widgetColorRes_I == IntPtr.Zero)
					id_widgetColorRes_I = JNIEnv.GetMethodID (class_ref, "widgetColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {

					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_widgetColorRes_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "widgetColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

		} // class MaterialDialog.Builder

		// Metadata.xml XPath class reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.ButtonCallback']"
		[global::Android.Runtime.Register ("com/garlatix/materialdialogs/MaterialDialog$ButtonCallback", DoNotGenerateAcw=true)]
		public abstract partial class ButtonCallback : global::Java.Lang.Object {
			/// <summary>
			/// Caches the Java class handle that FindClass fills in through the ref parameter, so
			/// the class is not looked up again on every access to class_ref.
			/// </summary>
			internal static IntPtr java_class_handle;
			static IntPtr id_ctor;
			/// <summary>
			/// Every method ID lookup and constructor call in ButtonCallback resolves against this
			/// class reference.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/garlatix/materialdialogs/MaterialDialog$ButtonCallback", ref java_class_handle);
				}
			}

			/// <summary>
			/// ThresholdClass and ThresholdType tell the binding runtime which Java class and which
			/// C# type mark the boundary between this wrapper and managed subclasses.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ButtonCallback); }
			}

			/// <summary>
			/// Used when the runtime wraps a Java object that already exists. The transfer value
			/// decides whether this wrapper takes over the reference it is given.
			/// </summary>
			protected ButtonCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			/// <summary>
			/// Per-member cache fields. Each ID starts at IntPtr.Zero and each delegate starts at
			/// null until the first lookup stores a value. In the code here, only id_clone and
			/// id_ctor are filled in.
			/// </summary>
			static IntPtr id_clone;
			static IntPtr id_equals_Ljava_lang_Object_;
			static IntPtr id_hashCode;
			static Delegate cb_onNegative_Lcom_garlatix_materialdialogs_MaterialDialog_;
			static IntPtr id_onNegative_Lcom_garlatix_materialdialogs_MaterialDialog_;
			static Delegate cb_onNeutral_Lcom_garlatix_materialdialogs_MaterialDialog_;
			static IntPtr id_onNeutral_Lcom_garlatix_materialdialogs_MaterialDialog_;
			static Delegate cb_onPositive_Lcom_garlatix_materialdialogs_MaterialDialog_;
			static IntPtr id_onPositive_Lcom_garlatix_materialdialogs_MaterialDialog_;
			static IntPtr id_toString;
			[Register (".ctor", "()V", "")]
			public ButtonCallback () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a Java peer is already attached to this object, no new Java instance is
				// created.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// For a managed subclass, the Java instance is created from the subclass's own
					// type and a no-argument constructor, so Java-side overrides route back to the
					// C# overrides. Creation is split into two steps so that the handle is set on
					// this object before FinishCreateInstance runs the Java constructor.
					if (GetType () != typeof (ButtonCallback)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
					JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// This path builds the base Java class directly, using its no-argument
					// constructor ID, which is cached after the first lookup.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");

					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
				JniHandleOwnership.TransferLocalRef);

					// Running the constructor after SetHandle means the managed object already
					// holds its handle while Java construction completes.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.ButtonCallback']/method[@name='clone' and count(parameter)=0]"
			[Register ("clone", "()Ljava/lang/Object;", "")]
			protected sealed override unsafe global::Java.Lang.Object Clone ()
			{
				// Clone always makes a virtual Java call with no dispatch check. Being sealed, it
				// cannot be overridden in C#, so there is no override to loop back into.
				if (id_clone == IntPtr.Zero)
					id_clone = JNIEnv.GetMethodID (class_ref, "clone", "()Ljava/lang/Object;");
				try {
					// The returned clone is wrapped as a plain Java.Lang.Object that takes over
					// the local reference Java returned.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_clone), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

		} // class MaterialDialog.ButtonCallback

	}
}
