/*
 * Exposes methods of the Java class com/garlatix/materialdialogs/MaterialDialog$Builder to C#, and
 * lets Java call back into C# overrides of them. Each Java method has three pieces that work
 * together: a static Get…Handler that builds and caches a delegate, a static n_… callback that
 * Java invokes through that delegate, and a public virtual method that calls the Java method over
 * JNI. The Register attribute on each virtual method ties the Java name and JNI signature to its
 * handler's name, so the runtime can connect an override to Java. JNI method IDs and delegates are
 * looked up once and kept in the static id_… and cb_… fields, which every instance shares. Each
 * wrapped Java method returns a Builder, so calls can be chained.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Java.Util;

namespace GarlaTix.MaterialDialogs
{
	public partial class MaterialDialog
	{
		public partial class Builder
		{
			/// <summary>
			/// Returns the delegate Java uses to reach n_InvokeItemsGravity…; the runtime finds
			/// this method by the name given in the Register attribute on InvokeItemsGravity.
			/// </summary>
			static Delegate GetInvokeItemsGravity_Lcom_garlatix_materialdialogs_GravityEnum_Handler ()
			{
				// The delegate is built only on the first request and then reused. Its Func type
				// lists the JNIEnv pointer, the Java `this` handle and the gravity handle as
				// inputs, and the returned builder handle as the result.
				if (cb_itemsGravity_Lcom_garlatix_materialdialogs_GravityEnum_ == null)
					cb_itemsGravity_Lcom_garlatix_materialdialogs_GravityEnum_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_InvokeItemsGravity_Lcom_garlatix_materialdialogs_GravityEnum_));
				return cb_itemsGravity_Lcom_garlatix_materialdialogs_GravityEnum_;
			}

			/// <summary>
			/// Java enters here when itemsGravity runs on a Java object paired with a managed
			/// Builder. The method turns the raw handles into managed objects and calls the virtual
			/// method, so a C# override runs.
			/// </summary>
			static IntPtr n_InvokeItemsGravity_Lcom_garlatix_materialdialogs_GravityEnum_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// DoNotTransfer because the caller still owns these references; the wrappers must
				// not delete them.
				MaterialDialog.Builder builder = Java.Lang.Object.GetObject<MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				GravityEnum gravity = Java.Lang.Object.GetObject<GravityEnum> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The builder is handed back to Java as a new local reference, which the Java
				// caller then owns.
				return JNIEnv.ToLocalJniHandle (builder.InvokeItemsGravity (gravity));
			}

			/// <summary>
			/// Calls Java itemsGravity with the given gravity and wraps the Builder that Java
			/// returns.
			/// </summary>
			[Register ("itemsGravity", "(Lcom/garlatix/materialdialogs/GravityEnum;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetInvokeItemsGravity_Lcom_garlatix_materialdialogs_GravityEnum_Handler")]
			public virtual unsafe MaterialDialog.Builder InvokeItemsGravity (GravityEnum p0)
			{
				// The method ID is resolved against class_ref once and cached in a static field;
				// the ThresholdType branch below reuses it on every call.
				if (id_itemsGravity_Lcom_garlatix_materialdialogs_GravityEnum_ == IntPtr.Zero)
					id_itemsGravity_Lcom_garlatix_materialdialogs_GravityEnum_ = JNIEnv.GetMethodID (class_ref, "itemsGravity", "(Lcom/garlatix/materialdialogs/GravityEnum;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					// One stack slot per Java parameter, built without a heap allocation.
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (p0);

					MaterialDialog.Builder result;
					// When the runtime type is exactly ThresholdType, a normal virtual call lets
					// Java dispatch. For a managed subclass, a virtual call could land in the Java
					// side of its override, come back through n_… and reach the override again; an
					// override that calls base would then recurse without end. So the else branch
					// calls the method nonvirtually on ThresholdClass, and it looks up that method
					// ID on every call.
					if (GetType () == ThresholdType)
						result = Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallObjectMethod (Handle, id_itemsGravity_Lcom_garlatix_materialdialogs_GravityEnum_, args), JniHandleOwnership.TransferLocalRef);
					else
						result = Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "itemsGravity", "(Lcom/garlatix/materialdialogs/GravityEnum;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), args), JniHandleOwnership.TransferLocalRef);
					// TransferLocalRef hands the returned local reference to the wrapper, which
					// then owns and releases it.
					return result;
				} finally {
				}
			}

			/// <summary>
			/// Same handler pattern for keyListener: built on first request, then served from
			/// cb_keyListener….
			/// </summary>
			static Delegate GetKeyListener_Landroid_content_DialogInterface_OnKeyListener_Handler ()
			{
				if (cb_keyListener_Landroid_content_DialogInterface_OnKeyListener_ == null)
					cb_keyListener_Landroid_content_DialogInterface_OnKeyListener_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_KeyListener_Landroid_content_DialogInterface_OnKeyListener_));
				return cb_keyListener_Landroid_content_DialogInterface_OnKeyListener_;
			}

			/// <summary>
			/// Callback for keyListener. The key listener arrives as a JNI handle and is wrapped as
			/// IDialogInterfaceOnKeyListener before the virtual KeyListener is called.
			/// </summary>
			static IntPtr n_KeyListener_Landroid_content_DialogInterface_OnKeyListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// As with itemsGravity, the incoming references stay owned by the caller.
				MaterialDialog.Builder builder = Java.Lang.Object.GetObject<MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				IDialogInterfaceOnKeyListener listener = Java.Lang.Object.GetObject<IDialogInterfaceOnKeyListener> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (builder.KeyListener (listener));
			}

			/// <summary>
			/// Passes the listener to Java keyListener and wraps the Builder it returns.
			/// </summary>
			[Register ("keyListener", "(Landroid/content/DialogInterface$OnKeyListener;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetKeyListener_Landroid_content_DialogInterface_OnKeyListener_Handler")]
			public virtual unsafe MaterialDialog.Builder KeyListener (IDialogInterfaceOnKeyListener p0)
			{
				// Cached once against class_ref, like the other id_… fields.
				if (id_keyListener_Landroid_content_DialogInterface_OnKeyListener_ == IntPtr.Zero)
					id_keyListener_Landroid_content_DialogInterface_OnKeyListener_ = JNIEnv.GetMethodID (class_ref, "keyListener", "(Landroid/content/DialogInterface$OnKeyListener;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* args = stackalloc JValue [1];
					// The listener goes into a single JValue slot, matching the one-parameter JNI
					// signature.
					args [0] = new JValue (p0);

					MaterialDialog.Builder result;
					// Same virtual-versus-nonvirtual choice as InvokeItemsGravity, for the same
					// reason: an override that calls base must not loop back into itself.
					if (GetType () == ThresholdType)
						result = Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallObjectMethod (Handle, id_keyListener_Landroid_content_DialogInterface_OnKeyListener_, args), JniHandleOwnership.TransferLocalRef);
					else
						result = Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "keyListener", "(Landroid/content/DialogInterface$OnKeyListener;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), args), JniHandleOwnership.TransferLocalRef);
					return result;
				} finally {
				}
			}

			/// <summary>
			/// Handler for the parameterless limitIconToDefaultSize. Its Func has only the env and
			/// `this` inputs.
			/// </summary>
			static Delegate GetLimitIconToDefaultSizeHandler ()
			{
				if (cb_limitIconToDefaultSize == null)
					cb_limitIconToDefaultSize = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_LimitIconToDefaultSize));
				return cb_limitIconToDefaultSize;
			}

			/// <summary>
			/// The callback has no argument to convert, so it only resolves the builder and calls
			/// the virtual method.
			/// </summary>
			static IntPtr n_LimitIconToDefaultSize (IntPtr jnienv, IntPtr native__this)
			{
				MaterialDialog.Builder builder = Java.Lang.Object.GetObject<MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (builder.LimitIconToDefaultSize ());
			}

			/// <summary>
			/// Calls limitIconToDefaultSize, which takes no arguments and returns the Builder.
			/// </summary>
			[Register ("limitIconToDefaultSize", "()Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetLimitIconToDefaultSizeHandler")]
			public virtual MaterialDialog.Builder LimitIconToDefaultSize ()
			{
				// The JNI signature "()L…;" has an empty parameter list, so the method needs no
				// JValue array below.
				if (id_limitIconToDefaultSize == IntPtr.Zero)
					id_limitIconToDefaultSize = JNIEnv.GetMethodID (class_ref, "limitIconToDefaultSize", "()Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					// The two returns mirror the other methods: a direct call for the exact bound
					// type, and a nonvirtual call on ThresholdClass for subclasses.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallObjectMethod (Handle, id_limitIconToDefaultSize), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "limitIconToDefaultSize", "()Lcom/garlatix/materialdialogs/MaterialDialog$Builder;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Handler for listSelector(int). The Func takes an int rather than an IntPtr because a
			/// Java int is passed by value, not as a reference.
			/// </summary>
			static Delegate GetListSelector_IHandler ()
			{
				if (cb_listSelector_I == null)
					cb_listSelector_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, IntPtr> (n_ListSelector_I));
				return cb_listSelector_I;
			}

			/// <summary>
			/// The int needs no conversion and goes straight to the virtual ListSelector.
			/// </summary>
			static IntPtr n_ListSelector_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				MaterialDialog.Builder builder = Java.Lang.Object.GetObject<MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (builder.ListSelector (p0));
			}

			/// <summary>
			/// Passes the int to Java listSelector and wraps the returned Builder.
			/// </summary>
			[Register ("listSelector", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetListSelector_IHandler")]
			public virtual unsafe MaterialDialog.Builder ListSelector (int p0)
			{
				// The "_I" suffix on the field and handler names mirrors the "(I)" JNI signature
				// and keeps them apart from overloads with other parameter types.
				if (id_listSelector_I == IntPtr.Zero)
					id_listSelector_I = JNIEnv.GetMethodID (class_ref, "listSelector", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* args = stackalloc JValue [1];
					// A primitive int fills the JValue directly, so there is no local reference to
					// free afterwards.
					args [0] = new JValue (p0);

					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallObjectMethod (Handle, id_listSelector_I, args), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listSelector", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Handler for maxIconSize(int), cached in cb_maxIconSize_I.
			/// </summary>
			static Delegate GetMaxIconSize_IHandler ()
			{
				if (cb_maxIconSize_I == null)
					cb_maxIconSize_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, IntPtr> (n_MaxIconSize_I));
				return cb_maxIconSize_I;
			}

			/// <summary>
			/// Forwards the raw int to the virtual MaxIconSize so a C# override receives it
			/// unchanged.
			/// </summary>
			static IntPtr n_MaxIconSize_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				MaterialDialog.Builder builder = Java.Lang.Object.GetObject<MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (builder.MaxIconSize (p0));
			}

			/// <summary>
			/// Passes the int to Java maxIconSize and returns the Builder it yields.
			/// </summary>
			[Register ("maxIconSize", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetMaxIconSize_IHandler")]
			public virtual unsafe MaterialDialog.Builder MaxIconSize (int p0)
			{
				// Resolved once, then reused by the exact-type branch.
				if (id_maxIconSize_I == IntPtr.Zero)
					id_maxIconSize_I = JNIEnv.GetMethodID (class_ref, "maxIconSize", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (p0);

					// A subclass takes the nonvirtual path on ThresholdClass, so a base call from
					// an override does not reenter it.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallObjectMethod (Handle, id_maxIconSize_I, args), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "maxIconSize", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Handler for maxIconSizeRes(int). It has its own cb_ field, separate from
			/// maxIconSize, because the Java method name differs.
			/// </summary>
			static Delegate GetMaxIconSizeRes_IHandler ()
			{
				if (cb_maxIconSizeRes_I == null)
					cb_maxIconSizeRes_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, IntPtr> (n_MaxIconSizeRes_I));
				return cb_maxIconSizeRes_I;
			}

			/// <summary>
			/// The callback only resolves the builder and forwards the int.
			/// </summary>
			static IntPtr n_MaxIconSizeRes_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				MaterialDialog.Builder builder = Java.Lang.Object.GetObject<MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (builder.MaxIconSizeRes (p0));
			}

			/// <summary>
			/// Passes the int to Java maxIconSizeRes and wraps the returned Builder.
			/// </summary>
			[Register ("maxIconSizeRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetMaxIconSizeRes_IHandler")]
			public virtual unsafe MaterialDialog.Builder MaxIconSizeRes (int p0)
			{
				if (id_maxIconSizeRes_I == IntPtr.Zero)
					id_maxIconSizeRes_I = JNIEnv.GetMethodID (class_ref, "maxIconSizeRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (p0);

					// Same dispatch rule as the other setters.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallObjectMethod (Handle, id_maxIconSizeRes_I, args), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "maxIconSizeRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Handler for negativeColor(int), cached after its first creation.
			/// </summary>
			static Delegate GetNegativeColor_IHandler ()
			{
				if (cb_negativeColor_I == null)
					cb_negativeColor_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, IntPtr> (n_NegativeColor_I));
				return cb_negativeColor_I;
			}

			/// <summary>
			/// Passes the int through to the virtual NegativeColor.
			/// </summary>
			static IntPtr n_NegativeColor_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				MaterialDialog.Builder builder = Java.Lang.Object.GetObject<MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (builder.NegativeColor (p0));
			}

			/// <summary>
			/// Calls Java negativeColor with the int and wraps the Builder it returns.
			/// </summary>
			[Register ("negativeColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetNegativeColor_IHandler")]
			public virtual unsafe MaterialDialog.Builder NegativeColor (int p0)
			{
				if (id_negativeColor_I == IntPtr.Zero)
					id_negativeColor_I = JNIEnv.GetMethodID (class_ref, "negativeColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (p0);

					// The ThresholdType test sends managed subclasses to the nonvirtual call.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallObjectMethod (Handle, id_negativeColor_I, args), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "negativeColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Handler for negativeColorAttr(int).
			/// </summary>
			static Delegate GetNegativeColorAttr_IHandler ()
			{
				if (cb_negativeColorAttr_I == null)
					cb_negativeColorAttr_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, IntPtr> (n_NegativeColorAttr_I));
				return cb_negativeColorAttr_I;
			}

			/// <summary>
			/// Forwards the int to NegativeColorAttr so overrides see Java's calls.
			/// </summary>
			static IntPtr n_NegativeColorAttr_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				MaterialDialog.Builder builder = Java.Lang.Object.GetObject<MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (builder.NegativeColorAttr (p0));
			}

			/// <summary>
			/// Calls Java negativeColorAttr with the int and returns the wrapped Builder.
			/// </summary>
			[Register ("negativeColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetNegativeColorAttr_IHandler")]
			public virtual unsafe MaterialDialog.Builder NegativeColorAttr (int p0)
			{
				if (id_negativeColorAttr_I == IntPtr.Zero)
					id_negativeColorAttr_I = JNIEnv.GetMethodID (class_ref, "negativeColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (p0);

					// The nonvirtual branch repeats its GetMethodID lookup on each call instead of
					// using the cached field.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallObjectMethod (Handle, id_negativeColorAttr_I, args), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "negativeColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Handler for negativeColorRes(int).
			/// </summary>
			static Delegate GetNegativeColorRes_IHandler ()
			{
				if (cb_negativeColorRes_I == null)
					cb_negativeColorRes_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, IntPtr> (n_NegativeColorRes_I));
				return cb_negativeColorRes_I;
			}

			/// <summary>
			/// The int is passed on as is to the virtual NegativeColorRes.
			/// </summary>
			static IntPtr n_NegativeColorRes_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				MaterialDialog.Builder builder = Java.Lang.Object.GetObject<MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (builder.NegativeColorRes (p0));
			}

			/// <summary>
			/// Calls Java negativeColorRes with the int and wraps the returned Builder.
			/// </summary>
			[Register ("negativeColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetNegativeColorRes_IHandler")]
			public virtual unsafe MaterialDialog.Builder NegativeColorRes (int p0)
			{
				if (id_negativeColorRes_I == IntPtr.Zero)
					id_negativeColorRes_I = JNIEnv.GetMethodID (class_ref, "negativeColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (p0);

					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallObjectMethod (Handle, id_negativeColorRes_I, args), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "negativeColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Handler for the int overload of negativeText. The CharSequence overload below has
			/// its own handler and cb_ field, so the two never share a delegate.
			/// </summary>
			static Delegate GetNegativeText_IHandler ()
			{
				if (cb_negativeText_I == null)
					cb_negativeText_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, IntPtr> (n_NegativeText_I));
				return cb_negativeText_I;
			}

			/// <summary>
			/// Resolves the builder and calls the int overload of NegativeText.
			/// </summary>
			static IntPtr n_NegativeText_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				MaterialDialog.Builder builder = Java.Lang.Object.GetObject<MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (builder.NegativeText (p0));
			}

			/// <summary>
			/// Calls the "(I)" overload of Java negativeText. Overload resolution in Java follows
			/// the signature string, not the name alone.
			/// </summary>
			[Register ("negativeText", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetNegativeText_IHandler")]
			public virtual unsafe MaterialDialog.Builder NegativeText (int p0)
			{
				// The int and CharSequence overloads share the Java name "negativeText", so each
				// caches its method ID in a separate field keyed by signature.
				if (id_negativeText_I == IntPtr.Zero)
					id_negativeText_I = JNIEnv.GetMethodID (class_ref, "negativeText", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (p0);

					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallObjectMethod (Handle, id_negativeText_I, args), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "negativeText", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Handler for negativeText(CharSequence).
			/// </summary>
			static Delegate GetNegativeText_Ljava_lang_CharSequence_Handler ()
			{
				if (cb_negativeText_Ljava_lang_CharSequence_ == null)
					cb_negativeText_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_NegativeText_Ljava_lang_CharSequence_));
				return cb_negativeText_Ljava_lang_CharSequence_;
			}

			/// <summary>
			/// Java passes the text as a JNI handle. It is wrapped as ICharSequence without taking
			/// ownership, then handed to the virtual overload.
			/// </summary>
			static IntPtr n_NegativeText_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				MaterialDialog.Builder builder = Java.Lang.Object.GetObject<MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				ICharSequence text = Java.Lang.Object.GetObject<ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (builder.NegativeText (text));
			}

			/// <summary>
			/// Converts the ICharSequence to a JNI reference, calls Java negativeText with it and
			/// wraps the returned Builder.
			/// </summary>
			[Register ("negativeText", "(Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetNegativeText_Ljava_lang_CharSequence_Handler")]
			public virtual unsafe MaterialDialog.Builder NegativeText (ICharSequence p0)
			{
				if (id_negativeText_Ljava_lang_CharSequence_ == IntPtr.Zero)
					id_negativeText_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "negativeText", "(Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// The text becomes a new local reference here, before the try block, so the
				// finally block can release it whether the call returns or throws.
				IntPtr native_p0 = Android.Runtime.CharSequence.ToLocalJniHandle (p0);
				try {
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (native_p0);

					// The result is kept in a variable so the finally block can run its cleanup
					// before the method returns.
					MaterialDialog.Builder result;
					if (GetType () == ThresholdType)
						result = Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallObjectMethod (Handle, id_negativeText_Ljava_lang_CharSequence_, args), JniHandleOwnership.TransferLocalRef);
					else
						result = Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "negativeText", "(Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), args), JniHandleOwnership.TransferLocalRef);
					return result;
				} finally {
					// Frees the local reference made from p0; without this, each call would leave
					// one more local reference in the current JNI frame.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// C# string overload. It is neither virtual nor registered, so Java never calls it,
			/// and subclasses customize the ICharSequence overload instead.
			/// </summary>
			public MaterialDialog.Builder NegativeText (string p0)
			{
				// A null string stays null; otherwise a temporary Java string is created to carry
				// the text.
				Java.Lang.String javaText = p0 == null ? null : new Java.Lang.String (p0);
				// The cast selects the ICharSequence overload, which does the JNI call and frees
				// its own local reference.
				MaterialDialog.Builder result = NegativeText ((ICharSequence) javaText);
				// The temporary Java string is disposed right after the call. The Builder returned
				// by that call is kept and returned.
				if (javaText != null)
					javaText.Dispose ();
				return result;
			}

			/// <summary>
			/// Handler for neutralColor(int), built on first request.
			/// </summary>
			static Delegate GetNeutralColor_IHandler ()
			{
				if (cb_neutralColor_I == null)
					cb_neutralColor_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, IntPtr> (n_NeutralColor_I));
				return cb_neutralColor_I;
			}

			/// <summary>
			/// Forwards the int to the virtual NeutralColor.
			/// </summary>
			static IntPtr n_NeutralColor_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				MaterialDialog.Builder builder = Java.Lang.Object.GetObject<MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (builder.NeutralColor (p0));
			}

			/// <summary>
			/// Calls Java neutralColor with the int and wraps the returned Builder.
			/// </summary>
			[Register ("neutralColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetNeutralColor_IHandler")]
			public virtual unsafe MaterialDialog.Builder NeutralColor (int p0)
			{
				if (id_neutralColor_I == IntPtr.Zero)
					id_neutralColor_I = JNIEnv.GetMethodID (class_ref, "neutralColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (p0);

					// Exact bound type uses the cached ID; subclasses take the nonvirtual path.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallObjectMethod (Handle, id_neutralColor_I, args), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "neutralColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Handler for neutralColorAttr(int).
			/// </summary>
			static Delegate GetNeutralColorAttr_IHandler ()
			{
				if (cb_neutralColorAttr_I == null)
					cb_neutralColorAttr_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, IntPtr> (n_NeutralColorAttr_I));
				return cb_neutralColorAttr_I;
			}

			/// <summary>
			/// The int is passed unchanged to NeutralColorAttr.
			/// </summary>
			static IntPtr n_NeutralColorAttr_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				MaterialDialog.Builder builder = Java.Lang.Object.GetObject<MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (builder.NeutralColorAttr (p0));
			}

			/// <summary>
			/// Calls Java neutralColorAttr with the int and returns the wrapped Builder.
			/// </summary>
			[Register ("neutralColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetNeutralColorAttr_IHandler")]
			public virtual unsafe MaterialDialog.Builder NeutralColorAttr (int p0)
			{
				if (id_neutralColorAttr_I == IntPtr.Zero)
					id_neutralColorAttr_I = JNIEnv.GetMethodID (class_ref, "neutralColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				try {
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (p0);

					// Same dispatch split as the other setters, so a base call from an override
					// cannot reenter it.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallObjectMethod (Handle, id_neutralColorAttr_I, args), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "neutralColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Handler for neutralColorRes(int). Like the others, it creates its delegate once and
			/// returns the cached one after that.
			/// </summary>
			static Delegate GetNeutralColorRes_IHandler ()
			{
				if (cb_neutralColorRes_I == null)
					cb_neutralColorRes_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, IntPtr> (n_NeutralColorRes_I));
				return cb_neutralColorRes_I;
			}
		}
	}
}
