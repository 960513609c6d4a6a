/*
 * Exposes part of the Java MaterialDialog.Builder API to C#: each bound method looks up and caches
 * a JNI method ID, packs its arguments into a stack-allocated JValue array, calls the Java method
 * and wraps the returned Java Builder in a managed Builder. Calls also run the other way: the
 * Get…Handler methods named in each Register attribute hand out cached delegates to static n_
 * methods, which Java calls on instances whose managed type overrides a method, and those forward
 * into the virtual C# method. The string overloads of Input wrap their strings as Java strings and
 * reuse the ICharSequence overloads, which delete their local JNI references in finally blocks.
 * Method IDs and delegates live in static fields that are filled on first use.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace GarlaTix.MaterialDialogs {
	public partial class MaterialDialog : global::GarlaTix.MaterialDialogs.DialogBase, global::Android.Views.View.IOnClickListener, global::Android.Widget.AdapterView.IOnItemClickListener {

		public partial class Builder : global::Java.Lang.Object {
			/// <java-name>
			/// dividerColorRes
			/// </java-name>
			[global::Android.Runtime.Register ("dividerColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetDividerColorRes_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder DividerColorRes (int p0)
			{
				// Looks up the Java method ID once, by name and JNI signature, and keeps it in
				// id_dividerColorRes_I so later calls skip the lookup. The signature (I)…Builder;
				// means one int argument and a Builder return, and it must match the Java
				// declaration exactly or the lookup fails.
				if (id_dividerColorRes_I == IntPtr.Zero)
					id_dividerColorRes_I = JNIEnv.GetMethodID (class_ref, "dividerColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					// One JValue slot per Java parameter, allocated on the stack. The slot index
					// must follow the order of the parameters in the JNI signature.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// When the runtime type is exactly the bound Builder type, an ordinary virtual
					// Java call is made. For a managed subclass, the call goes non-virtually to
					// the method as declared on ThresholdClass. A virtual call there would
					// dispatch to the subclass's Java override, and from it back into the C#
					// override, looping forever when that override calls base.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_dividerColorRes_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dividerColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			#pragma warning disable 0169
			/// <summary>
			/// Connector named in the Register attribute of ForceStacking. It returns the delegate
			/// that the runtime binds to the Java native method when a managed subclass overrides
			/// ForceStacking, and it builds that delegate only once.
			/// </summary>
			static Delegate GetForceStacking_ZHandler ()
			{
				// The Func type spells out the native signature: JNIEnv pointer, Java this, the
				// boolean argument, and an IntPtr return that carries the Builder reference back
				// to Java.
				if (cb_forceStacking_Z == null)
					cb_forceStacking_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_ForceStacking_Z);
				return cb_forceStacking_Z;
			}

			/// <summary>
			/// Entry point from Java. It finds the managed peer of native__this and calls the
			/// virtual ForceStacking, so an override in a C# subclass runs.
			/// </summary>
			static IntPtr n_ForceStacking_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				// DoNotTransfer leaves the incoming reference with the JNI caller.
				// ToLocalJniHandle turns the returned Builder into a fresh local reference, which
				// Java receives as the method result.
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ForceStacking (p0));
			}
#pragma warning restore 0169

			/// <java-name>
			/// forceStacking
			/// </java-name>
			[global::Android.Runtime.Register ("forceStacking", "(Z)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetForceStacking_ZHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder ForceStacking (bool p0)
			{
				// The Z in the signature is the JNI code for boolean and matches the bool
				// parameter. If the two disagree, the lookup fails.
				if (id_forceStacking_Z == IntPtr.Zero)
					id_forceStacking_Z = JNIEnv.GetMethodID (class_ref, "forceStacking", "(Z)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					// The bool is stored as a JNI boolean in the single argument slot.
					__args [0] = new JValue (p0);
					// Only the virtual branch uses the cached ID. The non-virtual branch looks the
					// method up on ThresholdClass on every call.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_forceStacking_Z, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "forceStacking", "(Z)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			#pragma warning disable 0169
			/// <summary>
			/// Connector for Icon. The delegate takes three IntPtr arguments because the Drawable
			/// arrives as a raw JNI reference, not as a managed object. The delegate is built once
			/// into cb_icon_Landroid_graphics_drawable_Drawable_.
			/// </summary>
			static Delegate GetIcon_Landroid_graphics_drawable_Drawable_Handler ()
			{
				if (cb_icon_Landroid_graphics_drawable_Drawable_ == null)
					cb_icon_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Icon_Landroid_graphics_drawable_Drawable_);
				return cb_icon_Landroid_graphics_drawable_Drawable_;
			}

			/// <summary>
			/// Java-side entry for Icon. The Builder reference and the Drawable reference are both
			/// wrapped as managed objects before the virtual Icon is called.
			/// </summary>
			static IntPtr n_Icon_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Drawable reference is borrowed from the caller (DoNotTransfer), so the
				// managed wrapper must not release it.
				global::Android.Graphics.Drawables.Drawable p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Icon (p0));
			}
#pragma warning restore 0169

			/// <java-name>
			/// icon
			/// </java-name>
			[global::Android.Runtime.Register ("icon", "(Landroid/graphics/drawable/Drawable;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetIcon_Landroid_graphics_drawable_Drawable_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Icon (global::Android.Graphics.Drawables.Drawable p0)
			{
				if (id_icon_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
					id_icon_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID (class_ref, "icon", "(Landroid/graphics/drawable/Drawable;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					// Stores the Drawable's JNI handle in the single argument slot.
					__args [0] = new JValue (p0);
					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					// TransferLocalRef hands the local reference returned by the Java call to the
					// managed wrapper, which releases it. As a result, no local reference is left
					// behind after the call.
					if (((object) this).GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_icon_Landroid_graphics_drawable_Drawable_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "icon", "(Landroid/graphics/drawable/Drawable;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}

			#pragma warning disable 0169
			/// <summary>
			/// Connector for IconAttr. DividerColorRes, IconAttr and IconRes all take one int, but
			/// each keeps its own cached delegate. Mixing up their delegate fields would route Java
			/// calls to the wrong method.
			/// </summary>
			static Delegate GetIconAttr_IHandler ()
			{
				if (cb_iconAttr_I == null)
					cb_iconAttr_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_IconAttr_I);
				return cb_iconAttr_I;
			}

			/// <summary>
			/// Called from Java for subclasses that override IconAttr. The int arrives as a plain
			/// value and needs no wrapping, unlike the object arguments of Icon and Input.
			/// </summary>
			static IntPtr n_IconAttr_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IconAttr (p0));
			}
#pragma warning restore 0169

			/// <java-name>
			/// iconAttr
			/// </java-name>
			[global::Android.Runtime.Register ("iconAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetIconAttr_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder IconAttr (int p0)
			{
				// iconAttr and iconRes share the signature (I)…Builder, so only the method name
				// tells the two lookups apart.
				if (id_iconAttr_I == IntPtr.Zero)
					id_iconAttr_I = JNIEnv.GetMethodID (class_ref, "iconAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					// The int goes into the slot as a JNI int without conversion.
					__args [0] = new JValue (p0);
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_iconAttr_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "iconAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			#pragma warning disable 0169
			/// <summary>
			/// Connector for IconRes, built on first request. Later requests return the same
			/// delegate instance from cb_iconRes_I.
			/// </summary>
			static Delegate GetIconRes_IHandler ()
			{
				if (cb_iconRes_I == null)
					cb_iconRes_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_IconRes_I);
				return cb_iconRes_I;
			}

			/// <summary>
			/// Forwards the Java call to the virtual IconRes and returns the result as a new local
			/// reference, which the Java caller owns.
			/// </summary>
			static IntPtr n_IconRes_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IconRes (p0));
			}
#pragma warning restore 0169

			/// <java-name>
			/// iconRes
			/// </java-name>
			[global::Android.Runtime.Register ("iconRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetIconRes_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder IconRes (int p0)
			{
				// The method ID is resolved against class_ref, the bound Java class, not against
				// ThresholdClass. That is why only the virtual call below uses it.
				if (id_iconRes_I == IntPtr.Zero)
					id_iconRes_I = JNIEnv.GetMethodID (class_ref, "iconRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_iconRes_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "iconRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			#pragma warning disable 0169
			/// <summary>
			/// Connector for the four-argument Input that takes two ints, a boolean and an
			/// InputCallback. The Func's seven type arguments are the JNIEnv pointer, this, the
			/// four parameters and the returned reference.
			/// </summary>
			static Delegate GetInput_IIZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_Handler ()
			{
				if (cb_input_IIZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ == null)
					cb_input_IIZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, bool, IntPtr, IntPtr>) n_Input_IIZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_);
				return cb_input_IIZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_;
			}

			/// <summary>
			/// Java entry for Input(int, int, boolean, InputCallback). The ints and the boolean
			/// arrive as values, and the callback arrives as a JNI reference.
			/// </summary>
			static IntPtr n_Input_IIZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, bool p2, IntPtr native_p3)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The callback reference is wrapped as IInputCallback without taking ownership of
				// it.
				global::GarlaTix.MaterialDialogs.MaterialDialog.IInputCallback p3 = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.IInputCallback> (native_p3, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Input (p0, p1, p2, p3));
			}
#pragma warning restore 0169

			/// <java-name>
			/// input
			/// </java-name>
			[global::Android.Runtime.Register ("input", "(IIZLcom/garlatix/materialdialogs/MaterialDialog$InputCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetInput_IIZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Input (int p0, int p1, bool p2, global::GarlaTix.MaterialDialogs.MaterialDialog.IInputCallback p3)
			{
				// The signature (IIZL…InputCallback;) reads as int, int, boolean, InputCallback.
				// It must list the parameters in the same order as the C# method.
				if (id_input_IIZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ == IntPtr.Zero)
					id_input_IIZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ = JNIEnv.GetMethodID (class_ref, "input", "(IIZLcom/garlatix/materialdialogs/MaterialDialog$InputCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					// Four slots, one per parameter. For example, p0 and p1 go into slots 0 and 1
					// as ints, p2 into slot 2 as a boolean, and the callback's handle into slot 3,
					// matching the I, I, Z and L entries of the signature.
					JValue* __args = stackalloc JValue [4];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					__args [2] = new JValue (p2);
					__args [3] = new JValue (p3);
					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					if (((object) this).GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_input_IIZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "input", "(IIZLcom/garlatix/materialdialogs/MaterialDialog$InputCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}

			#pragma warning disable 0169
			/// <summary>
			/// Connector for the three-argument Input overload, which has no boolean. Its Func has
			/// one fewer type argument than the four-argument connector, because it must match this
			/// native signature.
			/// </summary>
			static Delegate GetInput_IILcom_garlatix_materialdialogs_MaterialDialog_InputCallback_Handler ()
			{
				if (cb_input_IILcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ == null)
					cb_input_IILcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr, IntPtr>) n_Input_IILcom_garlatix_materialdialogs_MaterialDialog_InputCallback_);
				return cb_input_IILcom_garlatix_materialdialogs_MaterialDialog_InputCallback_;
			}

			/// <summary>
			/// Resolves the Builder and the callback, then calls the three-argument virtual Input.
			/// This way a C# override of this overload runs, not the four-argument one.
			/// </summary>
			static IntPtr n_Input_IILcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, IntPtr native_p2)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::GarlaTix.MaterialDialogs.MaterialDialog.IInputCallback p2 = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.IInputCallback> (native_p2, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Input (p0, p1, p2));
			}
#pragma warning restore 0169

			/// <java-name>
			/// input
			/// </java-name>
			[global::Android.Runtime.Register ("input", "(IILcom/garlatix/materialdialogs/MaterialDialog$InputCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetInput_IILcom_garlatix_materialdialogs_MaterialDialog_InputCallback_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Input (int p0, int p1, global::GarlaTix.MaterialDialogs.MaterialDialog.IInputCallback p2)
			{
				// The overloads of input share one Java name, so their cached IDs are kept apart
				// by signature. This one is (IIL…InputCallback;), without the Z.
				if (id_input_IILcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ == IntPtr.Zero)
					id_input_IILcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ = JNIEnv.GetMethodID (class_ref, "input", "(IILcom/garlatix/materialdialogs/MaterialDialog$InputCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					// Three slots: two ints followed by the callback handle.
					JValue* __args = stackalloc JValue [3];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					__args [2] = new JValue (p2);
					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					if (((object) this).GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_input_IILcom_garlatix_materialdialogs_MaterialDialog_InputCallback_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "input", "(IILcom/garlatix/materialdialogs/MaterialDialog$InputCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}

			#pragma warning disable 0169
			/// <summary>
			/// Connector for the Input overload that takes two CharSequences, a boolean and a
			/// callback. All three object arguments arrive as IntPtr references.
			/// </summary>
			static Delegate GetInput_Ljava_lang_CharSequence_Ljava_lang_CharSequence_ZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_Handler ()
			{
				if (cb_input_Ljava_lang_CharSequence_Ljava_lang_CharSequence_ZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ == null)
					cb_input_Ljava_lang_CharSequence_Ljava_lang_CharSequence_ZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool, IntPtr, IntPtr>) n_Input_Ljava_lang_CharSequence_Ljava_lang_CharSequence_ZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_);
				return cb_input_Ljava_lang_CharSequence_Ljava_lang_CharSequence_ZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_;
			}

			static IntPtr n_Input_Ljava_lang_CharSequence_Ljava_lang_CharSequence_ZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2, IntPtr native_p3)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Both text arguments are wrapped as ICharSequence, borrowed from the caller,
				// before the managed Input is called.
				global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.ICharSequence p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::GarlaTix.MaterialDialogs.MaterialDialog.IInputCallback p3 = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.IInputCallback> (native_p3, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Input (p0, p1, p2, p3));
			}
#pragma warning restore 0169

			/// <java-name>
			/// input
			/// </java-name>
			[global::Android.Runtime.Register ("input", "(Ljava/lang/CharSequence;Ljava/lang/CharSequence;ZLcom/garlatix/materialdialogs/MaterialDialog$InputCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetInput_Ljava_lang_CharSequence_Ljava_lang_CharSequence_ZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Input (global::Java.Lang.ICharSequence p0, global::Java.Lang.ICharSequence p1, bool p2, global::GarlaTix.MaterialDialogs.MaterialDialog.IInputCallback p3)
			{
				if (id_input_Ljava_lang_CharSequence_Ljava_lang_CharSequence_ZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ == IntPtr.Zero)
					id_input_Ljava_lang_CharSequence_Ljava_lang_CharSequence_ZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ = JNIEnv.GetMethodID (class_ref, "input", "(Ljava/lang/CharSequence;Ljava/lang/CharSequence;ZLcom/garlatix/materialdialogs/MaterialDialog$InputCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// Each text argument is turned into a local JNI reference that this method owns.
				// The two handles are passed in slots 0 and 1.
				IntPtr native_p0 = global::Android.Runtime.CharSequence.ToLocalJniHandle (p0);
				IntPtr native_p1 = global::Android.Runtime.CharSequence.ToLocalJniHandle (p1);
				// Both text handles are created before this try, so the finally covers every exit
				// from the Java call.
				try {
					JValue* __args = stackalloc JValue [4];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (native_p1);
					__args [2] = new JValue (p2);
					__args [3] = new JValue (p3);
					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					if (((object) this).GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_input_Ljava_lang_CharSequence_Ljava_lang_CharSequence_ZLcom_garlatix_materialdialogs_MaterialDialog_InputCallback_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "input", "(Ljava/lang/CharSequence;Ljava/lang/CharSequence;ZLcom/garlatix/materialdialogs/MaterialDialog$InputCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// Local references are a limited per-thread resource. Deleting both here,
					// whether the call returned or threw, keeps repeated calls from using them up.
					JNIEnv.DeleteLocalRef (native_p0);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// Convenience overload for C# strings. Each non-null string is wrapped in a
			/// Java.Lang.String, which implements ICharSequence, and passed to the CharSequence
			/// overload.
			/// </summary>
			public global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Input (string p0, string p1, bool p2, global::GarlaTix.MaterialDialogs.MaterialDialog.IInputCallback p3)
			{
				global::Java.Lang.String jp0 = p0 == null ? null : new global::Java.Lang.String (p0);
				global::Java.Lang.String jp1 = p1 == null ? null : new global::Java.Lang.String (p1);
				// The CharSequence overload creates and deletes its own local references during
				// this call, so the string wrappers are not needed once it returns.
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret = Input (jp0, jp1, p2, p3);
				// Disposing releases the managed wrappers' hold on the Java strings right away,
				// instead of waiting for garbage collection.
				if (jp0 != null)
					jp0.Dispose ();
				if (jp1 != null)
					jp1.Dispose ();
				return __ret;
			}

			#pragma warning disable 0169
			/// <summary>
			/// Connector for the three-argument CharSequence overload of Input. Its Func uses
			/// IntPtr for every argument and for the result, because all three parameters are
			/// objects.
			/// </summary>
			static Delegate GetInput_Ljava_lang_CharSequence_Ljava_lang_CharSequence_Lcom_garlatix_materialdialogs_MaterialDialog_InputCallback_Handler ()
			{
				if (cb_input_Ljava_lang_CharSequence_Ljava_lang_CharSequence_Lcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ == null)
					cb_input_Ljava_lang_CharSequence_Ljava_lang_CharSequence_Lcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Input_Ljava_lang_CharSequence_Ljava_lang_CharSequence_Lcom_garlatix_materialdialogs_MaterialDialog_InputCallback_);
				return cb_input_Ljava_lang_CharSequence_Ljava_lang_CharSequence_Lcom_garlatix_materialdialogs_MaterialDialog_InputCallback_;
			}

			/// <summary>
			/// Java entry for this overload. It wraps the two text references and the callback, all
			/// borrowed, and returns the Builder as a new local reference.
			/// </summary>
			static IntPtr n_Input_Ljava_lang_CharSequence_Ljava_lang_CharSequence_Lcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.ICharSequence p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::GarlaTix.MaterialDialogs.MaterialDialog.IInputCallback p2 = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.IInputCallback> (native_p2, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Input (p0, p1, p2));
			}
#pragma warning restore 0169

			/// <java-name>
			/// input
			/// </java-name>
			[global::Android.Runtime.Register ("input", "(Ljava/lang/CharSequence;Ljava/lang/CharSequence;Lcom/garlatix/materialdialogs/MaterialDialog$InputCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetInput_Ljava_lang_CharSequence_Ljava_lang_CharSequence_Lcom_garlatix_materialdialogs_MaterialDialog_InputCallback_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Input (global::Java.Lang.ICharSequence p0, global::Java.Lang.ICharSequence p1, global::GarlaTix.MaterialDialogs.MaterialDialog.IInputCallback p2)
			{
				if (id_input_Ljava_lang_CharSequence_Ljava_lang_CharSequence_Lcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ == IntPtr.Zero)
					id_input_Ljava_lang_CharSequence_Ljava_lang_CharSequence_Lcom_garlatix_materialdialogs_MaterialDialog_InputCallback_ = JNIEnv.GetMethodID (class_ref, "input", "(Ljava/lang/CharSequence;Ljava/lang/CharSequence;Lcom/garlatix/materialdialogs/MaterialDialog$InputCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// Same ownership rule as the four-argument CharSequence overload: these two
				// handles belong to this method and are released in the finally block.
				IntPtr native_p0 = global::Android.Runtime.CharSequence.ToLocalJniHandle (p0);
				IntPtr native_p1 = global::Android.Runtime.CharSequence.ToLocalJniHandle (p1);
				try {
					JValue* __args = stackalloc JValue [3];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (native_p1);
					__args [2] = new JValue (p2);
					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					if (((object) this).GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_input_Ljava_lang_CharSequence_Ljava_lang_CharSequence_Lcom_garlatix_materialdialogs_MaterialDialog_InputCallback_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "input", "(Ljava/lang/CharSequence;Ljava/lang/CharSequence;Lcom/garlatix/materialdialogs/MaterialDialog$InputCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// String overload for the three-argument form. It mirrors the four-argument string
			/// overload, without the boolean.
			/// </summary>
			public global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Input (string p0, string p1, global::GarlaTix.MaterialDialogs.MaterialDialog.IInputCallback p2)
			{
				// A null input skips the wrapper, so nothing needs disposing for it below.
				global::Java.Lang.String jp0 = p0 == null ? null : new global::Java.Lang.String (p0);
				global::Java.Lang.String jp1 = p1 == null ? null : new global::Java.Lang.String (p1);
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret = Input (jp0, jp1, p2);
				if (jp0 != null)
					jp0.Dispose ();
				if (jp1 != null)
					jp1.Dispose ();
				return __ret;
			}

			#pragma warning disable 0169
			/// <summary>
			/// Connector for InputMaxLength. Like the other connectors, it builds its delegate only
			/// on the first request.
			/// </summary>
			static Delegate GetInputMaxLength_IHandler ()
			{
				if (cb_inputMaxLength_I == null)
					cb_inputMaxLength_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_InputMaxLength_I);
				return cb_inputMaxLength_I;
			}

			/// <summary>
			/// Forwards a Java call of inputMaxLength(int) to the virtual C# method, so subclass
			/// overrides take effect.
			/// </summary>
			static IntPtr n_InputMaxLength_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).InputMaxLength (p0));
			}
#pragma warning restore 0169

			/// <java-name>
			/// inputMaxLength
			/// </java-name>
			[global::Android.Runtime.Register ("inputMaxLength", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetInputMaxLength_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder InputMaxLength (int p0)
			{
				// The int limit is passed to Java unchanged. Any check of the value, such as for
				// zero or a negative number, is left to the Java method.
				if (id_inputMaxLength_I == IntPtr.Zero)
					id_inputMaxLength_I = JNIEnv.GetMethodID (class_ref, "inputMaxLength", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// For a managed subclass, the non-virtual branch resolves inputMaxLength on
					// ThresholdClass each time. That path therefore does one more JNI lookup per
					// call than the virtual one.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_inputMaxLength_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "inputMaxLength", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

		}
	}
}
