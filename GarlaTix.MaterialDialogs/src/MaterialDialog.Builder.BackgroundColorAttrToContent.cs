/*
 * Exposes part of a Java dialog builder to C#. Each setter passes its argument over JNI to the
 * Java method of the same name on the wrapped Java object and wraps the builder that comes back,
 * so calls can be chained; Build returns a dialog wrapper instead. Most Java methods come with
 * three pieces: a public virtual method for C# to Java calls, a static n_* method that Java calls
 * back when a managed subclass overrides that method, and a Get*Handler connector that creates and
 * caches the callback delegate. The Register attribute names the Java method, its JNI signature
 * and the connector. Method IDs are looked up through class_ref on first use and then kept in
 * static fields.
 */
using System;
using Android.Runtime;

namespace GarlaTix.MaterialDialogs
{
	public partial class MaterialDialog : global::GarlaTix.MaterialDialogs.DialogBase, global::Android.Views.View.IOnClickListener, global::Android.Widget.AdapterView.IOnItemClickListener {
		public partial class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Holds the delegate for the Content(int, Object[]) callback once
			/// GetContent_IarrayLjava_lang_Object_Handler creates it. Because the field is static,
			/// one delegate serves every instance and stays reachable for as long as Java holds the
			/// function pointer made from it.
			/// </summary>
			static Delegate cb_content_IarrayLjava_lang_Object_;

			/// <summary>
			/// Binds to the Java method backgroundColorAttr, which takes an int (I) and returns the
			/// builder. The returned wrapper belongs to whatever builder Java returns, which is not
			/// checked against this instance.
			/// </summary>
			[Register ("backgroundColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetBackgroundColorAttr_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder BackgroundColorAttr (int p0)
			{
				// A zero ID means it has not been looked up yet. It is resolved once against
				// class_ref and reused by every later call on the exact bound type.
				if (id_backgroundColorAttr_I == IntPtr.Zero)
					id_backgroundColorAttr_I = JNIEnv.GetMethodID (class_ref, "backgroundColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					// JNI takes call arguments as a contiguous JValue array. Stack memory is
					// enough because it only has to outlive the single call below.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					// If the runtime type is exactly ThresholdType, a normal virtual call is made.
					// For a managed subclass, the Java method is called nonvirtually on
					// ThresholdClass. Otherwise Java would dispatch back to the subclass override,
					// and a base call from that override would loop forever.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_backgroundColorAttr_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod(((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "backgroundColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Connector named in the Register attribute. The runtime uses it to get the native
			/// callback when a managed subclass overrides BackgroundColorRes.
			/// </summary>
			static Delegate GetBackgroundColorRes_IHandler ()
			{
				// The delegate is built on the first request only. JNINativeWrapper.CreateDelegate
				// wraps n_BackgroundColorRes_I so that a managed exception goes through the
				// runtime's handling instead of unwinding across the native frame.
				if (cb_backgroundColorRes_I == null)
					cb_backgroundColorRes_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_BackgroundColorRes_I);
				return cb_backgroundColorRes_I;
			}

			/// <summary>
			/// Entry point Java calls for an overridden backgroundColorRes. The this handle belongs
			/// to the Java frame, so it is not transferred. The returned builder's handle is turned
			/// into a new local reference, which is what Java expects a native method to return.
			/// </summary>
			static IntPtr n_BackgroundColorRes_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BackgroundColorRes (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds backgroundColorRes with signature (I) returning the builder. It follows the
			/// same lookup, argument and dispatch steps as BackgroundColorAttr, with its own cached
			/// ID.
			/// </summary>
			[Register ("backgroundColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetBackgroundColorRes_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder BackgroundColorRes (int p0)
			{
				if (id_backgroundColorRes_I == IntPtr.Zero)
					id_backgroundColorRes_I = JNIEnv.GetMethodID (class_ref, "backgroundColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					// In the nonvirtual branch the method ID is looked up again against
					// ThresholdClass on each call, not taken from the cached field.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_backgroundColorRes_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod(((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "backgroundColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Connector for the single-int btnSelector overload. The two-argument overload has its
			/// own connector and delegate, because the Register signatures differ.
			/// </summary>
			static Delegate GetBtnSelector_IHandler ()
			{
				if (cb_btnSelector_I == null)
					cb_btnSelector_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_BtnSelector_I);
				return cb_btnSelector_I;
			}

			/// <summary>
			/// Resolves the managed builder for the Java caller, runs the (possibly overridden)
			/// BtnSelector, and hands Java a fresh local reference to the result.
			/// </summary>
			static IntPtr n_BtnSelector_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BtnSelector (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds btnSelector(int). The JNI signature (I) keeps it apart from the
			/// (ILcom/...DialogAction;) overload below when method IDs are resolved.
			/// </summary>
			[Register ("btnSelector", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetBtnSelector_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder BtnSelector (int p0)
			{
				// Cached separately from the two-argument overload's ID, since GetMethodID returns
				// a different ID for each signature.
				if (id_btnSelector_I == IntPtr.Zero)
					id_btnSelector_I = JNIEnv.GetMethodID (class_ref, "btnSelector", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_btnSelector_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod(((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "btnSelector", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Connector for btnSelector(int, DialogAction). Its delegate type has an extra IntPtr
			/// slot for the DialogAction handle.
			/// </summary>
			static Delegate GetBtnSelector_ILcom_garlatix_materialdialogs_DialogAction_Handler ()
			{
				if (cb_btnSelector_ILcom_garlatix_materialdialogs_DialogAction_ == null)
					cb_btnSelector_ILcom_garlatix_materialdialogs_DialogAction_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_BtnSelector_ILcom_garlatix_materialdialogs_DialogAction_);
				return cb_btnSelector_ILcom_garlatix_materialdialogs_DialogAction_;
			}

			/// <summary>
			/// Callback for the two-argument overload. The int comes across as a primitive, but the
			/// DialogAction comes as a JNI handle that must be wrapped before the managed method
			/// can run.
			/// </summary>
			static IntPtr n_BtnSelector_ILcom_garlatix_materialdialogs_DialogAction_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The DialogAction handle is owned by the Java caller, so the wrapper is created
				// with DoNotTransfer and this code never frees it.
				global::GarlaTix.MaterialDialogs.DialogAction p1 = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.DialogAction> (native_p1, JniHandleOwnership.DoNotTransfer);
				// The two wrapped values go to the virtual BtnSelector, so a subclass override
				// receives managed objects rather than raw handles.
				return JNIEnv.ToLocalJniHandle (__this.BtnSelector (p0, p1));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds btnSelector with an int and a DialogAction object, returning the builder.
			/// </summary>
			[Register ("btnSelector", "(ILcom/garlatix/materialdialogs/DialogAction;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetBtnSelector_ILcom_garlatix_materialdialogs_DialogAction_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder BtnSelector (int p0, global::GarlaTix.MaterialDialogs.DialogAction p1)
			{
				if (id_btnSelector_ILcom_garlatix_materialdialogs_DialogAction_ == IntPtr.Zero)
					id_btnSelector_ILcom_garlatix_materialdialogs_DialogAction_ = JNIEnv.GetMethodID (class_ref, "btnSelector", "(ILcom/garlatix/materialdialogs/DialogAction;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					// Two slots: index 0 holds the int primitive and index 1 holds the
					// DialogAction as an object reference. The order must match the JNI signature.
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);

					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					// The same exact-type versus subclass dispatch as the single-argument methods.
					// Here the result is stored in __ret before returning, instead of being
					// returned directly.
					if (((object) this).GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_btnSelector_ILcom_garlatix_materialdialogs_DialogAction_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod(((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "btnSelector", "(ILcom/garlatix/materialdialogs/DialogAction;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Connector for btnSelectorStacked, which Java uses only when a managed subclass
			/// overrides BtnSelectorStacked.
			/// </summary>
			static Delegate GetBtnSelectorStacked_IHandler ()
			{
				if (cb_btnSelectorStacked_I == null)
					cb_btnSelectorStacked_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_BtnSelectorStacked_I);
				return cb_btnSelectorStacked_I;
			}

			/// <summary>
			/// Same shape as n_BtnSelector_I: wrap this without taking ownership, call the virtual
			/// method, return a new local reference.
			/// </summary>
			static IntPtr n_BtnSelectorStacked_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BtnSelectorStacked (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds btnSelectorStacked, which takes an int (I) and returns the builder.
			/// </summary>
			[Register ("btnSelectorStacked", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetBtnSelectorStacked_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder BtnSelectorStacked (int p0)
			{
				// Resolved once against class_ref. Later calls on the exact bound type skip the
				// lookup.
				if (id_btnSelectorStacked_I == IntPtr.Zero)
					id_btnSelectorStacked_I = JNIEnv.GetMethodID (class_ref, "btnSelectorStacked", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_btnSelectorStacked_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod(((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "btnSelectorStacked", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Connector for btnStackedGravity. Its delegate takes an IntPtr for the argument
			/// because GravityEnum crosses JNI as an object reference, not an int.
			/// </summary>
			static Delegate GetBtnStackedGravity_Lcom_garlatix_materialdialogs_GravityEnum_Handler ()
			{
				if (cb_btnStackedGravity_Lcom_garlatix_materialdialogs_GravityEnum_ == null)
					cb_btnStackedGravity_Lcom_garlatix_materialdialogs_GravityEnum_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_BtnStackedGravity_Lcom_garlatix_materialdialogs_GravityEnum_);
				return cb_btnStackedGravity_Lcom_garlatix_materialdialogs_GravityEnum_;
			}

			/// <summary>
			/// GravityEnum arrives as a Java object handle and is wrapped before the managed
			/// override is called.
			/// </summary>
			static IntPtr n_BtnStackedGravity_Lcom_garlatix_materialdialogs_GravityEnum_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The enum handle stays owned by the Java caller, hence DoNotTransfer.
				global::GarlaTix.MaterialDialogs.GravityEnum p0 = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.GravityEnum> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.BtnStackedGravity (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds btnStackedGravity, whose parameter is the Java GravityEnum class (an L...;
			/// object type in the signature) rather than a primitive.
			/// </summary>
			[Register ("btnStackedGravity", "(Lcom/garlatix/materialdialogs/GravityEnum;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetBtnStackedGravity_Lcom_garlatix_materialdialogs_GravityEnum_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder BtnStackedGravity (global::GarlaTix.MaterialDialogs.GravityEnum p0)
			{
				if (id_btnStackedGravity_Lcom_garlatix_materialdialogs_GravityEnum_ == IntPtr.Zero)
					id_btnStackedGravity_Lcom_garlatix_materialdialogs_GravityEnum_ = JNIEnv.GetMethodID (class_ref, "btnStackedGravity", "(Lcom/garlatix/materialdialogs/GravityEnum;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					// The managed GravityEnum wrapper is placed in the argument slot as an object
					// reference for the call.
					__args [0] = new JValue (p0);

					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					if (((object) this).GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_btnStackedGravity_Lcom_garlatix_materialdialogs_GravityEnum_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod(((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "btnStackedGravity", "(Lcom/garlatix/materialdialogs/GravityEnum;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Connector for build. Its delegate takes only the JNI environment and the this
			/// handle, since build has no parameters.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Callback for an overridden Build. The dialog it returns is handed back to Java as a
			/// new local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds build, which returns the dialog class instead of the builder, so this is the
			/// step that ends a chain of setter calls. With no arguments, it needs no JValue array
			/// and is not marked unsafe.
			/// </summary>
			[Register ("build", "()Lcom/garlatix/materialdialogs/MaterialDialog;", "GetBuildHandler")]
			public virtual global::GarlaTix.MaterialDialogs.MaterialDialog Build ()
			{
				// The ID is cached under id_build. The nonvirtual branch looks up build on
				// ThresholdClass again on each call.
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/garlatix/materialdialogs/MaterialDialog;");
				try {

					// The returned local reference is handed to the MaterialDialog wrapper with
					// TransferLocalRef, so the wrapper takes over and frees that reference.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_build), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog> (JNIEnv.CallNonvirtualObjectMethod(((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", "()Lcom/garlatix/materialdialogs/MaterialDialog;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Connector for buttonsGravity. Like btnStackedGravity, its argument is a GravityEnum
			/// object handle.
			/// </summary>
			static Delegate GetButtonsGravity_Lcom_garlatix_materialdialogs_GravityEnum_Handler ()
			{
				if (cb_buttonsGravity_Lcom_garlatix_materialdialogs_GravityEnum_ == null)
					cb_buttonsGravity_Lcom_garlatix_materialdialogs_GravityEnum_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ButtonsGravity_Lcom_garlatix_materialdialogs_GravityEnum_);
				return cb_buttonsGravity_Lcom_garlatix_materialdialogs_GravityEnum_;
			}

			/// <summary>
			/// Wraps this and the GravityEnum handle, neither owned by this code, then calls the
			/// virtual ButtonsGravity.
			/// </summary>
			static IntPtr n_ButtonsGravity_Lcom_garlatix_materialdialogs_GravityEnum_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::GarlaTix.MaterialDialogs.GravityEnum p0 = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.GravityEnum> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ButtonsGravity (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds buttonsGravity with a GravityEnum parameter, returning the builder for
			/// chaining.
			/// </summary>
			[Register ("buttonsGravity", "(Lcom/garlatix/materialdialogs/GravityEnum;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetButtonsGravity_Lcom_garlatix_materialdialogs_GravityEnum_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder ButtonsGravity (global::GarlaTix.MaterialDialogs.GravityEnum p0)
			{
				if (id_buttonsGravity_Lcom_garlatix_materialdialogs_GravityEnum_ == IntPtr.Zero)
					id_buttonsGravity_Lcom_garlatix_materialdialogs_GravityEnum_ = JNIEnv.GetMethodID (class_ref, "buttonsGravity", "(Lcom/garlatix/materialdialogs/GravityEnum;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					if (((object) this).GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_buttonsGravity_Lcom_garlatix_materialdialogs_GravityEnum_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod(((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "buttonsGravity", "(Lcom/garlatix/materialdialogs/GravityEnum;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					// __ret is the wrapper for the builder Java returned. Whether it is the same
					// managed instance depends on GetObject finding an existing wrapper for that
					// handle.
					return __ret;
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Connector for callback. Its argument is a ButtonCallback object handle.
			/// </summary>
			static Delegate GetCallback_Lcom_garlatix_materialdialogs_MaterialDialog_ButtonCallback_Handler ()
			{
				if (cb_callback_Lcom_garlatix_materialdialogs_MaterialDialog_ButtonCallback_ == null)
					cb_callback_Lcom_garlatix_materialdialogs_MaterialDialog_ButtonCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Callback_Lcom_garlatix_materialdialogs_MaterialDialog_ButtonCallback_);
				return cb_callback_Lcom_garlatix_materialdialogs_MaterialDialog_ButtonCallback_;
			}

			/// <summary>
			/// Java-side entry for an overridden Callback. It converts the ButtonCallback handle
			/// before dispatch.
			/// </summary>
			static IntPtr n_Callback_Lcom_garlatix_materialdialogs_MaterialDialog_ButtonCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The ButtonCallback wrapper is created over a handle the caller still owns
				// (DoNotTransfer).
				global::GarlaTix.MaterialDialogs.MaterialDialog.ButtonCallback p0 = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.ButtonCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Callback (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds callback, which takes a MaterialDialog$ButtonCallback (a nested Java class)
			/// and returns the builder.
			/// </summary>
			[Register ("callback", "(Lcom/garlatix/materialdialogs/MaterialDialog$ButtonCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetCallback_Lcom_garlatix_materialdialogs_MaterialDialog_ButtonCallback_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Callback (global::GarlaTix.MaterialDialogs.MaterialDialog.ButtonCallback p0)
			{
				if (id_callback_Lcom_garlatix_materialdialogs_MaterialDialog_ButtonCallback_ == IntPtr.Zero)
					id_callback_Lcom_garlatix_materialdialogs_MaterialDialog_ButtonCallback_ = JNIEnv.GetMethodID (class_ref, "callback", "(Lcom/garlatix/materialdialogs/MaterialDialog$ButtonCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					// The callback object goes to Java as a reference in the single argument slot.
					__args [0] = new JValue (p0);

					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					if (((object) this).GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_callback_Lcom_garlatix_materialdialogs_MaterialDialog_ButtonCallback_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod(((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "callback", "(Lcom/garlatix/materialdialogs/MaterialDialog$ButtonCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Connector for cancelListener. Its parameter is the Android
			/// DialogInterface.OnCancelListener interface.
			/// </summary>
			static Delegate GetCancelListener_Landroid_content_DialogInterface_OnCancelListener_Handler ()
			{
				if (cb_cancelListener_Landroid_content_DialogInterface_OnCancelListener_ == null)
					cb_cancelListener_Landroid_content_DialogInterface_OnCancelListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CancelListener_Landroid_content_DialogInterface_OnCancelListener_);
				return cb_cancelListener_Landroid_content_DialogInterface_OnCancelListener_;
			}

			/// <summary>
			/// Callback for an overridden CancelListener. The listener handle is wrapped as the
			/// managed interface type before dispatch.
			/// </summary>
			static IntPtr n_CancelListener_Landroid_content_DialogInterface_OnCancelListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Asking GetObject for the interface type yields a managed object implementing
				// IDialogInterfaceOnCancelListener over the Java listener handle.
				global::Android.Content.IDialogInterfaceOnCancelListener p0 = global::Java.Lang.Object.GetObject<global::Android.Content.IDialogInterfaceOnCancelListener> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.CancelListener (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds cancelListener, whose parameter type comes from the Android framework rather
			/// than this library.
			/// </summary>
			[Register ("cancelListener", "(Landroid/content/DialogInterface$OnCancelListener;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetCancelListener_Landroid_content_DialogInterface_OnCancelListener_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder CancelListener (global::Android.Content.IDialogInterfaceOnCancelListener p0)
			{
				if (id_cancelListener_Landroid_content_DialogInterface_OnCancelListener_ == IntPtr.Zero)
					id_cancelListener_Landroid_content_DialogInterface_OnCancelListener_ = JNIEnv.GetMethodID (class_ref, "cancelListener", "(Landroid/content/DialogInterface$OnCancelListener;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					// The listener is passed to Java as an object reference in the single argument
					// slot.
					__args [0] = new JValue (p0);

					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					if (((object) this).GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_cancelListener_Landroid_content_DialogInterface_OnCancelListener_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod(((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cancelListener", "(Landroid/content/DialogInterface$OnCancelListener;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Connector for cancelable. Its delegate takes a bool, matching the JNI Z (boolean)
			/// type.
			/// </summary>
			static Delegate GetCancelable_ZHandler ()
			{
				if (cb_cancelable_Z == null)
					cb_cancelable_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_Cancelable_Z);
				return cb_cancelable_Z;
			}

			/// <summary>
			/// Java's boolean arrives as a C# bool and is passed straight to the virtual
			/// Cancelable.
			/// </summary>
			static IntPtr n_Cancelable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Cancelable (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds cancelable, which takes a boolean (Z) and returns the builder.
			/// </summary>
			[Register ("cancelable", "(Z)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetCancelable_ZHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Cancelable (bool p0)
			{
				if (id_cancelable_Z == IntPtr.Zero)
					id_cancelable_Z = JNIEnv.GetMethodID (class_ref, "cancelable", "(Z)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					// JValue has a bool constructor, so the flag goes to Java as a JNI boolean.
					__args [0] = new JValue (p0);

					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_cancelable_Z, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod(((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cancelable", "(Z)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Connector for the single-int content overload. The int plus Object[] overload uses a
			/// separate connector and delegate.
			/// </summary>
			static Delegate GetContent_IHandler ()
			{
				if (cb_content_I == null)
					cb_content_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Content_I);
				return cb_content_I;
			}

			/// <summary>
			/// Callback for an overridden Content(int). It wraps this without taking ownership and
			/// returns a new local reference.
			/// </summary>
			static IntPtr n_Content_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Content (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds content with an int (I) argument. It is distinct from the int plus Object[]
			/// overload declared by the next connector.
			/// </summary>
			[Register ("content", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetContent_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Content (int p0)
			{
				// Cached separately from any other content overload, because method IDs depend on
				// the full signature.
				if (id_content_I == IntPtr.Zero)
					id_content_I = JNIEnv.GetMethodID (class_ref, "content", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_content_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod(((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "content", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Connector for content(int, Object[]). It caches its delegate in the static field
			/// declared at the top.
			/// </summary>
			static Delegate GetContent_IarrayLjava_lang_Object_Handler ()
			{
				if (cb_content_IarrayLjava_lang_Object_ == null)
					cb_content_IarrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_Content_IarrayLjava_lang_Object_);
				return cb_content_IarrayLjava_lang_Object_;
			}

			/// <summary>
			/// Callback for the array overload. Java passes the array as a single handle, which has
			/// to be converted to a managed array.
			/// </summary>
			static IntPtr n_Content_IarrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetArray copies the Java array's elements into a new managed Java.Lang.Object
				// array, so the override works on a copy rather than the Java array itself.
				global::Java.Lang.Object[] p1 = (global::Java.Lang.Object[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
				// The result handle is kept in __ret so the array can be written back before
				// returning.
				var __ret = JNIEnv.ToLocalJniHandle (__this.Content (p0, p1));
				// A null Java array gives a null managed array, and then there is nothing to copy
				// back.
				if (p1 != null)
					JNIEnv.CopyArray (p1, native_p1);
				return __ret;
			}
#pragma warning restore 0169
		}
	}
}
