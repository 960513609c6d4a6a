/*
 * Exposes Java builder setters for message content, its color, gravity and line spacing, a custom
 * view, a dismiss listener and divider color to managed code through JNI. Each setter resolves and
 * caches a Java method ID, packs its arguments into a stack-allocated JValue array, calls into
 * Java, and wraps the returned reference as a managed Builder so calls can be chained. The paired
 * Get…Handler and n_… members run the other way: when Java calls one of these methods on an
 * instance of a managed subclass, the runtime gets a delegate from the handler named in the
 * Register attribute, and the n_ method forwards to the managed virtual method.
 */
using System;

using Android;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;


namespace GarlaTix.MaterialDialogs
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog']"
	public partial class MaterialDialog : global::GarlaTix.MaterialDialogs.DialogBase, global::Android.Views.View.IOnClickListener, global::Android.Widget.AdapterView.IOnItemClickListener {
	
		// Metadata.xml XPath class reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']"
		public partial class Builder : global::Java.Lang.Object {
		
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='content' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.Object...']]"
			[Register ("content", "(I[Ljava/lang/Object;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetContent_IarrayLjava_lang_Object_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Content (int p0, params global::Java.Lang.Object[] p1)
			{
				// Method IDs are looked up on class_ref only the first time, when the static field
				// still holds IntPtr.Zero, and are then reused by every instance. Each overload
				// keeps its own field because the JNI signature string differs: here it is an int
				// followed by an Object array.
				if (id_content_IarrayLjava_lang_Object_ == IntPtr.Zero)
					id_content_IarrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "content", "(I[Ljava/lang/Object;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// Builds a Java Object[] holding the managed elements, as a local reference, so it
				// can be passed as the second JNI argument.
				IntPtr native_p1 = JNIEnv.NewArray (p1);
				try {
					// The JValue slots must follow the order of the parameters in the signature
					// string: slot 0 is the int, slot 1 is the array handle.
					JValue *__args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (native_p1);
					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					// ThresholdType is the managed type this wrapper binds. When the runtime type
					// is exactly that type, an ordinary virtual JNI call is made. For a managed
					// subclass, CallNonvirtualObjectMethod runs the implementation declared on
					// ThresholdClass. A virtual call there could dispatch to the subclass's Java
					// override, reenter the managed override and recurse.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_content_IarrayLjava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "content", "(I[Ljava/lang/Object;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					// TransferLocalRef hands the returned local reference to GetObject, which
					// takes ownership of it. For that reason no DeleteLocalRef follows for the
					// result.
					return __ret;
				} finally {
					// Runs whether the Java call returns or throws. The array's local reference is
					// released only on the path where p1 was non-null.
					if (p1 != null) {
						// Copies the Java array's elements back into p1, so any change the Java
						// side made to the arguments shows up in the caller's managed array.
						JNIEnv.CopyArray (native_p1, p1);
						JNIEnv.DeleteLocalRef (native_p1);
					}
				}
			}
		
#pragma warning disable 0169
			/// <summary>
			/// Returns the delegate the runtime binds to the Java content(CharSequence) method. The
			/// delegate is created once and kept in a static field, so the same instance is
			/// returned on every later request.
			/// </summary>
			static Delegate GetContent_Ljava_lang_CharSequence_Handler ()
			{
				if (cb_content_Ljava_lang_CharSequence_ == null)
					cb_content_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Content_Ljava_lang_CharSequence_);
				return cb_content_Ljava_lang_CharSequence_;
			}
			
			/// <summary>
			/// Entry point for calls that come from Java. It turns the receiver and argument
			/// handles into managed objects and dispatches to the virtual Content, so an override
			/// in a managed subclass takes effect.
			/// </summary>
			private static IntPtr n_Content_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// DoNotTransfer is used because these handles belong to the calling Java frame.
				// The managed wrappers must not release them.
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
				// ToLocalJniHandle gives Java a new local reference to the returned Builder, which
				// is what the JNI method must return.
				return JNIEnv.ToLocalJniHandle (__this.Content (p0));
			}
#pragma warning restore 0169
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='content' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
			[Register ("content", "(Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetContent_Ljava_lang_CharSequence_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Content (global::Java.Lang.ICharSequence p0)
			{
				// Same lazy caching as the other setters, this time keyed to the CharSequence
				// signature.
				if (id_content_Ljava_lang_CharSequence_ == IntPtr.Zero)
					id_content_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "content", "(Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// Makes a JNI local reference for the char sequence. It is released in the finally
				// block below, whether or not the call succeeds.
				IntPtr native_p0 = Android.Runtime.CharSequence.ToLocalJniHandle (p0);
				try {
					JValue *__args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					// The type check and the nonvirtual fallback have the same purpose as in the
					// int overload above.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_content_Ljava_lang_CharSequence_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "content", "(Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// Deletes only the argument reference. The result reference was already handed
					// over to the managed wrapper.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		
			/// <summary>
			/// Convenience overload for a managed string. It wraps the string in a Java.Lang.String
			/// and forwards to the ICharSequence overload, so a null string reaches Java as a null
			/// CharSequence.
			/// </summary>
			public MaterialDialogs.MaterialDialog.Builder Content (string p0)
			{
				// A null string stays null, so no Java object is created for it.
				global::Java.Lang.String jls_p0 = p0 == null ? null : new global::Java.Lang.String (p0);
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret = Content ((global::Java.Lang.ICharSequence) jls_p0);
				// Disposes the temporary wrapper once the call has returned. The Java side already
				// received the value during the call.
				if (jls_p0 != null) jls_p0.Dispose ();
				return __ret;
			}
		
#pragma warning disable 0169
			/// <summary>
			/// Lazily creates the callback delegate for contentColor(int) and caches it in the
			/// static field.
			/// </summary>
			static Delegate GetContentColor_IHandler ()
			{
				if (cb_contentColor_I == null)
					cb_contentColor_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_ContentColor_I);
				return cb_contentColor_I;
			}
			
			/// <summary>
			/// Primitive ints cross JNI unchanged, so only the receiver handle needs converting
			/// before ContentColor runs on the managed instance.
			/// </summary>
			private static IntPtr n_ContentColor_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ContentColor (p0));
			}
#pragma warning restore 0169
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='contentColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("contentColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetContentColor_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder ContentColor (int p0)
			{
				// Cached lookup of the contentColor method ID; a single int argument means the
				// signature is (I) returning the Builder.
				if (id_contentColor_I == IntPtr.Zero)
					id_contentColor_I = JNIEnv.GetMethodID (class_ref, "contentColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue *__args = stackalloc JValue [1];
					// The int is placed in the JValue slot as a value; there is no JNI reference
					// to release afterwards.
					__args [0] = new JValue (p0);
					// The plain type takes the cached virtual call, while a subclass takes a
					// nonvirtual call whose method ID is looked up on ThresholdClass each time it
					// runs.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_contentColor_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "contentColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		
#pragma warning disable 0169
			/// <summary>
			/// Handler for contentColorAttr(int); it caches its delegate the same way the other
			/// handlers do.
			/// </summary>
			static Delegate GetContentColorAttr_IHandler ()
			{
				if (cb_contentColorAttr_I == null)
					cb_contentColorAttr_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_ContentColorAttr_I);
				return cb_contentColorAttr_I;
			}
			
			/// <summary>
			/// Resolves the Builder from the receiver handle, calls the managed ContentColorAttr
			/// with the raw int, and returns a new local reference to the result.
			/// </summary>
			private static IntPtr n_ContentColorAttr_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ContentColorAttr (p0));
			}
#pragma warning restore 0169
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='contentColorAttr' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("contentColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetContentColorAttr_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder ContentColorAttr (int p0)
			{
				// The contentColorAttr method ID is looked up once and kept in its own static
				// field.
				if (id_contentColorAttr_I == IntPtr.Zero)
					id_contentColorAttr_I = JNIEnv.GetMethodID (class_ref, "contentColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue *__args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// Takes the virtual or nonvirtual path depending on whether this object is
					// exactly the bound type.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_contentColorAttr_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "contentColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		
#pragma warning disable 0169
			/// <summary>
			/// Handler for contentColorRes(int); it creates the delegate once and keeps it for
			/// later registrations.
			/// </summary>
			static Delegate GetContentColorRes_IHandler ()
			{
				if (cb_contentColorRes_I == null)
					cb_contentColorRes_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_ContentColorRes_I);
				return cb_contentColorRes_I;
			}
			
			/// <summary>
			/// Forwards a Java call to the managed ContentColorRes, passing the int argument
			/// unchanged.
			/// </summary>
			private static IntPtr n_ContentColorRes_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ContentColorRes (p0));
			}
#pragma warning restore 0169
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='contentColorRes' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("contentColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetContentColorRes_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder ContentColorRes (int p0)
			{
				// Lazily caches the contentColorRes method ID on first use.
				if (id_contentColorRes_I == IntPtr.Zero)
					id_contentColorRes_I = JNIEnv.GetMethodID (class_ref, "contentColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue *__args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// The result is wrapped with TransferLocalRef in both branches, so the wrapper
					// owns the returned reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_contentColorRes_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "contentColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		
#pragma warning disable 0169
			/// <summary>
			/// Handler for contentGravity, whose argument is a Java object rather than a primitive.
			/// </summary>
			static Delegate GetContentGravity_Lcom_garlatix_materialdialogs_GravityEnum_Handler ()
			{
				if (cb_contentGravity_Lcom_garlatix_materialdialogs_GravityEnum_ == null)
					cb_contentGravity_Lcom_garlatix_materialdialogs_GravityEnum_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ContentGravity_Lcom_garlatix_materialdialogs_GravityEnum_);
				return cb_contentGravity_Lcom_garlatix_materialdialogs_GravityEnum_;
			}
			
			/// <summary>
			/// Needs both the receiver and the argument converted from handles, because GravityEnum
			/// is a Java object type.
			/// </summary>
			private static IntPtr n_ContentGravity_Lcom_garlatix_materialdialogs_GravityEnum_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Maps the gravity handle to its managed wrapper without taking ownership of the
				// caller's reference.
				global::GarlaTix.MaterialDialogs.GravityEnum p0 = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.GravityEnum> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ContentGravity (p0));
			}
#pragma warning restore 0169
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='contentGravity' and count(parameter)=1 and parameter[1][@type='com.garlatix.materialdialogs.GravityEnum']]"
			[Register ("contentGravity", "(Lcom/garlatix/materialdialogs/GravityEnum;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetContentGravity_Lcom_garlatix_materialdialogs_GravityEnum_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder ContentGravity (global::GarlaTix.MaterialDialogs.GravityEnum p0)
			{
				// Caches the method ID for the signature that takes a GravityEnum object and
				// returns the Builder.
				if (id_contentGravity_Lcom_garlatix_materialdialogs_GravityEnum_ == IntPtr.Zero)
					id_contentGravity_Lcom_garlatix_materialdialogs_GravityEnum_ = JNIEnv.GetMethodID (class_ref, "contentGravity", "(Lcom/garlatix/materialdialogs/GravityEnum;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue *__args = stackalloc JValue [1];
					// JValue built from the managed wrapper carries that object's JNI handle into
					// the call.
					__args [0] = new JValue (p0);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_contentGravity_Lcom_garlatix_materialdialogs_GravityEnum_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "contentGravity", "(Lcom/garlatix/materialdialogs/GravityEnum;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		
#pragma warning disable 0169
			/// <summary>
			/// Handler for contentLineSpacing(float); it caches the delegate in a static field.
			/// </summary>
			static Delegate GetContentLineSpacing_FHandler ()
			{
				if (cb_contentLineSpacing_F == null)
					cb_contentLineSpacing_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, IntPtr>) n_ContentLineSpacing_F);
				return cb_contentLineSpacing_F;
			}
			
			/// <summary>
			/// Floats cross JNI as plain values, so only the receiver is resolved before
			/// ContentLineSpacing runs.
			/// </summary>
			private static IntPtr n_ContentLineSpacing_F (IntPtr jnienv, IntPtr native__this, float p0)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ContentLineSpacing (p0));
			}
#pragma warning restore 0169
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='contentLineSpacing' and count(parameter)=1 and parameter[1][@type='float']]"
			[Register ("contentLineSpacing", "(F)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetContentLineSpacing_FHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder ContentLineSpacing (float p0)
			{
				// The signature (F) selects the float overload; its ID is cached after the first
				// lookup.
				if (id_contentLineSpacing_F == IntPtr.Zero)
					id_contentLineSpacing_F = JNIEnv.GetMethodID (class_ref, "contentLineSpacing", "(F)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue *__args = stackalloc JValue [1];
					// The float goes into the JValue slot unchanged, for example 1.2f arrives as
					// 1.2f on the Java side.
					__args [0] = new JValue (p0);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_contentLineSpacing_F, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "contentLineSpacing", "(F)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		
#pragma warning disable 0169
			/// <summary>
			/// Handler for customView(View, boolean); the delegate type lists the extra View handle
			/// and bool in parameter order.
			/// </summary>
			static Delegate GetCustomView_Landroid_view_View_ZHandler ()
			{
				if (cb_customView_Landroid_view_View_Z == null)
					cb_customView_Landroid_view_View_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_CustomView_Landroid_view_View_Z);
				return cb_customView_Landroid_view_View_Z;
			}
			
			/// <summary>
			/// Receives the view as a handle and the bool already converted, then dispatches to the
			/// managed CustomView.
			/// </summary>
			private static IntPtr n_CustomView_Landroid_view_View_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_view, bool wrapInScrollView)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the incoming view handle without taking ownership, because the Java caller
				// still holds that reference.
				global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.CustomView (view, wrapInScrollView));
			}
#pragma warning restore 0169
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='customView' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='boolean']]"
			[Register ("customView", "(Landroid/view/View;Z)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetCustomView_Landroid_view_View_ZHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder CustomView (global::Android.Views.View view, bool wrapInScrollView)
			{
				// Caches the ID of the customView overload that takes a View object, distinct from
				// the layout-id overload below.
				if (id_customView_Landroid_view_View_Z == IntPtr.Zero)
					id_customView_Landroid_view_View_Z = JNIEnv.GetMethodID (class_ref, "customView", "(Landroid/view/View;Z)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue *__args = stackalloc JValue [2];
					// Slot 0 carries the view's JNI handle, matching the first parameter in the
					// signature.
					__args [0] = new JValue (view);
					// Slot 1 carries the boolean that the signature's trailing Z stands for.
					__args [1] = new JValue (wrapInScrollView);
					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					// Virtual or nonvirtual dispatch is chosen the same way as in the other
					// setters.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_customView_Landroid_view_View_Z, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "customView", "(Landroid/view/View;Z)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}
		
#pragma warning disable 0169
			/// <summary>
			/// Handler for customView(int, boolean), the overload that receives a layout id instead
			/// of a View.
			/// </summary>
			static Delegate GetCustomView_IZHandler ()
			{
				if (cb_customView_IZ == null)
					cb_customView_IZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool, IntPtr>) n_CustomView_IZ);
				return cb_customView_IZ;
			}
			
			/// <summary>
			/// Both arguments are primitives, so they are forwarded to the managed CustomView
			/// unchanged.
			/// </summary>
			private static IntPtr n_CustomView_IZ (IntPtr jnienv, IntPtr native__this, int layoutRes, bool wrapInScrollView)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).CustomView (layoutRes, wrapInScrollView));
			}
#pragma warning restore 0169
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='customView' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
			[Register ("customView", "(IZ)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetCustomView_IZHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder CustomView (int layoutRes, bool wrapInScrollView)
			{
				// The (IZ) signature keeps this ID apart from the View overload, so each overload
				// gets its own cache field.
				if (id_customView_IZ == IntPtr.Zero)
					id_customView_IZ = JNIEnv.GetMethodID (class_ref, "customView", "(IZ)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue *__args = stackalloc JValue [2];
					// Layout id first and flag second, matching the order in the signature.
					__args [0] = new JValue (layoutRes);
					__args [1] = new JValue (wrapInScrollView);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_customView_IZ, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "customView", "(IZ)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		
#pragma warning disable 0169
			/// <summary>
			/// Handler for dismissListener, whose argument is the Android
			/// DialogInterface.OnDismissListener interface.
			/// </summary>
			static Delegate GetDismissListener_Landroid_content_DialogInterface_OnDismissListener_Handler ()
			{
				if (cb_dismissListener_Landroid_content_DialogInterface_OnDismissListener_ == null)
					cb_dismissListener_Landroid_content_DialogInterface_OnDismissListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_DismissListener_Landroid_content_DialogInterface_OnDismissListener_);
				return cb_dismissListener_Landroid_content_DialogInterface_OnDismissListener_;
			}
			
			/// <summary>
			/// Resolves the receiver and the listener from their handles, then calls the managed
			/// DismissListener.
			/// </summary>
			private static IntPtr n_DismissListener_Landroid_content_DialogInterface_OnDismissListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetObject returns a managed interface wrapper for the Java listener and leaves
				// the caller's reference alone.
				global::Android.Content.IDialogInterfaceOnDismissListener p0 = global::Java.Lang.Object.GetObject<global::Android.Content.IDialogInterfaceOnDismissListener> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.DismissListener (p0));
			}
#pragma warning restore 0169
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='dismissListener' and count(parameter)=1 and parameter[1][@type='android.content.DialogInterface.OnDismissListener']]"
			[Register ("dismissListener", "(Landroid/content/DialogInterface$OnDismissListener;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetDismissListener_Landroid_content_DialogInterface_OnDismissListener_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder DismissListener (global::Android.Content.IDialogInterfaceOnDismissListener p0)
			{
				// Caches the ID for the dismissListener method, whose signature names the nested
				// Java interface with a dollar sign.
				if (id_dismissListener_Landroid_content_DialogInterface_OnDismissListener_ == IntPtr.Zero)
					id_dismissListener_Landroid_content_DialogInterface_OnDismissListener_ = JNIEnv.GetMethodID (class_ref, "dismissListener", "(Landroid/content/DialogInterface$OnDismissListener;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue *__args = stackalloc JValue [1];
					// The listener's JNI handle is the single argument passed to the Java method.
					__args [0] = new JValue (p0);
					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_dismissListener_Landroid_content_DialogInterface_OnDismissListener_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "dismissListener", "(Landroid/content/DialogInterface$OnDismissListener;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}
		
#pragma warning disable 0169
			/// <summary>
			/// Handler for dividerColor(int); it creates the delegate on first request and reuses
			/// it afterwards.
			/// </summary>
			static Delegate GetDividerColor_IHandler ()
			{
				if (cb_dividerColor_I == null)
					cb_dividerColor_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_DividerColor_I);
				return cb_dividerColor_I;
			}
			
			/// <summary>
			/// Forwards the int to the managed DividerColor and returns a local reference to the
			/// resulting Builder.
			/// </summary>
			private static IntPtr n_DividerColor_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DividerColor (p0));
			}
#pragma warning restore 0169
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='dividerColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("dividerColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetDividerColor_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder DividerColor (int p0)
			{
				// Cached lookup of the dividerColor method ID.
				if (id_dividerColor_I == IntPtr.Zero)
					id_dividerColor_I = JNIEnv.GetMethodID (class_ref, "dividerColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue *__args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// When this object is a managed subclass, ThresholdClass's implementation is
					// called directly rather than by virtual dispatch.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_dividerColor_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "dividerColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		
#pragma warning disable 0169
			/// <summary>
			/// Handler for dividerColorAttr(int); its delegate is cached like the others.
			/// </summary>
			static Delegate GetDividerColorAttr_IHandler ()
			{
				if (cb_dividerColorAttr_I == null)
					cb_dividerColorAttr_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_DividerColorAttr_I);
				return cb_dividerColorAttr_I;
			}
			
			/// <summary>
			/// Converts the receiver handle and calls the managed DividerColorAttr with the
			/// unchanged int.
			/// </summary>
			private static IntPtr n_DividerColorAttr_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DividerColorAttr (p0));
			}
#pragma warning restore 0169
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='dividerColorAttr' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("dividerColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetDividerColorAttr_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder DividerColorAttr (int p0)
			{
				// The dividerColorAttr method ID is stored after the first lookup and reused by
				// every instance.
				if (id_dividerColorAttr_I == IntPtr.Zero)
					id_dividerColorAttr_I = JNIEnv.GetMethodID (class_ref, "dividerColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue *__args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// Chooses between the cached virtual call and the nonvirtual call on
					// ThresholdClass.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (Handle, id_dividerColorAttr_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "dividerColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		
#pragma warning disable 0169
			/// <summary>
			/// Handler for dividerColorRes(int); it lazily creates and caches the callback
			/// delegate.
			/// </summary>
			static Delegate GetDividerColorRes_IHandler ()
			{
				if (cb_dividerColorRes_I == null)
					cb_dividerColorRes_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_DividerColorRes_I);
				return cb_dividerColorRes_I;
			}
			
			/// <summary>
			/// Called from Java; resolves the Builder and forwards the int to the managed
			/// DividerColorRes method.
			/// </summary>
			private static IntPtr n_DividerColorRes_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DividerColorRes (p0));
			}
#pragma warning restore 0169
		}
	}
}
