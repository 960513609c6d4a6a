/*
 * Exposes a set of fluent setters on the Java MaterialDialog$Builder class, plus show(), to C#
 * through JNI. Most Java methods appear here as three members: a public virtual C# method that
 * calls into Java, a static n_ callback that Java invokes when a managed subclass overrides that
 * method, and a Get...Handler method, named in the Register attribute, that builds and caches the
 * delegate for the callback. Calls into Java share class_ref, the ThresholdType/ThresholdClass
 * pair and one cached method-ID field per Java signature. Setters return the Builder object that
 * Java hands back, so calls can be chained and finished with Show, which returns a MaterialDialog.
 */
using System;
using Android.Runtime;

namespace GarlaTix.MaterialDialogs
{
    public partial class MaterialDialog : global::GarlaTix.MaterialDialogs.DialogBase, global::Android.Views.View.IOnClickListener, global::Android.Widget.AdapterView.IOnItemClickListener {
	public partial class Builder : global::Java.Lang.Object {

		/// <summary>
		/// Native callback for neutralColorRes(int). Java reaches it when the Java peer of a
		/// managed subclass runs this method; it looks up the C# wrapper for that Java object and
		/// calls the virtual NeutralColorRes, so a C# override takes effect.
		/// </summary>
		static IntPtr n_NeutralColorRes_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Java passes native__this as a borrowed reference, so DoNotTransfer lets GetObject
			// find or create the managed wrapper without taking ownership of that reference.
			global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Builder the C# method returns is turned into a new local reference, which is the
			// form a JNI native method hands back to its Java caller.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.NeutralColorRes (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='neutralColorRes' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("neutralColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetNeutralColorRes_IHandler")]
		public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder NeutralColorRes (int p0)
		{
			// The JNI method ID is resolved against class_ref on first use and kept in
			// id_neutralColorRes_I; IntPtr.Zero means it has not been looked up yet.
			if (id_neutralColorRes_I == IntPtr.Zero)
				id_neutralColorRes_I = JNIEnv.GetMethodID (class_ref, "neutralColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
			try {
				// stackalloc puts the one-slot JNI argument array on the stack, which is why the
				// method is marked unsafe; the array only needs to live for the duration of the
				// call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// When the runtime type is exactly the bound type, a normal virtual Java call is
				// made, so a Java subclass override still applies. For a managed subclass, the
				// Java peer's override would route back into the C# override through
				// n_NeutralColorRes_I, so the call is made non-virtually on ThresholdClass to
				// reach the library's own code and avoid endless recursion.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_neutralColorRes_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "neutralColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Connector named in the Register attribute of NeutralText(int). It creates the delegate
		/// over n_NeutralText_I once and keeps it in cb_neutralText_I, so the same delegate object
		/// stays referenced while Java may call it.
		/// </summary>
		static Delegate GetNeutralText_IHandler ()
		{
			if (cb_neutralText_I == null)
				cb_neutralText_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_NeutralText_I);
			return cb_neutralText_I;
		}

		/// <summary>
		/// Java enters here for neutralText(int) on a managed subclass; the call is routed to the
		/// virtual C# NeutralText(int).
		/// </summary>
		static IntPtr n_NeutralText_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.NeutralText (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='neutralText' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("neutralText", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetNeutralText_IHandler")]
		public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder NeutralText (int p0)
		{
			// neutralText has two Java overloads, (I) and (Ljava/lang/CharSequence;). JNI resolves
			// a method by name plus signature, so each overload has its own cached ID field.
			if (id_neutralText_I == IntPtr.Zero)
				id_neutralText_I = JNIEnv.GetMethodID (class_ref, "neutralText", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// This uses the same virtual-or-nonvirtual choice as NeutralColorRes. The
				// nonvirtual branch looks up its method ID against ThresholdClass on every call
				// instead of using the cached field.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_neutralText_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "neutralText", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Connector for the CharSequence overload of neutralText; its delegate has an IntPtr third
		/// parameter because the argument arrives as a JNI object reference, not an int.
		/// </summary>
		static Delegate GetNeutralText_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_neutralText_Ljava_lang_CharSequence_ == null)
				cb_neutralText_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_NeutralText_Ljava_lang_CharSequence_);
			return cb_neutralText_Ljava_lang_CharSequence_;
		}

		/// <summary>
		/// Java enters here for neutralText(CharSequence) on a managed subclass.
		/// </summary>
		static IntPtr n_NeutralText_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming text is also a borrowed reference, so it is wrapped with DoNotTransfer
			// before being handed to the C# override.
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.NeutralText (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='neutralText' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		[Register ("neutralText", "(Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetNeutralText_Ljava_lang_CharSequence_Handler")]
		public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder NeutralText (global::Java.Lang.ICharSequence p0)
		{
			// This cache field differs from id_neutralText_I because it holds the ID for the
			// CharSequence signature.
			if (id_neutralText_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_neutralText_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "neutralText", "(Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
			// Converts the managed ICharSequence into a JNI local reference that this method owns;
			// the finally block releases it whether the Java call returns or throws.
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The Java result is wrapped with TransferLocalRef, so the wrapper takes over the
				// returned local reference. This happens before the finally block deletes the
				// argument reference.
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __retVal;
				if (((object) this).GetType () == ThresholdType)
					__retVal = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_neutralText_Ljava_lang_CharSequence_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__retVal = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "neutralText", "(Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				return __retVal;
			} finally {
				// Releasing the argument's local reference stops repeated calls, such as calls in
				// a loop, from filling the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='neutralText' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		public global::GarlaTix.MaterialDialogs.MaterialDialog.Builder NeutralText (string p0)
		{
			// A null C# string is passed on as null. Otherwise the text is copied into a new
			// java.lang.String so it can be passed as a CharSequence.
			global::Java.Lang.String jls_p0 = p0 == null ? null : new global::Java.Lang.String (p0);
			// The cast selects the ICharSequence overload, which makes the JNI call.
			global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __retVal = NeutralText ((global::Java.Lang.ICharSequence) jls_p0);
			// The temporary Java string is disposed once the call has returned, which releases its
			// Java-side reference without waiting for garbage collection.
			if (jls_p0 != null) jls_p0.Dispose ();
			return __retVal;
		}

		/// <summary>
		/// Connector for positiveColor(int). It creates the delegate over n_PositiveColor_I on the
		/// first request and returns the cached one afterwards.
		/// </summary>
		static Delegate GetPositiveColor_IHandler ()
		{
			if (cb_positiveColor_I == null)
				cb_positiveColor_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_PositiveColor_I);
			return cb_positiveColor_I;
		}

		/// <summary>
		/// Java enters here for positiveColor(int) on a managed subclass; the int is passed through
		/// to the virtual C# PositiveColor unchanged.
		/// </summary>
		static IntPtr n_PositiveColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.PositiveColor (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='positiveColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("positiveColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetPositiveColor_IHandler")]
		public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder PositiveColor (int p0)
		{
			if (id_positiveColor_I == IntPtr.Zero)
				id_positiveColor_I = JNIEnv.GetMethodID (class_ref, "positiveColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Whatever Builder Java returns is wrapped with TransferLocalRef. If Java returns
				// the same builder object, the lookup yields this existing managed wrapper, so
				// chaining works on one C# object.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_positiveColor_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "positiveColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Connector for positiveColorAttr(int), caching its delegate in cb_positiveColorAttr_I.
		/// </summary>
		static Delegate GetPositiveColorAttr_IHandler ()
		{
			if (cb_positiveColorAttr_I == null)
				cb_positiveColorAttr_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_PositiveColorAttr_I);
			return cb_positiveColorAttr_I;
		}

		/// <summary>
		/// Java enters here for positiveColorAttr(int) on a managed subclass and calls the C#
		/// PositiveColorAttr.
		/// </summary>
		static IntPtr n_PositiveColorAttr_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.PositiveColorAttr (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='positiveColorAttr' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("positiveColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetPositiveColorAttr_IHandler")]
		public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder PositiveColorAttr (int p0)
		{
			// positiveColorAttr is a separate Java method from positiveColor even though both take
			// one int, so it resolves and caches its own ID.
			if (id_positiveColorAttr_I == IntPtr.Zero)
				id_positiveColorAttr_I = JNIEnv.GetMethodID (class_ref, "positiveColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Same dispatch rule: a virtual call for the exact bound type, and a nonvirtual
				// call on ThresholdClass for managed subclasses.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_positiveColorAttr_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "positiveColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Connector for positiveColorRes(int); the delegate is built once and reused from
		/// cb_positiveColorRes_I.
		/// </summary>
		static Delegate GetPositiveColorRes_IHandler ()
		{
			if (cb_positiveColorRes_I == null)
				cb_positiveColorRes_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_PositiveColorRes_I);
			return cb_positiveColorRes_I;
		}

		/// <summary>
		/// Java enters here for positiveColorRes(int) on a managed subclass.
		/// </summary>
		static IntPtr n_PositiveColorRes_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.PositiveColorRes (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='positiveColorRes' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("positiveColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetPositiveColorRes_IHandler")]
		public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder PositiveColorRes (int p0)
		{
			// The method ID for positiveColorRes is resolved lazily on first call and cached for
			// later calls.
			if (id_positiveColorRes_I == IntPtr.Zero)
				id_positiveColorRes_I = JNIEnv.GetMethodID (class_ref, "positiveColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The int argument goes by value in the JValue slot, so no local reference has to
				// be released afterwards; for the same reason the finally block has nothing to do.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_positiveColorRes_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "positiveColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Connector for positiveText(int), caching its delegate in cb_positiveText_I.
		/// </summary>
		static Delegate GetPositiveText_IHandler ()
		{
			if (cb_positiveText_I == null)
				cb_positiveText_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_PositiveText_I);
			return cb_positiveText_I;
		}

		/// <summary>
		/// Java enters here for positiveText(int) on a managed subclass.
		/// </summary>
		static IntPtr n_PositiveText_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.PositiveText (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='positiveText' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("positiveText", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetPositiveText_IHandler")]
		public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder PositiveText (int p0)
		{
			// This ID belongs to the (I) overload of positiveText; the CharSequence overload below
			// resolves its own.
			if (id_positiveText_I == IntPtr.Zero)
				id_positiveText_I = JNIEnv.GetMethodID (class_ref, "positiveText", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_positiveText_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "positiveText", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Connector for positiveText(CharSequence); the delegate takes the text as an IntPtr JNI
		/// reference.
		/// </summary>
		static Delegate GetPositiveText_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_positiveText_Ljava_lang_CharSequence_ == null)
				cb_positiveText_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_PositiveText_Ljava_lang_CharSequence_);
			return cb_positiveText_Ljava_lang_CharSequence_;
		}

		/// <summary>
		/// Java enters here for positiveText(CharSequence) on a managed subclass.
		/// </summary>
		static IntPtr n_PositiveText_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The borrowed CharSequence reference is wrapped without taking ownership before it is
			// passed to the C# override.
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.PositiveText (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='positiveText' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		[Register ("positiveText", "(Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetPositiveText_Ljava_lang_CharSequence_Handler")]
		public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder PositiveText (global::Java.Lang.ICharSequence p0)
		{
			if (id_positiveText_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_positiveText_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "positiveText", "(Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
			// Creates a local reference for the text that this method owns and must delete in the
			// finally block below.
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __retVal;
				// The result is wrapped before the finally block runs, so the argument reference
				// is deleted only after the Java call has finished.
				if (((object) this).GetType () == ThresholdType)
					__retVal = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_positiveText_Ljava_lang_CharSequence_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__retVal = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "positiveText", "(Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				return __retVal;
			} finally {
				// Deleting the argument's local reference here matches its creation above, one
				// deletion per call.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='positiveText' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		public global::GarlaTix.MaterialDialogs.MaterialDialog.Builder PositiveText (string p0)
		{
			// A null string stays null; otherwise the text is copied into a java.lang.String so it
			// can travel as a CharSequence.
			global::Java.Lang.String jls_p0 = p0 == null ? null : new global::Java.Lang.String (p0);
			// The cast routes the call to the ICharSequence overload, which does the JNI work.
			global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __retVal = PositiveText ((global::Java.Lang.ICharSequence) jls_p0);
			// Disposes the temporary Java string after the call, releasing its reference early.
			if (jls_p0 != null) jls_p0.Dispose ();
			return __retVal;
		}

		/// <summary>
		/// Connector for progress(boolean, int); the delegate type lists bool and int after the two
		/// JNI pointers, in parameter order.
		/// </summary>
		static Delegate GetProgress_ZIHandler ()
		{
			if (cb_progress_ZI == null)
				cb_progress_ZI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, int, IntPtr>) n_Progress_ZI);
			return cb_progress_ZI;
		}

		/// <summary>
		/// Java enters here for progress(boolean, int) on a managed subclass and passes both values
		/// straight to the C# Progress.
		/// </summary>
		static IntPtr n_Progress_ZI (IntPtr jnienv, IntPtr native__this, bool p0, int p1)
		{
			global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Progress (p0, p1));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='progress' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
		[Register ("progress", "(ZI)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetProgress_ZIHandler")]
		public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Progress (bool p0, int p1)
		{
			if (id_progress_ZI == IntPtr.Zero)
				id_progress_ZI = JNIEnv.GetMethodID (class_ref, "progress", "(ZI)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
			try {
				// There is one JValue slot per parameter, filled in signature order: slot 0 holds
				// the boolean and slot 1 holds the int. Swapping them would send the int where
				// Java expects the boolean.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_progress_ZI, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "progress", "(ZI)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Connector for the three-argument progress(boolean, int, boolean); it is a different Java
		/// overload from (ZI), so it has its own delegate and cache field.
		/// </summary>
		static Delegate GetProgress_ZIZHandler ()
		{
			if (cb_progress_ZIZ == null)
				cb_progress_ZIZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, int, bool, IntPtr>) n_Progress_ZIZ);
			return cb_progress_ZIZ;
		}

		/// <summary>
		/// Java enters here for the (ZIZ) overload of progress on a managed subclass.
		/// </summary>
		static IntPtr n_Progress_ZIZ (IntPtr jnienv, IntPtr native__this, bool p0, int p1, bool p2)
		{
			global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Progress (p0, p1, p2));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='progress' and count(parameter)=3 and parameter[1][@type='boolean'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
		[Register ("progress", "(ZIZ)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetProgress_ZIZHandler")]
		public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Progress (bool p0, int p1, bool p2)
		{
			// Signature (ZIZ) adds a trailing boolean to (ZI), and JNI tells the two overloads
			// apart by that full signature.
			if (id_progress_ZIZ == IntPtr.Zero)
				id_progress_ZIZ = JNIEnv.GetMethodID (class_ref, "progress", "(ZIZ)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
			try {
				// Three slots are filled left to right to match (ZIZ): index 0 holds p0 (boolean),
				// 1 holds p1 (int) and 2 holds p2 (boolean).
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_progress_ZIZ, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "progress", "(ZIZ)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Connector for show(); its delegate takes only the JNI environment and the object pointer
		/// because show has no parameters.
		/// </summary>
		static Delegate GetShowHandler ()
		{
			if (cb_show == null)
				cb_show = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Show);
			return cb_show;
		}

		/// <summary>
		/// Java enters here for show() on a managed subclass.
		/// </summary>
		static IntPtr n_Show (IntPtr jnienv, IntPtr native__this)
		{
			global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the MaterialDialog returned by the C# Show, not a Builder, into a local
			// reference for Java.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Show ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='show' and count(parameter)=0]"
		[Register ("show", "()Lcom/garlatix/materialdialogs/MaterialDialog;", "GetShowHandler")]
		public virtual global::GarlaTix.MaterialDialogs.MaterialDialog Show ()
		{
			// Unlike the setters, this binding returns a MaterialDialog rather than the Builder,
			// as the signature ()Lcom/garlatix/materialdialogs/MaterialDialog; states. Because
			// there are no arguments, no JValue array is built.
			if (id_show == IntPtr.Zero)
				id_show = JNIEnv.GetMethodID (class_ref, "show", "()Lcom/garlatix/materialdialogs/MaterialDialog;");
			try {

				// With no arguments, the call uses the CallObjectMethod and
				// CallNonvirtualObjectMethod overloads that take no argument array; the same
				// threshold rule chooses between them.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_show), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "show", "()Lcom/garlatix/materialdialogs/MaterialDialog;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Connector for showListener(OnShowListener), caching its delegate in the matching cb_
		/// field.
		/// </summary>
		static Delegate GetShowListener_Landroid_content_DialogInterface_OnShowListener_Handler ()
		{
			if (cb_showListener_Landroid_content_DialogInterface_OnShowListener_ == null)
				cb_showListener_Landroid_content_DialogInterface_OnShowListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ShowListener_Landroid_content_DialogInterface_OnShowListener_);
			return cb_showListener_Landroid_content_DialogInterface_OnShowListener_;
		}

		/// <summary>
		/// Java enters here for showListener on a managed subclass.
		/// </summary>
		static IntPtr n_ShowListener_Landroid_content_DialogInterface_OnShowListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The borrowed listener reference is wrapped as IDialogInterfaceOnShowListener without
			// taking ownership, so the C# override receives a usable listener object.
			global::Android.Content.IDialogInterfaceOnShowListener p0 = global::Java.Lang.Object.GetObject<global::Android.Content.IDialogInterfaceOnShowListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.ShowListener (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='showListener' and count(parameter)=1 and parameter[1][@type='android.content.DialogInterface.OnShowListener']]"
		[Register ("showListener", "(Landroid/content/DialogInterface$OnShowListener;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetShowListener_Landroid_content_DialogInterface_OnShowListener_Handler")]
		public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder ShowListener (global::Android.Content.IDialogInterfaceOnShowListener p0)
		{
			// The signature names android.content.DialogInterface$OnShowListener as the parameter
			// type; the $ marks the nested interface in JNI notation.
			if (id_showListener_Landroid_content_DialogInterface_OnShowListener_ == IntPtr.Zero)
				id_showListener_Landroid_content_DialogInterface_OnShowListener_ = JNIEnv.GetMethodID (class_ref, "showListener", "(Landroid/content/DialogInterface$OnShowListener;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The listener is passed through its Java handle; IDialogInterfaceOnShowListener
				// is an IJavaObject, so it exposes the Handle this JValue needs.
				__args [0] = new JValue (p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_showListener_Landroid_content_DialogInterface_OnShowListener_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "showListener", "(Landroid/content/DialogInterface$OnShowListener;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Connector for theme(Theme), creating the delegate over
		/// n_Theme_Lcom_garlatix_materialdialogs_Theme_ once.
		/// </summary>
		static Delegate GetTheme_Lcom_garlatix_materialdialogs_Theme_Handler ()
		{
			if (cb_theme_Lcom_garlatix_materialdialogs_Theme_ == null)
				cb_theme_Lcom_garlatix_materialdialogs_Theme_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Theme_Lcom_garlatix_materialdialogs_Theme_);
			return cb_theme_Lcom_garlatix_materialdialogs_Theme_;
		}

		/// <summary>
		/// Java enters here for theme(Theme) on a managed subclass.
		/// </summary>
		static IntPtr n_Theme_Lcom_garlatix_materialdialogs_Theme_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Theme reference is borrowed, so it is wrapped as a Theme with
			// DoNotTransfer.
			global::GarlaTix.MaterialDialogs.Theme p0 = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.Theme> (native_p0, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Theme (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='theme' and count(parameter)=1 and parameter[1][@type='com.garlatix.materialdialogs.Theme']]"
		[Register ("theme", "(Lcom/garlatix/materialdialogs/Theme;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetTheme_Lcom_garlatix_materialdialogs_Theme_Handler")]
		public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Theme (global::GarlaTix.MaterialDialogs.Theme p0)
		{
			// The Theme parameter makes the signature use an L...; object type, so the method ID
			// is looked up with the full class path of Theme.
			if (id_theme_Lcom_garlatix_materialdialogs_Theme_ == IntPtr.Zero)
				id_theme_Lcom_garlatix_materialdialogs_Theme_ = JNIEnv.GetMethodID (class_ref, "theme", "(Lcom/garlatix/materialdialogs/Theme;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The Theme argument goes through its Java handle; unlike the CharSequence
				// overloads, no new local reference is created here, so the finally block has
				// nothing to release.
				__args [0] = new JValue (p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_theme_Lcom_garlatix_materialdialogs_Theme_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "theme", "(Lcom/garlatix/materialdialogs/Theme;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Connector for title(int). It creates the delegate over n_Title_I on the first request
		/// and keeps it in cb_title_I.
		/// </summary>
		static Delegate GetTitle_IHandler ()
		{
			if (cb_title_I == null)
				cb_title_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Title_I);
			// Every later request returns the cached delegate instead of creating a new one.
			return cb_title_I;
		}
	}
}
}
