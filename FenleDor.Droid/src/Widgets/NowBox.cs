/*
 * Shows a title and up to two pairs of texts from a StatisticGroup inside a FrameLayout inflated
 * from the now_box layout. Setting Statistics replaces weak subscriptions to the group's
 * collection and to each pair. A collection change rebuilds all pair subscriptions, and a pair
 * property change rewrites the text view for pair 0 or pair 1. SetupStatistics sets the title and
 * posts a deferred step that sets the second group's visibility and plays an entrance animation.
 * When the group has more than one pair, the two groups' animations then restart each other in a
 * loop. Dispose drops every subscription.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Cirrious.CrossCore.Droid.Views;
using Cirrious.CrossCore.WeakSubscription;
using FenleDor.Droid.Common;
using FenleDor.UI.Data.Statistics;

namespace FenleDor.Droid.Widgets
{
    [Register("fenledor.droid.widgets.NowBox")]
    public class NowBox : global::Android.Widget.FrameLayout
    {
        private StatisticGroup _statistics;
        /// <summary>
        /// _animatedIn becomes true when the entrance animation first ends, and _animationsStarted
        /// becomes true when the looping animations begin. Both fields stay true from then on.
        /// </summary>
        private bool _animatedIn, _animationsStarted;
        /// <summary>
        /// This flag is written inside the posted action and read in SetupStatistics.
        /// </summary>
        private volatile bool _settingAnimations;
        private IDisposable _statisticsCollectionSubscription;
        private readonly List<IDisposable> _statisticsPairSubscriptions = new List<IDisposable>();

        /// <summary>
        /// These views hold the One and Two texts of pair 0; the two below hold the texts of pair
        /// 1.
        /// </summary>
        private TextView _gOneNOne;
        private TextView _gOneNTwo;

        private TextView _gTwoNOne;
        private TextView _gTwoNTwo;

        /// <summary>
        /// Each animation is created on first access through its property and cached. Handlers
        /// attached later accumulate on that same instance.
        /// </summary>
        private Animation _entranceAnimation;
        private Animation _gOneAnimation;
        private Animation _gTwoAnimation;

        public NowBox(Context context) : base(context)
        {
            // Initialize casts the Context to an Activity, so a NowBox built with any other kind
            // of context throws.
            this.Initialize(null);
        }

	    public NowBox(Context context, IAttributeSet attrs)
            : base(context, attrs)
	    {
            this.Initialize(attrs);
	    }

	    public NowBox(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
	    {
            this.Initialize(attrs);
	    }

        public StatisticGroup Statistics
        {
            get { return this._statistics; }
            // Swapping groups drops the collection subscription and the subscriptions for the
            // old pairs before the new group is subscribed to.
            set
            {
                if (_statisticsCollectionSubscription != null)
                {
                    _statisticsCollectionSubscription.Dispose();
                }

                foreach (var subscription in _statisticsPairSubscriptions)
                {
                    subscription.Dispose();
                }
                _statisticsPairSubscriptions.Clear();

                this._statistics = value;

                // Runs before the new subscriptions exist; it does nothing while a null group is
                // set, and only sets the title once the deferred animation setup has begun.
                this.SetupStatistics();

                if (this._statistics != null)
                {
                    _statisticsCollectionSubscription = this._statistics.Statistics.WeakSubscribe(this.StatisticsOnCollectionChanged);

                    for (int i = 0; i < this._statistics.Statistics.Count; i++)
                    {
                        var statPair = this._statistics.Statistics[i];

                        _statisticsPairSubscriptions.Add(statPair.WeakSubscribe(this.StatPairOnPropertyChanged));

                        // Pair 0 is written only when its One text is non-empty, and pair 1 only
                        // when its Two text is non-empty. Otherwise the views keep their previous
                        // text.
                        if (i == 0 && !String.IsNullOrEmpty(statPair.One))
                        {
                            _gOneNOne.Text = statPair.One;
                            _gOneNTwo.Text = statPair.Two;
                        }
                        if (i == 1 && !String.IsNullOrEmpty(statPair.Two))
                        {
                            _gTwoNOne.Text = statPair.One;
                            _gTwoNTwo.Text = statPair.Two;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This is true for a null group or for a group with zero or one pair. For example, a group
        /// with 2 pairs gives false, which enables the looping animations.
        /// </summary>
        public bool IsStatic
        {
            get { return this.Statistics == null || !(this.Statistics.Statistics.Count > 1); }
        }

        public Animation EntranceAnimation
        {
            get { return this._entranceAnimation ?? (this._entranceAnimation = CreateEntranceAnimation()); }
        }

        public Animation GOneAnimation
        {
            get { return this._gOneAnimation ?? (this._gOneAnimation = CreateGOneAnimation()); }
        }

        public Animation GTwoAnimation
        {
            get { return this._gTwoAnimation ?? (this._gTwoAnimation = CreateGTwoAnimation()); }
        }

        private void Initialize(IAttributeSet attrs)
        {
            var inflater = ((global::Android.App.Activity)this.Context).LayoutInflater;
            // Attaching to this view adds the inflated children under the FrameLayout, which lets
            // the FindViewById calls below find them.
            inflater.Inflate(Resource.Layout.now_box, this, true);

            _gOneNOne = this.FindViewById<TextView>(Resource.Id.g_one_n_one);
            _gOneNTwo = this.FindViewById<TextView>(Resource.Id.g_one_n_two);

            _gTwoNOne = this.FindViewById<TextView>(Resource.Id.g_two_n_one);
            _gTwoNTwo = this.FindViewById<TextView>(Resource.Id.g_two_n_two);
        }

        /// <summary>
        /// Every change, whatever its kind, disposes all pair subscriptions and resubscribes to
        /// every current pair. The ToList copy keeps removal from disturbing the loop.
        /// </summary>
        private void StatisticsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs eventArgs)
        {
            foreach (var subscription in _statisticsPairSubscriptions.ToList())
            {
                _statisticsPairSubscriptions.Remove(subscription);

                subscription.Dispose();
            }

            foreach (StatisticPair statisticPair in this._statistics.Statistics)
            {
                _statisticsPairSubscriptions.Add(statisticPair.WeakSubscribe(this.StatPairOnPropertyChanged));
            }

            // UI work is skipped whenever MonoDroidHelper.IsInMonoLimbo reports true for this
            // view; the subscriptions are still rebuilt.
            if (!MonoDroidHelper.IsInMonoLimbo(this))
            {
                this.SetupStatistics();
            }
        }

        private void StatPairOnPropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (MonoDroidHelper.IsInMonoLimbo(this) || this.Statistics == null) return;

            var statisticPair = (StatisticPair) sender;

            // IndexOf returns -1 for a pair that is no longer in the list, which sends control to
            // the default branch.
            var pairIndex = this.Statistics.Statistics.IndexOf(statisticPair);

            // Pairs after the first two are not displayed.
            if (pairIndex > 1) return;

            switch (pairIndex)
            {
                case 0:
                    switch (propertyChangedEventArgs.PropertyName)
                    {
                        // Only changes named "One" or "Two" update text; any other property name
                        // is ignored.
                        case "One": _gOneNOne.Text = statisticPair.One; break;
                        case "Two": _gOneNTwo.Text = statisticPair.Two; break;
                    }
                    break;
                case 1:
                    switch (propertyChangedEventArgs.PropertyName)
                    {
                        case "One": _gTwoNOne.Text = statisticPair.One; break;
                        case "Two": _gTwoNTwo.Text = statisticPair.Two; break;
                    }
                    break;
                // A pair no longer in the list throws here.
                default:
                    throw new Exception("Could not find StatisticPair in current Statistics");
            }
        }

        private void SetupStatistics()
        {
            var statistics = this.Statistics;

            if (statistics == null) return;

            // The title is refreshed on every call, even after the deferred setup has already run.
            this.FindViewById<TextView>(Resource.Id.stat_title).Text = statistics.Title;

            // Once the posted setup has run, the flag stays set, so later groups update only the
            // title; visibility is set at most once per view.
            if (this._settingAnimations) return;

            // The setup is posted to the view's message queue with a 1 ms delay. It captures the
            // group that was current at posting time. Because the flag is set only when the action
            // runs, each call made before then posts its own action.
            this.PostDelayed(() =>
            {
                this._settingAnimations = true;

                var gOne = this.FindViewById<View>(Resource.Id.g_one);
                var gTwo = this.FindViewById<View>(Resource.Id.g_two);

                if (statistics.Statistics.Count > 0)
                {
                    // With more than one pair, the second group stays Invisible, keeping its space
                    // until the entrance ends. With exactly one pair it is Gone, and with zero
                    // pairs its visibility is left unchanged.
                    gTwo.Visibility = statistics.Statistics.Count > 1 ? ViewStates.Invisible : ViewStates.Gone;
                }

                if (this._animationsStarted) return;

                if (!IsStatic)
                {
                    // Each time the first group's animation ends, both animations restart, so the
                    // pair keeps cycling for as long as the view runs it.
                    this.GOneAnimation.AnimationEnd += (sender, e) =>
                    {
                        gOne.StartAnimation(this.GOneAnimation);
                        gTwo.StartAnimation(this.GTwoAnimation);
                    };

                    // When the entrance ends, the loop is started and the second group is
                    // revealed.
                    this.EntranceAnimation.AnimationEnd += (sender, e) =>
                    {
                        this._animationsStarted = true;

                        gOne.StartAnimation(this.GOneAnimation);
                        gTwo.StartAnimation(this.GTwoAnimation);

                        gTwo.Visibility = ViewStates.Visible;
                    };
                }

                if (!this._animatedIn)
                {
                    this.EntranceAnimation.AnimationStart += (a, b) =>
                    {
                        gOne.Visibility = ViewStates.Visible;
                    };

                    // This handler removes itself after its first run; the lambda handlers added
                    // above stay attached.
                    this.EntranceAnimation.AnimationEnd += this.EntranceAnimationOnEnd;

                    // The entrance animation plays only on the first group.
                    gOne.StartAnimation(this.EntranceAnimation);
                }
            }, 1);
        }

        private void EntranceAnimationOnEnd(object sender, Animation.AnimationEndEventArgs args)
        {
            this._animatedIn = true;

            this.EntranceAnimation.AnimationEnd -= this.EntranceAnimationOnEnd;
        }

        private Animation CreateEntranceAnimation()
        {
            var animation = AnimationUtils.LoadAnimation(this.Context, Resource.Animation.now_box_entrance);
            // All three animations use the same cubic Bézier easing, with control points (0.25,
            // 0.1) and (0.25, 1).
            animation.Interpolator = new CubicBezierInterpolator(0.25f, 0.1f, 0.25f, 1f);

            return animation;
        }

        private Animation CreateGOneAnimation()
        {
            var animation = AnimationUtils.LoadAnimation(this.Context, Resource.Animation.now_box_g_one);
            animation.Interpolator = new CubicBezierInterpolator(0.25f, 0.1f, 0.25f, 1f);

            return animation;
        }

        private Animation CreateGTwoAnimation()
        {
            var animation = AnimationUtils.LoadAnimation(this.Context, Resource.Animation.now_box_g_two);
            animation.Interpolator = new CubicBezierInterpolator(0.25f, 0.1f, 0.25f, 1f);

            return animation;
        }

        protected override void Dispose(bool disposing)
        {
            // Subscriptions are released only on an explicit dispose; the cached animations and
            // their handlers are left as they are.
            if (disposing)
            {
                if (_statisticsCollectionSubscription != null)
                {
                    _statisticsCollectionSubscription.Dispose();
                    _statisticsCollectionSubscription = null;
                }

                foreach (var subscription in _statisticsPairSubscriptions.ToList())
                {
                    _statisticsPairSubscriptions.Remove(subscription);

                    subscription.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
