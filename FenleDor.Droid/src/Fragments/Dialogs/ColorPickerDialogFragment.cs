/*
 * Shows one tinted circle per colour, each tagged with its identifier, and reports the tapped
 * colour to an IOnColorSetListener before dismissing. The parameterized constructor stores the
 * colours as a list and retains the instance. A fragment recreated through the parameterless
 * constructor has no colours, so it dismisses itself in OnCreate. When ShowInheritFromSubject is
 * set, a neutral button reports null to mean that the colour is inherited from the subject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using AndroidX.Fragment.App;
using Android.Views.InputMethods;
using Android.App;
using Android.Widget;
using Android.Graphics;
using Android.Content;
using Android.Views;
using GarlaTix.MaterialDialogs;
using MvvmCross;
using MvvmCross.Plugin.Color.Platforms.Android;
using FenleDor.Data.UI;
using FenleDor.Droid.Common;
using FenleDor.Droid.Widgets;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace FenleDor.Droid.Fragments.Dialogs
{
    public sealed class ColorPickerDialogFragment : DialogFragment
    {
        #region OnColorSetListener

        public interface IOnColorSetListener
        {
            void OnColorSet(UserColor color);
        }

        #endregion

        #region Fields

        private readonly IOnColorSetListener _listener;

        private readonly IList<UserColor> _colors;

        #endregion

        #region Props

        public UserColor SelectedColor { get; private set; }

        public bool ShowInheritFromSubject { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// The recreation constructor has no listener or colours, so the fragment dismisses itself
        /// once created.
        /// </summary>
        public ColorPickerDialogFragment()
        {
        }

        public ColorPickerDialogFragment(IOnColorSetListener listener, IEnumerable<UserColor> colors, UserColor color)
        {
            this._listener = listener;
           
            // A null argument becomes an empty list, an existing IList is used as is, and any
            // other sequence is copied with ToList.
            this._colors = colors == null ? new List<UserColor> () : colors as IList<UserColor> ?? colors.ToList();
            this.SelectedColor = color;

            this.RetainInstance = true;
        }

        #endregion

        #region Methods

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A null list comes only from the parameterless constructor. ShowsDialog is cleared so
            // no dialog is created before the fragment is dismissed.
            if (this._colors == null)
            {
                this.ShowsDialog = false;
                this.DismissAllowingStateLoss();
            }
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var contentView = this.Activity.LayoutInflater.Inflate(Resource.Layout.dialog_color_picker, null);
            var layout = contentView.FindViewById<ColorsLayout>(Resource.Id.colors_layout);
			var size = _colors.Count;

            for (var i = 0; i < size; i++)
            {
                var color = _colors[i];
				var view = this.Activity.LayoutInflater.Inflate(Resource.Layout.color_circle, layout, false);
                
                var circleView = view.FindViewById(Resource.Id.color_circle);
				// Mutate gives this circle its own drawable state, so the Multiply tint doesn't
				// spread to other circles that share the background.
				circleView.Background.Mutate().SetColorFilter(color.Color.ToNativeColor(), PorterDuff.Mode.Multiply);
                var checkView = view.FindViewById(Resource.Id.selected_check);
				// The check mark is shown only on the circle whose identifier matches
				// SelectedColor.
				checkView.SetVisible(this.SelectedColor != null && color.Identifier == this.SelectedColor.Identifier, ViewStates.Invisible);
				view.Click += this.ColorViewOnClick;
				// The tag carries the identifier so the click handler can find the matching
				// colour.
				view.Tag = new Java.Lang.String(color.Identifier);

                layout.AddView(view);
            }

			var builder = new MaterialDialog.Builder(this.Activity)
				.Title(Resource.String.dialog_colorpicker_title)
				.CustomView(contentView, false);

            if (this.ShowInheritFromSubject)
            {
                builder.NeutralText(Resource.String.schedulable_color_inherit_from_subject);
                builder.Callback(new DialogHelper.ButtonCallbackShim(
                    null,
                    null,
                    () =>
                    {
                        this._listener.OnColorSet(null);
                        this.Dismiss();
                    }));
            }

			return builder.Build();
        }

        private void ColorViewOnClick(object sender, EventArgs e)
        {
            var identifier = ((View)sender).Tag.ToString();
            // Single requires exactly one colour with this identifier and throws if there are none
            // or duplicates.
            var color = this._colors.Single(x => x.Identifier == identifier);

			this._listener.OnColorSet(color);
            
            this.Dismiss();
        }

        #endregion
    }
}
