/*
 * Exposes a group of MaterialDialog.Builder setters to C# by forwarding each call over JNI to the
 * Java builder behind Handle. These setters cover input length and type, item color and items, and
 * list selection callbacks. Each returns the Builder for the object Java hands back, so calls can
 * be chained. Each setter comes as a trio: a public virtual method that calls into Java, a static
 * n_ method that Java calls into when a C# subclass overrides the setter, and a static
 * Get...Handler that builds and caches the delegate for that n_ method. Method IDs and delegates
 * are kept in static fields after the first lookup. Array arguments are copied into a fresh Java
 * array for the call and copied back afterward, so element changes made on either side reach the
 * caller's array.
 */
using System;
using Java.Interop;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content.Res;
using Android.Content;
using Android.Graphics;
using Android.Content.PM;
using Java.Lang;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Provider;
using Android.Annotation;

using View = Android.Views.View;
using String = Java.Lang.String;
using Android.Support.V4.App;
using Android.Support.V7.Widget;


namespace GarlaTix.MaterialDialogs {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog']"
	[global::Android.Runtime.Register ("com/garlatix/materialdialogs/MaterialDialog", DoNotGenerateAcw=true)]
	public partial class MaterialDialog : global::GarlaTix.MaterialDialogs.DialogBase, global::Android.Views.View.IOnClickListener, global::Android.Widget.AdapterView.IOnItemClickListener {



		// Metadata.xml XPath class reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']"
		[global::Android.Runtime.Register ("com/garlatix/materialdialogs/MaterialDialog$Builder", DoNotGenerateAcw=true)]
		public partial class Builder : global::Java.Lang.Object {

			/// <summary>
			/// Named as the connector in the Register attribute on InputMaxLength, so the runtime
			/// asks it for the native callback when registering a C# subclass that overrides this
			/// setter. It wraps n_InputMaxLength_II with JNINativeWrapper.CreateDelegate using the
			/// JNI shape (env, this, int, int) returning an object handle.
			/// </summary>
			static Delegate GetInputMaxLength_IIHandler ()
			{
				// The delegate is built only on the first request; the static field then keeps
				// that same instance referenced and hands it out on every later request.
				if (cb_inputMaxLength_II == null)
					cb_inputMaxLength_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_InputMaxLength_II);
				// Callers always receive the cached instance, so the delegate passed to the
				// runtime stays alive as long as the type does.
				return cb_inputMaxLength_II;
			}

			/// <summary>
			/// Java enters here when inputMaxLength(int, int) runs on an object whose C# peer
			/// overrides InputMaxLength; p0 and p1 pass through unchanged.
			/// </summary>
			static IntPtr n_InputMaxLength_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
			{
				// DoNotTransfer because the reference to this belongs to the Java caller's frame
				// and must not be deleted here; GetObject returns the C# peer that already exists
				// for that handle.
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Calling the virtual method lets a C# override run; its Builder result becomes a
				// new local reference that Java receives as the return value.
				return JNIEnv.ToLocalJniHandle (__this.InputMaxLength (p0, p1));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='inputMaxLength' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[Register ("inputMaxLength", "(II)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetInputMaxLength_IIHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder InputMaxLength (int p0, int p1)
			{
				// The method ID is looked up on class_ref once and kept in the static field; the
				// signature string must match the Java declaration, two ints returning a Builder,
				// or the lookup fails.
				if (id_inputMaxLength_II == IntPtr.Zero)
					id_inputMaxLength_II = JNIEnv.GetMethodID (class_ref, "inputMaxLength", "(II)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// Both arguments are plain ints passed by value, so nothing has to be released
				// after the call.
				try {
					// The argument block lives on the stack only while this method runs, which is
					// enough because the JNI call reads it before returning.
					JValue* __args = stackalloc JValue [2];
					// Slots follow the Java parameter order, p0 first and p1 second.
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);

					// When the object is exactly the bound type, a normal virtual JNI call lets
					// Java choose the implementation. For a C# subclass, the else branch calls
					// ThresholdClass non-virtually, because a virtual call would reach the Java
					// override that routes back through n_InputMaxLength_II into this method and
					// recurse. Example: MyBuilder overrides InputMaxLength and calls
					// base.InputMaxLength(10, 0); the non-virtual call runs the Java
					// inputMaxLength directly. In both branches TransferLocalRef lets GetObject
					// take over and release the returned local reference.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_inputMaxLength_II, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "inputMaxLength", "(II)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Caches the delegate for n_InputMaxLengthRes_II in the same way as the other
			/// handlers; it is the connector named on InputMaxLengthRes.
			/// </summary>
			static Delegate GetInputMaxLengthRes_IIHandler ()
			{
				if (cb_inputMaxLengthRes_II == null)
					cb_inputMaxLengthRes_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_InputMaxLengthRes_II);
				return cb_inputMaxLengthRes_II;
			}

			/// <summary>
			/// Java-side entry for an overridden inputMaxLengthRes; it forwards both ints to the C#
			/// virtual method.
			/// </summary>
			static IntPtr n_InputMaxLengthRes_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
			{
				// The caller's reference to this is borrowed, not owned, hence DoNotTransfer.
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Builder returned by the override becomes a local reference for Java to
				// receive.
				return JNIEnv.ToLocalJniHandle (__this.InputMaxLengthRes (p0, p1));
			}

			/// <summary>
			/// Binds this method to Java inputMaxLengthRes taking two ints and returning the
			/// Builder; the last argument names the handler used when a subclass overrides it.
			/// </summary>
			[Register ("inputMaxLengthRes", "(II)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetInputMaxLengthRes_IIHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder InputMaxLengthRes (int p0, int p1)
			{
				// Resolved against class_ref only while the cached ID is still zero.
				if (id_inputMaxLengthRes_II == IntPtr.Zero)
					id_inputMaxLengthRes_II = JNIEnv.GetMethodID (class_ref, "inputMaxLengthRes", "(II)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// Only int arguments are involved, so there is no cleanup after the call.
				try {
					// Two slots, filled in Java parameter order.
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);

					// The exact-type test picks a virtual call for the bound type itself and a
					// non-virtual call on ThresholdClass for subclasses, which keeps a C# override
					// calling base from looping back into itself.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_inputMaxLengthRes_II, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "inputMaxLengthRes", "(II)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Returns the cached delegate for n_InputType_I, creating it on the first request; it
			/// is the connector named on InputType.
			/// </summary>
			static Delegate GetInputType_IHandler ()
			{
				if (cb_inputType_I == null)
					cb_inputType_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_InputType_I);
				return cb_inputType_I;
			}

			/// <summary>
			/// Java-side entry for an overridden inputType(int).
			/// </summary>
			static IntPtr n_InputType_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// The peer is looked up without taking ownership of the Java caller's reference.
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The override's Builder result is converted to a local reference for the Java
				// return value.
				return JNIEnv.ToLocalJniHandle (__this.InputType (p0));
			}

			/// <summary>
			/// Binds this to Java inputType(int) returning the Builder.
			/// </summary>
			[Register ("inputType", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetInputType_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder InputType (int p0)
			{
				// A zero ID means inputType has not been resolved yet on class_ref.
				if (id_inputType_I == IntPtr.Zero)
					id_inputType_I = JNIEnv.GetMethodID (class_ref, "inputType", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// The single int needs no release after the call.
				try {
					// One slot, holding the single int.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					// For the bound type itself the JNI dispatch is virtual; for a C# subclass it
					// goes non-virtually to ThresholdClass's own inputType, so base calls from an
					// override reach Java instead of recursing.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_inputType_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "inputType", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Connector for InvokeItemColor; the C# method name differs from the Java one, but the
			/// Register attribute still binds it to Java itemColor(int).
			/// </summary>
			static Delegate GetInvokeItemColor_IHandler ()
			{
				// The delegate for n_InvokeItemColor_I is created on the first request and reused
				// after that.
				if (cb_itemColor_I == null)
					cb_itemColor_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_InvokeItemColor_I);
				return cb_itemColor_I;
			}

			/// <summary>
			/// Java-side entry for itemColor(int) on a subclass that overrides InvokeItemColor.
			/// </summary>
			static IntPtr n_InvokeItemColor_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// The caller keeps ownership of the this reference.
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Builder from the override is returned to Java as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.InvokeItemColor (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='itemColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("itemColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetInvokeItemColor_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder InvokeItemColor (int p0)
			{
				// The ID is resolved under the Java name itemColor, not the C# name.
				if (id_itemColor_I == IntPtr.Zero)
					id_itemColor_I = JNIEnv.GetMethodID (class_ref, "itemColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// No temporaries are created for the int argument.
				try {
					// One slot for the int argument.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					// Virtual dispatch for the bound type, non-virtual on ThresholdClass
					// otherwise; the Java method name itemColor is used in both lookups.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_itemColor_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "itemColor", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Lazily creates and caches the delegate for n_ItemColorAttr_I, the connector named on
			/// ItemColorAttr.
			/// </summary>
			static Delegate GetItemColorAttr_IHandler ()
			{
				if (cb_itemColorAttr_I == null)
					cb_itemColorAttr_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_ItemColorAttr_I);
				return cb_itemColorAttr_I;
			}

			/// <summary>
			/// Java-side entry for itemColorAttr(int) on an overriding subclass.
			/// </summary>
			static IntPtr n_ItemColorAttr_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// The this reference stays owned by the Java caller.
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The result is handed back as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.ItemColorAttr (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='itemColorAttr' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("itemColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetItemColorAttr_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder ItemColorAttr (int p0)
			{
				// The method ID is resolved against class_ref on first use and cached.
				if (id_itemColorAttr_I == IntPtr.Zero)
					id_itemColorAttr_I = JNIEnv.GetMethodID (class_ref, "itemColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// The argument is an int, so there is nothing to release afterward.
				try {
					// One slot for the int.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					// The same exact-type dispatch as the other setters; the non-virtual branch
					// resolves the ID on ThresholdClass on each call instead of using the cached
					// one.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_itemColorAttr_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "itemColorAttr", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Lazily creates and caches the delegate for n_ItemColorRes_I, the connector named on
			/// ItemColorRes.
			/// </summary>
			static Delegate GetItemColorRes_IHandler ()
			{
				if (cb_itemColorRes_I == null)
					cb_itemColorRes_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_ItemColorRes_I);
				return cb_itemColorRes_I;
			}

			/// <summary>
			/// Java-side entry for itemColorRes(int) on an overriding subclass.
			/// </summary>
			static IntPtr n_ItemColorRes_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// The caller's reference to this is borrowed.
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The override's result becomes a local reference returned to Java.
				return JNIEnv.ToLocalJniHandle (__this.ItemColorRes (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='itemColorRes' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("itemColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetItemColorRes_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder ItemColorRes (int p0)
			{
				// The method ID is cached after the first lookup.
				if (id_itemColorRes_I == IntPtr.Zero)
					id_itemColorRes_I = JNIEnv.GetMethodID (class_ref, "itemColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// An int argument needs no cleanup.
				try {
					// One slot for the int.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					// The bound type dispatches virtually; a subclass calls ThresholdClass's
					// implementation non-virtually to avoid re-entering its own override.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_itemColorRes_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "itemColorRes", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Lazily creates and caches the delegate for n_Items_I; this is the int overload's
			/// connector, distinct from the array overload's.
			/// </summary>
			static Delegate GetItems_IHandler ()
			{
				if (cb_items_I == null)
					cb_items_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Items_I);
				return cb_items_I;
			}

			/// <summary>
			/// Java-side entry for items(int); Java picks this over the array overload by
			/// signature.
			/// </summary>
			static IntPtr n_Items_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// The this reference is borrowed from the Java caller.
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Overload resolution on an int argument selects Items(int), not the array form.
				return JNIEnv.ToLocalJniHandle (__this.Items (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='items' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("items", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetItems_IHandler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Items (int p0)
			{
				// The cached ID uses the (I) signature, which keeps it separate from the array
				// overload's ID.
				if (id_items_I == IntPtr.Zero)
					id_items_I = JNIEnv.GetMethodID (class_ref, "items", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// An int argument needs no cleanup.
				try {
					// One slot for the int.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					// Exact-type dispatch as elsewhere, with the (I) signature in the subclass
					// lookup.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_items_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "items", "(I)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Lazily creates and caches the delegate for n_Items_arrayLjava_lang_CharSequence_,
			/// the connector for the array overload.
			/// </summary>
			static Delegate GetItems_arrayLjava_lang_CharSequence_Handler ()
			{
				if (cb_items_arrayLjava_lang_CharSequence_ == null)
					cb_items_arrayLjava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Items_arrayLjava_lang_CharSequence_);
				return cb_items_arrayLjava_lang_CharSequence_;
			}

			/// <summary>
			/// Java-side entry for items(CharSequence[]); the array arrives as a JNI reference that
			/// the Java caller still owns.
			/// </summary>
			static IntPtr n_Items_arrayLjava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Builds a managed ICharSequence array from the Java array without taking
				// ownership of native_p0.
				global::Java.Lang.ICharSequence[] p0 = (global::Java.Lang.ICharSequence[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.ICharSequence));
				// The return handle is computed first, so the override's full effect on the array
				// is in place before the copy-back below.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Items (p0));
				// Writes element changes made by the override back into the Java array so the Java
				// caller sees them; when p0 is null the copy is skipped.
				if (p0 != null)
					JNIEnv.CopyArray (p0, native_p0);
				return __ret;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='items' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence[]']]"
			[Register ("items", "([Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetItems_arrayLjava_lang_CharSequence_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Items (global::Java.Lang.ICharSequence[] p0)
			{
				// The method ID is cached for the CharSequence array signature.
				if (id_items_arrayLjava_lang_CharSequence_ == IntPtr.Zero)
					id_items_arrayLjava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "items", "([Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// NewArray creates a new Java array holding p0's elements as a local reference;
				// the Java method works on this copy, not on the managed array.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				// The finally block below runs even if the JNI call throws, so the array's local
				// reference is still handled.
				try {
					JValue* __args = stackalloc JValue [1];
					// The slot carries the Java array handle, not the managed array.
					__args [0] = new JValue (native_p0);

					// The result is held in a local so the finally block can copy back and clean
					// up before the value leaves the method.
					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					// Exact-type dispatch: virtual for the bound type, non-virtual on
					// ThresholdClass for a subclass.
					if (((object) this).GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_items_arrayLjava_lang_CharSequence_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "items", "([Ljava/lang/CharSequence;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// Copy-back and deletion run only when a managed array was given. Element
					// changes Java made land in p0, and the local reference is then deleted so
					// repeated calls do not accumulate local references in the current JNI frame.
					if (p0 != null) {
						JNIEnv.CopyArray (native_p0, p0);
						JNIEnv.DeleteLocalRef (native_p0);
					}
				}
			}

			/// <summary>
			/// Plain-string convenience overload: each string becomes a Java string, the
			/// ICharSequence overload makes the JNI call, and the temporary Java strings are then
			/// disposed. Example: {"Red", "Blue"} yields two Java strings and a two-element Java
			/// array, and both strings are disposed before the Builder is returned.
			/// </summary>
			public global::GarlaTix.MaterialDialogs.MaterialDialog.Builder Items (string[] p0)
			{
				// Conversion happens before the call because the JNI overload only accepts Java
				// CharSequence objects.
				global::Java.Lang.ICharSequence[] jlca_p0 = CharSequence.ArrayFromStringArray (p0);
				// Any copy-back from Java happens inside this call and lands in jlca_p0, not in
				// the caller's string array.
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret = Items (jlca_p0);
				// Disposing releases each temporary's handle now instead of waiting for garbage
				// collection; the checks skip a null array and any null entries.
				if (jlca_p0 != null) {
					foreach (global::Java.Lang.String ss in jlca_p0) {
						if (ss != null)
							ss.Dispose ();
					}
				}
				// The returned Builder is not one of the disposed strings, so it stays usable.
				return __ret;
			}

			/// <summary>
			/// Lazily creates and caches the delegate for
			/// n_ItemsCallback_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_, the
			/// connector named on ItemsCallback.
			/// </summary>
			static Delegate GetItemsCallback_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_Handler ()
			{
				if (cb_itemsCallback_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_ == null)
					cb_itemsCallback_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ItemsCallback_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_);
				return cb_itemsCallback_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_;
			}

			/// <summary>
			/// Java-side entry for itemsCallback(ListCallback) on an overriding subclass.
			/// </summary>
			static IntPtr n_ItemsCallback_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// The this reference is borrowed from the Java caller.
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The callback arrives as a Java reference; GetObject gives a managed
				// IListCallback for it without taking ownership.
				global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallback p0 = (global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallback) global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The override's Builder is returned to Java as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.ItemsCallback (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='itemsCallback' and count(parameter)=1 and parameter[1][@type='com.garlatix.materialdialogs.MaterialDialog.ListCallback']]"
			[Register ("itemsCallback", "(Lcom/garlatix/materialdialogs/MaterialDialog$ListCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetItemsCallback_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder ItemsCallback (global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallback p0)
			{
				// The method ID is cached under the ListCallback signature.
				if (id_itemsCallback_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_ == IntPtr.Zero)
					id_itemsCallback_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_ = JNIEnv.GetMethodID (class_ref, "itemsCallback", "(Lcom/garlatix/materialdialogs/MaterialDialog$ListCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// No local array or string is created here, so nothing is released after the call.
				try {
					JValue* __args = stackalloc JValue [1];
					// The slot carries the Java handle of the callback, so the callback must be a
					// Java-backed object for Java to call it later.
					__args [0] = new JValue (p0);

					// Kept in a local before returning, following the same shape as the overloads
					// that need cleanup.
					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					// Exact-type dispatch: virtual for the bound type, non-virtual on
					// ThresholdClass for a subclass.
					if (((object) this).GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_itemsCallback_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallback_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "itemsCallback", "(Lcom/garlatix/materialdialogs/MaterialDialog$ListCallback;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}

			/// <summary>
			/// Lazily creates and caches the delegate for the multi-choice entry, with the shape
			/// (env, this, array, callback) returning an object handle.
			/// </summary>
			static Delegate GetItemsCallbackMultiChoice_arrayLjava_lang_Integer_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallbackMultiChoice_Handler ()
			{
				if (cb_itemsCallbackMultiChoice_arrayLjava_lang_Integer_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallbackMultiChoice_ == null)
					cb_itemsCallbackMultiChoice_arrayLjava_lang_Integer_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallbackMultiChoice_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ItemsCallbackMultiChoice_arrayLjava_lang_Integer_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallbackMultiChoice_);
				return cb_itemsCallbackMultiChoice_arrayLjava_lang_Integer_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallbackMultiChoice_;
			}

			/// <summary>
			/// Java-side entry for itemsCallbackMultiChoice(Integer[], ListCallbackMultiChoice) on
			/// an overriding subclass.
			/// </summary>
			static IntPtr n_ItemsCallbackMultiChoice_arrayLjava_lang_Integer_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallbackMultiChoice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				// The this reference is borrowed from the Java caller.
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Builds a managed Integer array from the Java array without taking ownership of
				// native_p0.
				global::Java.Lang.Integer[] p0 = (global::Java.Lang.Integer[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Integer));
				// The callback reference is wrapped for C# the same way, also without taking
				// ownership.
				global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallbackMultiChoice p1 = (global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallbackMultiChoice) global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallbackMultiChoice> (native_p1, JniHandleOwnership.DoNotTransfer);
				// The override runs before any copy-back, so the changes it makes to p0 are the
				// ones written back.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ItemsCallbackMultiChoice (p0, p1));
				// Writes the override's element changes back to the Java array; when p0 is null
				// the copy is skipped.
				if (p0 != null)
					JNIEnv.CopyArray (p0, native_p0);
				return __ret;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='itemsCallbackMultiChoice' and count(parameter)=2 and parameter[1][@type='java.lang.Integer[]'] and parameter[2][@type='com.garlatix.materialdialogs.MaterialDialog.ListCallbackMultiChoice']]"
			[Register ("itemsCallbackMultiChoice", "([Ljava/lang/Integer;Lcom/garlatix/materialdialogs/MaterialDialog$ListCallbackMultiChoice;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetItemsCallbackMultiChoice_arrayLjava_lang_Integer_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallbackMultiChoice_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder ItemsCallbackMultiChoice (global::Java.Lang.Integer[] p0, global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallbackMultiChoice p1)
			{
				// The method ID is cached under the two-parameter array-and-callback signature.
				if (id_itemsCallbackMultiChoice_arrayLjava_lang_Integer_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallbackMultiChoice_ == IntPtr.Zero)
					id_itemsCallbackMultiChoice_arrayLjava_lang_Integer_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallbackMultiChoice_ = JNIEnv.GetMethodID (class_ref, "itemsCallbackMultiChoice", "([Ljava/lang/Integer;Lcom/garlatix/materialdialogs/MaterialDialog$ListCallbackMultiChoice;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// A new Java Integer array is created from p0 as a local reference for the
				// duration of the call.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				try {
					// Two slots: the array handle, then the callback.
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					// The callback goes in the second slot, matching the Java parameter order.
					__args [1] = new JValue (p1);

					// The result is held in a local so the finally block can finish before the
					// method returns.
					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					// Exact-type dispatch: virtual for the bound type, non-virtual on
					// ThresholdClass for a subclass.
					if (((object) this).GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_itemsCallbackMultiChoice_arrayLjava_lang_Integer_Lcom_garlatix_materialdialogs_MaterialDialog_ListCallbackMultiChoice_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "itemsCallbackMultiChoice", "([Ljava/lang/Integer;Lcom/garlatix/materialdialogs/MaterialDialog$ListCallbackMultiChoice;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// Element changes Java made are copied into p0, and the local array reference
					// is then deleted; with a null p0 neither step runs.
					if (p0 != null) {
						JNIEnv.CopyArray (native_p0, p0);
						JNIEnv.DeleteLocalRef (native_p0);
					}
				}
			}

			/// <summary>
			/// Lazily creates and caches the delegate for the single-choice entry, with the shape
			/// (env, this, int, callback) returning an object handle.
			/// </summary>
			static Delegate GetItemsCallbackSingleChoice_ILcom_garlatix_materialdialogs_MaterialDialog_ListCallbackSingleChoice_Handler ()
			{
				if (cb_itemsCallbackSingleChoice_ILcom_garlatix_materialdialogs_MaterialDialog_ListCallbackSingleChoice_ == null)
					cb_itemsCallbackSingleChoice_ILcom_garlatix_materialdialogs_MaterialDialog_ListCallbackSingleChoice_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_ItemsCallbackSingleChoice_ILcom_garlatix_materialdialogs_MaterialDialog_ListCallbackSingleChoice_);
				return cb_itemsCallbackSingleChoice_ILcom_garlatix_materialdialogs_MaterialDialog_ListCallbackSingleChoice_;
			}

			/// <summary>
			/// Java-side entry for itemsCallbackSingleChoice(int, ListCallbackSingleChoice) on an
			/// overriding subclass.
			/// </summary>
			static IntPtr n_ItemsCallbackSingleChoice_ILcom_garlatix_materialdialogs_MaterialDialog_ListCallbackSingleChoice_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				// The this reference is borrowed from the Java caller.
				global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __this = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The callback reference is wrapped for C# without taking ownership.
				global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallbackSingleChoice p1 = (global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallbackSingleChoice) global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallbackSingleChoice> (native_p1, JniHandleOwnership.DoNotTransfer);
				// The int passes through unchanged alongside the wrapped callback.
				return JNIEnv.ToLocalJniHandle (__this.ItemsCallbackSingleChoice (p0, p1));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.Builder']/method[@name='itemsCallbackSingleChoice' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.garlatix.materialdialogs.MaterialDialog.ListCallbackSingleChoice']]"
			[Register ("itemsCallbackSingleChoice", "(ILcom/garlatix/materialdialogs/MaterialDialog$ListCallbackSingleChoice;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;", "GetItemsCallbackSingleChoice_ILcom_garlatix_materialdialogs_MaterialDialog_ListCallbackSingleChoice_Handler")]
			public virtual unsafe global::GarlaTix.MaterialDialogs.MaterialDialog.Builder ItemsCallbackSingleChoice (int p0, global::GarlaTix.MaterialDialogs.MaterialDialog.IListCallbackSingleChoice p1)
			{
				// The method ID is cached under the int-and-callback signature.
				if (id_itemsCallbackSingleChoice_ILcom_garlatix_materialdialogs_MaterialDialog_ListCallbackSingleChoice_ == IntPtr.Zero)
					id_itemsCallbackSingleChoice_ILcom_garlatix_materialdialogs_MaterialDialog_ListCallbackSingleChoice_ = JNIEnv.GetMethodID (class_ref, "itemsCallbackSingleChoice", "(ILcom/garlatix/materialdialogs/MaterialDialog$ListCallbackSingleChoice;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;");
				// Neither argument creates a local reference here, so nothing is cleaned up after
				// the call.
				try {
					JValue* __args = stackalloc JValue [2];
					// The int goes first and the callback handle second, as in the Java signature.
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);

					global::GarlaTix.MaterialDialogs.MaterialDialog.Builder __ret;
					// Exact-type dispatch: virtual for the bound type, non-virtual on
					// ThresholdClass for a subclass.
					if (((object) this).GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_itemsCallbackSingleChoice_ILcom_garlatix_materialdialogs_MaterialDialog_ListCallbackSingleChoice_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::GarlaTix.MaterialDialogs.MaterialDialog.Builder> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "itemsCallbackSingleChoice", "(ILcom/garlatix/materialdialogs/MaterialDialog$ListCallbackSingleChoice;)Lcom/garlatix/materialdialogs/MaterialDialog$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					// The Builder returned is whatever Java's method returned, wrapped as a C#
					// peer.
					return __ret;
				} finally {
				}
			}
		}
	}
}
