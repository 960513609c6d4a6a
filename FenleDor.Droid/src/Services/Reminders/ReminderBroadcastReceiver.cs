/*
 * Turns a broadcast carrying a JSON reminder into a system notification. The reminder's title,
 * colour, lines or message, and type set the text, style, accent colour and icon. Its type and
 * Guid decide where a tap leads: class and exam reminders open their screen on top of the
 * dashboard, and task reminders open the task list. The notification is posted under the
 * reminder's Id.
 */
using Android.Content;
using FenleDor.Reminders;
using Newtonsoft.Json;
using Android.Util;
using Android.App;
using Android.OS;
using System.Linq;
using FenleDor.Data.UI;
using GarlaTix.MaterialDialogs;
using FenleDor.Common;
using Cirrious.MvvmCross.ViewModels;
using FenleDor.Droid.Views;
using FenleDor.UI.ViewModels.View;
using FenleDor.UI.ViewModels;
using Cirrious.MvvmCross.Droid;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Droid.Views;
using Android.Support.V4.App;
using System;
using System.Collections.Generic;
using Android.Preferences;
using Cirrious.MvvmCross;

namespace FenleDor.Droid.Services.Reminders
{
	[BroadcastReceiver]
	public class ReminderBroadcastReceiver
		: BroadcastReceiver
	{
		const string TAG = "ReminderBroadcastReceiver";

		public override void OnReceive(Context context, Intent intent)
		{
			var reminderJson = intent.GetStringExtra("REMINDER");

			if (string.IsNullOrEmpty(reminderJson))
			{
				Log.Error(TAG, "Intent received without REMINDER extra, ignoring");
				return;
			}

			var reminder = JsonConvert.DeserializeObject<Reminder>(reminderJson);

			Log.Debug(TAG, $"Displaying reminder type={reminder.Type}");

			var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);

			var builder = new Notification.Builder(context)
				.SetDefaults(NotificationDefaults.All)
				.SetWhen(Java.Lang.JavaSystem.CurrentTimeMillis())
				.SetTicker(reminder.Title)
				.SetContentTitle(reminder.Title)
				.SetVibrate(new long[] { 0, 100, 200, 300 })
				.SetAutoCancel(true);

			if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
			{
				var colorString = reminder.Color;

				// The accent colour is set only on Lollipop and later, and only when the reminder
				// carries a colour string.
				if (colorString != null)
				{
					builder.SetColor(UserColors.GetColor(colorString, true).Argb);
				}
			}

			// InboxStyle requires Jelly Bean (16)
			if (reminder.IsMultiline && Build.VERSION.SdkInt >= BuildVersionCodes.JellyBean)
			{
				var inboxStyle = new Notification.InboxStyle();

				inboxStyle.SetBigContentTitle(reminder.Title);

				int lineCount = reminder.Lines.Count();
				int linesToAdd = lineCount;
				bool addMoreLine = false;

				// Up to five lines are shown as they are. Beyond five, four lines are shown plus a
				// count line, so seven lines give four lines and "+ 3 more".
				if (lineCount > 5)
				{
					linesToAdd = 4;
					addMoreLine = true;
				}

				for (int i = 0; i < linesToAdd; i++)
				{
					inboxStyle.AddLine(reminder.Lines.ElementAt(i));
				}

				if (addMoreLine)
				{
					inboxStyle.AddLine("+ " + (lineCount - linesToAdd) + " more");
				}

				builder.SetStyle(inboxStyle);

				// The collapsed text is the first line plus a count of the rest, so three lines
				// give "first + 2 more".
				builder.SetContentText(reminder.Lines.First() + (lineCount > 1 ? " + " + (lineCount - 1) + " more" : String.Empty));
			}
			else
			{
				builder.SetContentText(reminder.Message);
			}

			switch (reminder.Type)
			{
				case ReminderType.LessonStart:
					builder.SetSmallIcon(Resource.Drawable.ic_library_books_white_24dp);
					break;
				case ReminderType.TaskDueDate:
					builder.SetSmallIcon(Resource.Drawable.ic_assignment_white_24dp);
					break;
				case ReminderType.ExamStart:
					builder.SetSmallIcon(Resource.Drawable.ic_schedule_white_24dp);
					break;
				default:
					builder.SetSmallIcon(Resource.Drawable.ic_event_white_24dp);
					break;
			}

			// Setup is initialized here because the Mvx.Resolve calls below need its registered
			// services.
			var setup = MvxAndroidSetupSingleton.EnsureSingletonAvailable(context);
			setup.EnsureInitialized();

			// Class and exam reminders with a Guid get a back stack, and task reminders open the
			// task list. Anything else is logged as an error and opens the dashboard.
			if (reminder.Type != ReminderType.TaskDueDate && reminder.Guid != null)
			{
				var viewModelRequest = MvxViewModelRequest.GetDefaultRequest(reminder.Type == ReminderType.LessonStart ? typeof(ClassViewModel) : typeof(ExamViewModel));
				viewModelRequest.ParameterValues = new Dictionary<string, string> { { "Guid", reminder.Guid.Value.ToString() } };

				if (reminder.Type == ReminderType.LessonStart)
				{
					// The current time is passed as Date in the sortable "s" format,
					// yyyy-MM-ddTHH:mm:ss.
					viewModelRequest.ParameterValues.Add("Date", DateTimeEx.Now.ToString("s"));

					string timeGuid;

					if (reminder.Extras != null && reminder.Extras.TryGetValue("TimeGuid", out timeGuid))
					{
						viewModelRequest.ParameterValues.Add("TimeGuid", timeGuid);
					}
				}

				IMvxAndroidViewModelRequestTranslator requestTranslator = Mvx.Resolve<IMvxAndroidViewModelRequestTranslator>();

				var taskStackBuilder = Android.Support.V4.App.TaskStackBuilder.Create(context);

				// Account for the user not being logged in
				taskStackBuilder.AddNextIntent(GetCoreViewIntent<DashboardViewModel>(context));

				// The target screen is pushed after the dashboard, so pressing Back from it
				// returns to the dashboard.
				taskStackBuilder.AddNextIntent(requestTranslator.GetIntentFor(viewModelRequest));

				// CancelCurrent replaces any earlier pending intent for this reminder's id so its stale
				// parameters are not reused.
				builder.SetContentIntent(taskStackBuilder.GetPendingIntent(reminder.Id, (int)PendingIntentFlags.CancelCurrent));
			}
			else if (reminder.Type == ReminderType.TaskDueDate)
			{
				// All task reminders use request code 0 with no flags, so they share one pending
				// intent.
				builder.SetContentIntent(PendingIntent.GetActivity(context, 0, GetCoreViewIntent<TasksViewModel>(context), 0));
			}
			else
			{
				Mvx.Error("Unexpected reminder payload received by ReminderBroadcastReceiver");
				builder.SetContentIntent(PendingIntent.GetActivity(context, 0, GetCoreViewIntent<DashboardViewModel>(context), 0));
			}

			Notification built;

			if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBean)
			{
				built = builder.Build();
			}
			else
			{
				built = builder.Notification;
			}

			built.LedARGB = 0x1C8D76;

			// Posting with the reminder's Id replaces any notification already shown under that
			// id.
			notificationManager.Notify(reminder.Id, built);
		}

		/// <summary>
		/// Builds an intent for CoreView that carries a serialized default request for TViewModel
		/// under the extra key MvvmCross reads. SingleTop lets an existing CoreView at the top of
		/// the stack be reused.
		/// </summary>
		private Intent GetCoreViewIntent<TViewModel>(Context context)
			where TViewModel : IMvxViewModel
		{
			var serializer = Mvx.Resolve<IMvxNavigationSerializer>().Serializer;
			var serializedRequest = serializer.SerializeObject(MvxViewModelRequest<TViewModel>.GetDefaultRequest());

			var dashboardIntent = new Intent(context, typeof(CoreView));
			dashboardIntent.AddFlags(ActivityFlags.SingleTop);
			dashboardIntent.PutExtra("__mvxViewModelRequest", serializedRequest);

			return dashboardIntent;
		}
	}
}
